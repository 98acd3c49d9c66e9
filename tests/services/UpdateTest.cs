using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace services
{
	/// <summary>
	/// The update check (Hilfe > Nach Updates suchen) asks the update-server stand-in for the
	/// newest version of the desktop (1.0.0.0 here) and offers it when it is newer.
	/// </summary>
	[Apartment(ApartmentState.STA)]
	public class UpdateTest
	{
		private string mComponents;
		private Process mServer;

		[OneTimeSetUp]
		public void startServer()
		{
			mComponents = Path.Combine(AppDirectorySetUp.AppDir, "components.ini");
			File.WriteAllText(mComponents, "");
			int port;
			mServer = StandIns.start("updateserver.exe", out port, mComponents);
			dradevex.Properties.inst().setString("server", "apemap_com", "127.0.0.1:" + port);
		}

		[OneTimeTearDown]
		public void stopServer()
		{
			mServer.Kill();
			dradevex.Properties.inst().setString("server", "apemap_com", "");
		}

		private string check(string serverVersion)
		{
			File.WriteAllText(mComponents, "[ralrivel_desktop]\nversion=" + serverVersion + "\n");
			var boxes = StandIns.answerBoxes(() => dradevex.Update.requestUpdate(true, true), DialogResult.No);
			return string.Join(" | ", boxes);
		}

		[Test]
		public void aNewerVersionIsOffered()
		{
			string box = check("1.0.1.0");
			StringAssert.StartsWith("Neue Version verfügbar: ", box);
			StringAssert.Contains("Aktuelle Version: 1.0.0.0\nNeueste Version: 1.0.1.0", box);
			Assert.IsFalse(dradevex.Update.ExitRequired);
		}

		/// <summary>
		/// Versions compare part by part as numbers; missing parts count as 0.
		/// </summary>
		[Test]
		public void versionsCompareNumberByNumber()
		{
			StringAssert.StartsWith("Neue Version verfügbar", check("1.0.0.10"));
			StringAssert.StartsWith("ape@map: Kein Update", check("1.0"));
			StringAssert.StartsWith("ape@map: Kein Update", check("0.99.0.0"));
		}

		/// <summary>
		/// A server that doesn't know the component gives no offer and no box, only a log line.
		/// </summary>
		[Test]
		public void anUnknownComponentShowsNothing()
		{
			File.WriteAllText(mComponents, "[other]\nversion=9.0\n");
			CollectionAssert.IsEmpty(StandIns.answerBoxes(() => dradevex.Update.requestUpdate(true, true), DialogResult.No));
		}
	}
}
