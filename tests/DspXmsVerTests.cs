/*
 * Runs DspXmsVer.exe under mono through Mono.Run and compares its captured standard output with
 * the expected text.
 */
using System.IO;
using Xunit;

namespace Tests
{
	public class DspXmsVerTests
	{
		const string All = "Name:        IBM Message Service Client for .NET (XMS .NET)\n"
			+ "Version:     8.0.0.0\nCMVC Level:  p800-L261213\nBuild Type:  Production\n\n";

		/// <summary>
		/// A missing, empty or non-numeric -f value prints the full block, while -b with a field
		/// number prints the name line and that field, whether written -f5 or -f 3.
		/// </summary>
		[Theory]
		[InlineData("", All)]
		[InlineData("-f x", All)]
		[InlineData("-f", All)]
		[InlineData("-b -f5", "IBM Message Service Client for .NET (XMS .NET)\np800-L261213\n\n")]
		[InlineData("-b -f 3", "IBM Message Service Client for .NET (XMS .NET)\n8.0.0.0\n\n")]
		public void PrintsSelectedFields(string args, string expected)
		{
			Assert.Equal(expected, Mono.Run(Mono.Exe("DspXmsVer.exe"), args));
		}

		[Fact]
		public void ReportsMissingLibrary()
		{
			// The copy runs from an empty temporary directory, so no library sits beside it and
			// the program must report the components as missing.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			File.Copy(Mono.Exe("DspXmsVer.exe"), Path.Combine(dir, "DspXmsVer.exe"));
			Assert.Equal("XMS components not installed\n\n", Mono.Run(Path.Combine(dir, "DspXmsVer.exe"), ""));
			Directory.Delete(dir, true);
		}
	}
}
