/*
 * Runs an HttpListener on a background thread that answers two requests. Each answer is the
 * method, the NMS header and the body joined by spaces, with status 200 for /sync and 404 for any
 * other path. The test sends both requests through Connector.open: first a POST, whose header and
 * body come back with their length and status, then a plain open, whose 404 is read as a code. The
 * finally waits at most 5 seconds for the thread before it stops the listener.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using javax.microedition.io;
using NUnit.Framework;

namespace tests.javax
{
	/// <summary>
	/// HTTP through Connector.open("http://...") against a listener on this machine.
	/// </summary>
	public class HttpConnectionTest
	{
		[Test]
		public void postSendsBodyAndReadsAnswer()
		{
			int port = services.StandIns.freePort();
			string prefix = "http://127.0.0.1:" + port + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(prefix);
			listener.Start();
			Thread server = new Thread(() =>
			{
				// Two passes, one for each Connector.open below.
				for (int i = 0; i < 2; i++)
				{
					HttpListenerContext context = listener.GetContext();
					string body = new StreamReader(context.Request.InputStream).ReadToEnd();
					// For the POST this is "POST x1 hello": 4 + 1 + 2 + 1 + 5 = 13 bytes, the
					// length that getLength reports and readFully reads.
					byte[] answer = Encoding.ASCII.GetBytes(context.Request.HttpMethod + " " + context.Request.Headers["NMS"] + " " + body);
					context.Response.StatusCode = context.Request.Url.AbsolutePath == "/sync" ? 200 : 404;
					context.Response.ContentLength64 = answer.Length;
					context.Response.OutputStream.Write(answer, 0, answer.Length);
					context.Response.Close();
				}
			});
			server.Start();
			try
			{
				HttpConnection conn = (HttpConnection)Connector.open(prefix + "sync", Connector.READ_WRITE, true);
				conn.setRequestMethod(HttpConnection.POST);
				conn.setRequestProperty("NMS", "x1");
				// The five bytes of "hello" written next.
				conn.setRequestProperty("Content-Length", "5");
				java.io.OutputStream os = conn.openOutputStream();
				os.write(Encoding.ASCII.GetBytes("hello"));
				// The headers are set before openOutputStream, and the body is written before the
				// response code is asked for.
				Assert.AreEqual(HttpConnection.HTTP_OK, conn.getResponseCode());
				Assert.AreEqual(13, conn.getLength());
				byte[] data = new byte[13];
				conn.openDataInputStream().readFully(data);
				Assert.AreEqual("POST x1 hello", Encoding.ASCII.GetString(data));
				conn.close();

				// An error status is an answer too, not an exception.
				conn = (HttpConnection)Connector.open(prefix + "missing");
				Assert.AreEqual(404, conn.getResponseCode());
				conn.close();
			}
			finally
			{
				server.Join(5000);
				listener.Stop();
			}
		}
	}
}
