/*
 * Drives a FileSyncServer over local HTTP from thread-pool tasks while the test thread keeps
 * pumping the WinForms message loop, so that the forms the server opens are shown and can be
 * answered by the test. The helper post sends one request, wait and pumpUntil keep calling
 * Application.DoEvents until a task finishes or a form appears, and askForm and click find and
 * answer the visible AuthenticateDeviceForm. The steps of the test depend on their order: the
 * unknown device is first refused, then allowed, and only after that do file operations answer
 * "OK;".
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using dradevex;
using dradevex.Directories;
using NUnit.Framework;
using valderen.filesync;

namespace phones
{
	public class SyncServerTest
	{
		/// <summary>
		/// A request as the phone's sync client sends it: POST, its navbr.info in a header.
		/// </summary>
		private static Task<string> post(int port, string device, string query, byte[] body)
		{
			// Runs off the test thread because the test thread must stay free to pump messages
			// while the server handles the request.
			return Task.Run(() =>
			{
				var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/synchronize?" + query);
				request.Method = "POST";
				// The whole device string goes in the navbr_info header, and user and password are
				// sent empty.
				request.Headers["navbr_info"] = device;
				request.Headers["user"] = "";
				request.Headers["password"] = "";
				using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
				using (var response = request.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
			});
		}

		/// <summary>
		/// Polls up to 400 times with 50 ms sleeps, about 20 s, then calls get once more and
		/// returns that result, which may be null; callers assert on it.
		/// </summary>
		private static T pumpUntil<T>(Func<T> get) where T : class
		{
			for (int i = 0; i < 400; i++)
			{
				Application.DoEvents();
				T value = get();
				if (value != null) return value;
				Thread.Sleep(50);
			}
			return get();
		}

		private static string wait(Task<string> task)
		{
			// Maps completion to "" and waiting to null because pumpUntil needs a reference type;
			// after about 20 s task.Result blocks until the task ends.
			pumpUntil(() => task.IsCompleted ? "" : null);
			return task.Result;
		}

		private static Form askForm()
		{
			return Application.OpenForms.OfType<AuthenticateDeviceForm>().FirstOrDefault(f => f.Visible);
		}

		private static void click(Form form, string text)
		{
			form.Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// A phone the desktop doesn't know is refused and the user is asked; refused once it is
		/// asked again, allowed it is remembered (known.info) and its track is taken into its own
		/// folder with the progress shown, listed, and marked deleted.
		/// </summary>
		[Test]
		public void unknownPhoneIsAskedForThenSyncs()
		{
			var host = new Form();
			host.Show();
			int port = services.StandIns.freePort();
			var server = new FileSyncServer(port);
			// The window is not kept in a variable; it is looked for later, inside the
			// PopupTopmostForm that appears during the upload.
			new FileSyncServerProgressWindow(host, null, server);
			server.start();
			string id = Guid.NewGuid().ToString("N");
			// The same string is sent in the header and parsed into info, so isKnownDevice checks
			// the very device the server saw.
			string device = "deviceid=" + id + "@microedition.platform=Testphone";
			ApemapInfo info = ApemapInfo.createFromSerializedString(device);
			try
			{
				// The first request from the unknown device already gets an ERROR answer, and the
				// question dialog only appears afterwards.
				StringAssert.StartsWith("ERROR;", wait(post(port, device, "op=getfilelist&folder=tracks&maxdepth=-1", new byte[0])));
				Form ask = pumpUntil(askForm);
				Assert.IsNotNull(ask, "not asked");
				StringAssert.Contains("Testphone", ask.Controls.OfType<Label>().Single().Text);
				click(ask, "Ablehnen");
				Assert.IsFalse(NavbrDeviceManager.me().isKnownDevice(info));

				// After the refusal the device is still unknown, so the next request is refused
				// again and the dialog comes back.
				StringAssert.StartsWith("ERROR;", wait(post(port, device, "op=getversion", new byte[0])));
				click(pumpUntil(askForm), "Erlauben");
				Assert.IsTrue(NavbrDeviceManager.me().isKnownDevice(info));

				byte[] track = Encoding.UTF8.GetBytes("<gpx>tour</gpx>");
				// The space in the path is sent as %20 and stored as a space; lastmodified is
				// given in milliseconds.
				Assert.AreEqual("OK;", wait(post(port, device, "op=putfile&file=tracks/tour%20ein.gpx&lastmodified=1500000000000", track)));
				string stored = Path.Combine(NavbrDeviceManager.me().BaseFolder, id, "navbr", "tracks", "tour ein.gpx");
				CollectionAssert.AreEqual(track, File.ReadAllBytes(stored));
				var popup = pumpUntil(() => Application.OpenForms.OfType<PopupTopmostForm>().FirstOrDefault(f => f.Visible));
				Assert.IsNotNull(popup, "no progress shown");
				var window = popup.Controls.OfType<FileSyncServerProgressWindow>().Single();
				Assert.IsNotNull(pumpUntil(() => window.Controls.OfType<Label>().FirstOrDefault(l => l.Text == "100%")));

				// The listing line carries the name, the length in bytes and the same lastmodified
				// value that was sent with putfile.
				Assert.AreEqual("filelist\n\rtour ein.gpx;" + track.Length + ";1500000000000;f\n",
					wait(post(port, device, "op=getfilelist&folder=tracks&maxdepth=-1", new byte[0])));
				Assert.AreEqual("OK;", wait(post(port, device, "op=markasdeleted&file=tracks/tour%20ein.gpx", new byte[0])));
				// After markasdeleted, a file with the same name prefixed by "--" is present in
				// the same folder.
				Assert.IsTrue(File.Exists(Path.Combine(Path.GetDirectoryName(stored), "--tour ein.gpx")));
			}
			finally
			{
				server.stop();
				// Copied with ToList because closing a form changes Application.OpenForms while it
				// is being enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
			}
		}
	}
}
