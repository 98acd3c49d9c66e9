using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace services
{
	[Apartment(ApartmentState.STA)]
	public class ShopAndLauncherTest
	{
		/// <summary>
		/// Hilfe > Im Webshop registrieren hands the shop's address on the vendor's host (setting
		/// [server] apemap_com) to the desktop's opener (xdg-open; here one that notes what it gets).
		/// </summary>
		[Test]
		public void theShopOpensInTheBrowser()
		{
			string dir = Path.Combine(AppDirectorySetUp.AppDir, "opener");
			Directory.CreateDirectory(dir);
			string opened = Path.Combine(dir, "opened.txt");
			string opener = Path.Combine(dir, "xdg-open");
			File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
			Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			dradevex.Properties.inst().setString("server", "apemap_com", "shop.test:8080");
			try
			{
				var boxes = StandIns.answerBoxes(dradevex.ShopAccess.registerApemap, DialogResult.OK);
				CollectionAssert.IsEmpty(boxes);
				Assert.AreEqual("http://shop.test:8080/shop3/index.php?action=add_product&products_id=2&external_qty=1\n", File.ReadAllText(opened));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				dradevex.Properties.inst().setString("server", "apemap_com", "");
			}
		}

		/// <summary>
		/// When ralrivel.exe fails to start (here its libraries are missing), the launcher shows
		/// what it printed in its error dialog.
		/// </summary>
		[Test]
		public void theLauncherShowsAFailedStart()
		{
			string dir = Path.Combine(AppDirectorySetUp.AppDir, "launcher");
			Directory.CreateDirectory(dir);
			foreach (string exe in new[] { "norraVan.exe", "ralrivel.exe" })
				File.Copy(Path.Combine(StandIns.Bin, exe), Path.Combine(dir, exe));
			var launcher = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "norraVan.exe") + "\"") { UseShellExecute = false });
			try
			{
				string windows = "";
				for (int i = 0; i < 60 && !windows.Contains("\"ape@map\""); i++)
				{
					Thread.Sleep(500);
					windows = run("xwininfo", "-root -tree");
				}
				StringAssert.Contains("\"ape@map\"", windows, "no error dialog");
				StringAssert.Contains("\"Yes\"", windows);
				Assert.IsFalse(launcher.HasExited);
			}
			finally
			{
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
