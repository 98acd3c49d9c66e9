// Stand-in for the vendor's server that the desktop asks for the newest version of its
// components (RalrivelServerAccess.getComponentInfo, used by the update check). It listens on
// 127.0.0.1 at the port given and answers GET /ralrivel/component.php?name=X with the
// "key=value" lines of section [X] of the components file given, read anew on every request,
// or 404 when the file has no such section.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace updateserver
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string componentsFile = Path.GetFullPath(args[1]);
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("updateserver: listening on port " + args[0] + ", components from " + componentsFile);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string name = context.Request.QueryString["name"];
				List<string> lines = context.Request.Url.AbsolutePath == "/ralrivel/component.php" && name != null
					? readSection(componentsFile, name) : null;
				Console.WriteLine("updateserver: " + context.Request.Url.PathAndQuery + (lines == null ? " -> 404" : " -> " + string.Join("; ", lines)));

				context.Response.StatusCode = lines == null ? 404 : 200;
				byte[] answer = Encoding.UTF8.GetBytes(lines == null ? "unknown component\n" : string.Join("\n", lines) + "\n");
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		/// <summary>
		/// The key=value lines of [section], or null when the file has no such section.
		/// </summary>
		private static List<string> readSection(string file, string section)
		{
			List<string> ret = null;
			bool inSection = false;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					inSection = line.Substring(1, line.Length - 2) == section;
					if (inSection && ret == null) ret = new List<string>();
				}
				else if (inSection && line.IndexOf('=') > 0)
				{
					ret.Add(line);
				}
			}
			return ret;
		}
	}
}
