using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NUnit.Framework;

namespace tests
{
	/// <summary>
	/// The start: norraVan.exe starts ralrivel.exe beside it and the main window comes up.
	/// </summary>
	public class StartTest
	{
		[Test]
		public void launcherOpensMainWindow()
		{
			string bin = Path.GetDirectoryName(typeof(StartTest).Assembly.Location);
			var launcher = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "norraVan.exe") + "\"") { UseShellExecute = false });
			try
			{
				bool found = false;
				for (int i = 0; i < 60 && !found; i++)
				{
					Thread.Sleep(1000);
					found = run("xwininfo", "-root -tree").Contains("\"ape@map Desktop\"");
				}
				Assert.IsTrue(found, "main window not shown");
			}
			finally
			{
				run("pkill", "-P " + launcher.Id);
				if (!launcher.HasExited) launcher.Kill();
			}
		}

		private static string run(string file, string args)
		{
			var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true });
			string s = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return s;
		}
	}
}
