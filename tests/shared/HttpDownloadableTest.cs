/*
 * Checks that a download cancelled before it starts reports only the cancel event, neither
 * finished nor error. A one-shot HttpListener on a free port serves a 200000-byte body from a
 * separate thread, while the test cancels and then runs the download synchronously into a temp
 * folder.
 */
using System.IO;
using System.Net;
using System.Threading;
using javax.microedition.io.file;
using NUnit.Framework;
using shared.valderen.io;
using shared.valderen.web;

namespace tests.sharedlib
{
	/// <summary>
	/// A file download (as ApemapUrlHandler starts it) from a listener on this machine.
	/// </summary>
	public class HttpDownloadableTest
	{
		/// <summary>
		/// Adds one word per terminal callback, so the exact string shows both which callbacks
		/// fired and how often.
		/// </summary>
		class Heard : IDownloadableListener
		{
			public string events = "";
			public void onDownloadProgress(int progressMb, IDownloadable downloadable) { }
			public void onDownloadHeaderReceived(IHeaderMetaInfo header) { }
			public void onDownloadFinished(IDownloadable downloadable) { events += "finished "; }
			public void onError(string errorMessage, bool willRetry, IDownloadable downloadable, bool displayError) { events += "error "; }
			public void onCancel(IDownloadable downloadable) { events += "cancel "; }
		}

		[Test]
		public void aCancelledDownloadIsReportedAsCancelledNotFinished()
		{
			int port = services.StandIns.freePort();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread server = new Thread(() =>
			{
				HttpListenerContext context = listener.GetContext();
				byte[] body = new byte[200000];
				context.Response.ContentLength64 = body.Length;
				// Write failures are swallowed because the client may drop the connection once it
				// has cancelled.
				try { context.Response.OutputStream.Write(body, 0, body.Length); context.Response.Close(); } catch (System.Exception) { }
			});
			server.Start();
			string root = Path.Combine(Path.GetTempPath(), "download-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			try
			{
				HttpDownloadable download = new HttpDownloadable("http://127.0.0.1:" + port + "/tour.trk", FileSystemRegistry.toUrl(root));
				Heard heard = new Heard();
				download.addListener(heard);
				// Cancelling before startSync means the run must end in onCancel alone.
				download.cancelDownload();
				download.startSync();
				Assert.AreEqual("cancel ", heard.events);
			}
			finally
			{
				// Bounded, so a server thread still waiting in GetContext does not hold the test;
				// the listener is stopped right after.
				server.Join(5000);
				listener.Stop();
				Directory.Delete(root, true);
			}
		}
	}
}
