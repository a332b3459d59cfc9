/*
 * Finds test executables next to the test assembly and runs them under mono, returning standard
 * output with line endings turned into \n.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
	static class Mono
	{
		public static string Exe(string name)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
		}

		public static string Run(string exe, string args)
		{
			var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			};
			using (var process = Process.Start(start))
			{
				// Reading all output before WaitForExit keeps a full pipe from blocking the child
				// process.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				return output.Replace("\r\n", "\n");
			}
		}
	}
}
