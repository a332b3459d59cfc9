/*
 * Runs WMQWCFLevel.exe under mono and checks its output for full and brief field selections.
 */
using Xunit;

namespace Tests
{
	public class WMQWCFLevelTests
	{
		const string All = "Name:        WCF Custom Channel\nVersion:     9.0.0.0\n"
			+ "CMVC Level:  p900-L261213A\nBuild Type:  Production\n\n";

		/// <summary>
		/// A missing -f value, or one as large as 99999999999, still prints all four fields.
		/// </summary>
		[Theory]
		[InlineData("", All)]
		[InlineData("-f", All)]
		[InlineData("-f 99999999999", All)]
		[InlineData("-b -f 5", "WCF Custom Channel\np900-L261213A\n\n")]
		public void PrintsSelectedFields(string args, string expected)
		{
			Assert.Equal(expected, Mono.Run(Mono.Exe("WMQWCFLevel.exe"), args));
		}
	}
}
