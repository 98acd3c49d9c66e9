using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NUnit.Framework;

namespace tests
{
	/// <summary>
	/// The start: norraVan.exe starts ralrivel.exe beside it, the main window comes up and stays
	/// after the launcher returns.
	/// </summary>
	public class StartTest
	{
		[Test]
		public void launcherOpensMainWindow()
		{
			string bin = Path.GetDirectoryName(typeof(StartTest).Assembly.Location);
			Process program = null;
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
				// The launcher stops reading the program's output after 20 seconds; the program
				// goes on, also when it logs (the track folder's sync logs a deleted track).
				program = Process.GetProcessById(int.Parse(run("pgrep", "-P " + launcher.Id).Trim()));
				Assert.IsTrue(launcher.WaitForExit(40000), "launcher did not return");
				string track = Path.Combine(AppDirectorySetUp.AppDir, "Tracks", "start.gpx");
				File.WriteAllText(track, "<gpx/>");
				Thread.Sleep(2000);
				File.Delete(track);
				Thread.Sleep(4000);
				Assert.IsFalse(program.HasExited, "program ended after the launcher returned");
			}
			finally
			{
				run("pkill", "-P " + launcher.Id);
				if (!launcher.HasExited) launcher.Kill();
				if (program != null && !program.HasExited) program.Kill();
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
