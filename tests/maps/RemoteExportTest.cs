/*
 * Checks that an openMapFile call over .NET remoting opens the main window's export form for that
 * map. A client thread makes the TCP call while the UI thread pumps messages. A timer reads the
 * name shown in the form's text box and closes the form.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dradevex;
using dradevex.gui;
using dradevex.Remoting;
using NUnit.Framework;

[TestFixture]
public class RemoteExportTest
{
	[Test]
	public void openMapFileOverRemotingOpensTheExportFormForThatMap()
	{
		string map = MapFiles.write(Path.Combine(AppDirectorySetUp.AppDir, "remote", "k25.gvg"), "Zillertal Süd", "Kompass", 25000, 47.3, 11.7, 47.0, 12.1);
		// A free port is stored in the remoting settings before the channel is registered, so the
		// server listens where the client connects.
		int port = services.StandIns.freePort();
		Properties.inst().setString("remoting", "port", port.ToString());
		ApemapDesktopRemote.registerChannel();
		using (Ralrivel main = new Ralrivel())
		{
			main.Show();
			string shownName = null;
			bool? answer = null;
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer() { Interval = 50 };
			closer.Tick += (s, e) => {
				MobilephoneExportMapForm f = main.mMobilePhoneSelection;
				// Closed once the call has returned: it waits for the form's handle, which closing destroys.
				if (f.Visible && answer != null)
				{
					foreach (Control c in f.Controls)
						if (c is TextBox) shownName = c.Text;
					f.Close();
				}
			};
			closer.Start();
			// The remote call runs off the UI thread because it waits on the form, and the UI
			// thread must keep pumping for the form to appear.
			Thread client = new Thread(() => {
				ApemapDesktopRemote remote = (ApemapDesktopRemote)Activator.GetObject(typeof(ApemapDesktopRemote), "tcp://127.0.0.1:" + port + "/" + ApemapDesktopRemote.ObjectUri);
				try { answer = remote.openMapFile(map); }
				catch (Exception e) { Console.WriteLine("openMapFile: " + e); }
			});
			client.Start();
			// Pumps for up to 4000 × 10 ms, about 40 s, until a name has been read and the client
			// thread has ended.
			for (int i = 0; i < 4000 && (shownName == null || client.IsAlive); i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			closer.Stop();
			Assert.AreEqual(true, answer);
			// The umlaut in the map name is expected as "ue" in the form.
			Assert.AreEqual("Zillertal Sued", shownName);
		}
	}
}
