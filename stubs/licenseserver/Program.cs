// Stand-in for the licence server that the admin page (LicenseServerClient) talks to. It listens
// on 127.0.0.1 at the port given, reads each posted request and refuses it: every answer is a
// LicenseServerRsp with Result "ERROR" naming the refused action. It hands out no session and
// no key.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Web;

namespace licenseserver
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("licenseserver: listening on port " + args[0]);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string body;
				using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
					body = reader.ReadToEnd();
				string action = HttpUtility.ParseQueryString(body)["action"] ?? "(keine Aktion)";
				Console.WriteLine("licenseserver: refused " + action);

				string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<LicenseServerRsp>\n  <Result>ERROR</Result>\n"
					+ "  <ErrorInfo>" + SecurityElement.Escape("Zugriff verweigert (" + action + ")") + "</ErrorInfo>\n</LicenseServerRsp>\n";
				byte[] answer = Encoding.UTF8.GetBytes(xml);
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}
	}
}
