using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using services;

namespace mapview
{
	[Apartment(ApartmentState.STA)]
	public class LogFileSenderTest
	{
		/// <summary>
		/// Hilfe > Fehlerdaten an den Support senden in the main window: the zip info/phonesinfo.zip holds the system
		/// info, the WPD listing, both logs and, for a connected phone, its settings and info files
		/// (not its pictures) with a listing; then the folder is handed to the desktop's opener.
		/// </summary>
		[Test]
		public void theSupportZipHoldsSystemInfoLogsAndThePhonesFiles()
		{
			string phone = phones.TestPhones.create(true);
			File.WriteAllText(Path.Combine(phone, "settings.ini"), "[a]\nb=c\n");
			File.WriteAllText(Path.Combine(phone, "tracks", "photo.jpg"), "x");
			dradevex.Log.println("support zip test");
			string dir = Path.Combine(AppDirectorySetUp.AppDir, "support-opener");
			Directory.CreateDirectory(dir);
			string opened = Path.Combine(dir, "opened.txt");
			File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
			Process.Start("chmod", "+x \"" + Path.Combine(dir, "xdg-open") + "\"").WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
			try
			{
				var boxes = new System.Collections.Generic.List<string>();
				using (var main = new dradevex.gui.Ralrivel())
				{
					var help = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Hilfe");
					ToolStripItem send = help.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("Fehlerdaten"));
					boxes = StandIns.answerBoxes(send.PerformClick, DialogResult.OK);
				}
				string info = Path.Combine(AppDirectorySetUp.AppDir, "info");
				string zip = Path.Combine(info, "phonesinfo.zip");
				StringAssert.Contains("phonesinfo.zip", boxes.Last());
				Assert.AreEqual(info + "\n", File.ReadAllText(opened));
				using (ZipArchive archive = ZipFile.OpenRead(zip))
				{
					var names = archive.Entries.Select(e => e.FullName.Replace('\\', '/')).ToList();
					foreach (string name in new[] { "SystemInfo.txt", "wpd.txt", "amgui.log", "mdev.log" })
						CollectionAssert.Contains(names, name);
					// each phone found has its folder navbrN, with the listing of what it holds
					string listing = names.Where(n => n.EndsWith("/CreationInfo.txt")).Select(n => read(archive, n))
						.Single(t => t.Contains("Sourcedirectory:     " + phone + "\n"));
					StringAssert.Contains("photo.jpg", listing);
					string navbr = names.Single(n => n.EndsWith("/CreationInfo.txt") && read(archive, n) == listing).Split('/')[0];
					CollectionAssert.Contains(names, navbr + "/navbr.info");
					CollectionAssert.Contains(names, navbr + "/settings.ini");
					Assert.IsFalse(names.Any(n => n.EndsWith("photo.jpg")));
				}
				Assert.IsFalse(Directory.Exists(Path.Combine(AppDirectorySetUp.AppDir, "phonesinfo")));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
				phones.TestPhones.remove(phone);
			}
		}

		private static string read(ZipArchive archive, string name)
		{
			using (var reader = new StreamReader(archive.GetEntry(name).Open()))
				return reader.ReadToEnd().Replace("\r\n", "\n");
		}
	}
}
