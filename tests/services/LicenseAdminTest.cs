using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using amgui.ServerAccess.admin;
using NUnit.Framework;

namespace services
{
	/// <summary>
	/// The licence admin page (Extras > Lizenzserver-Verwaltung) connects as it opens; the
	/// licence-server stand-in refuses, so the page says so and stays unconnected.
	/// </summary>
	[Apartment(ApartmentState.STA)]
	public class LicenseAdminTest
	{
		[Test]
		public void theRefusingServerLeavesThePageUnconnected()
		{
			int port;
			Process server = StandIns.start("licenseserver.exe", out port);
			try
			{
				dradevex.Properties.inst().setString("licenseserver", "url", "http://127.0.0.1:" + port + "/");
				using (var page = new AdminMainPage())
				{
					var boxes = StandIns.answerBoxes(() => { page.Show(); Application.DoEvents(); }, DialogResult.OK);
					Assert.AreEqual(1, boxes.Count);
					StringAssert.StartsWith("Fehler: Verbinden fehlgeschlagen!", boxes[0]);
					StringAssert.Contains("Zugriff verweigert (login)", boxes[0]);
					Assert.IsFalse(page.Controls.Cast<Control>().Any(c => c.Text == "Trennen"));
				}
			}
			finally
			{
				server.Kill();
				dradevex.Properties.inst().setString("licenseserver", "url", "");
			}
		}
	}
}
