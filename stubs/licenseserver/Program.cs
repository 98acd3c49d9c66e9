// Stand-in for the licence server that the admin page (LicenseServerClient) and the map core's
// licence provider (pelvabex TransportLayer) talk to. It listens on 127.0.0.1 at the port given,
// reads each posted request and refuses it: the admin page gets a LicenseServerRsp with Result
// "ERROR" naming the refused action; a core licence request (an ApemapLicenseRequest) gets the
// core's answer form with the properties error and last and one dialog telling the refusal. It
// hands out no session, no key and no licence.
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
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
				string xml;
				if (body.TrimStart().StartsWith("<ApemapLicenseRequest", StringComparison.Ordinal))
				{
					string command = Regex.Match(body, "command=\"([^\"]*)\"").Groups[1].Value;
					Console.WriteLine("licenseserver: refused " + command);
					xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<response>\n"
						+ "  <property name=\"error\" value=\"true\"/>\n  <property name=\"last\" value=\"true\"/>\n"
						+ "  <dialog id=\"refused\" title=\"Lizenz\">\n    <text text=\"" + SecurityElement.Escape("Exception: Zugriff verweigert (" + command + ")") + "\"/>\n  </dialog>\n</response>\n";
				}
				else
				{
					string action = HttpUtility.ParseQueryString(body)["action"] ?? "(keine Aktion)";
					Console.WriteLine("licenseserver: refused " + action);
					xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<LicenseServerRsp>\n  <Result>ERROR</Result>\n"
						+ "  <ErrorInfo>" + SecurityElement.Escape("Zugriff verweigert (" + action + ")") + "</ErrorInfo>\n</LicenseServerRsp>\n";
				}
				byte[] answer = Encoding.UTF8.GetBytes(xml);
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}
	}
}
