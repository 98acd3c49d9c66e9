// Stands in for the content server of the online atlases and for the SRTM3 host: an HTTP server
// on 127.0.0.1 that answers GET requests with the files below a folder (404 for what is missing).
// Usage: fileserver.exe PORT FOLDER
using System;
using System.IO;
using System.Net;

namespace stubs.fileserver
{
	public static class FileServer
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: fileserver PORT FOLDER");
				return 2;
			}
			string root = Path.GetFullPath(args[1]);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("serving " + root);
			Console.Out.Flush();
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					answer(ctx, root);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e.Message);
				}
				finally
				{
					ctx.Response.Close();
				}
			}
		}

		private static void answer(HttpListenerContext ctx, string root)
		{
			string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
			string file = Path.GetFullPath(Path.Combine(root, rel));
			Console.WriteLine(ctx.Request.HttpMethod + " /" + rel);
			if (ctx.Request.HttpMethod != "GET" || !file.StartsWith(root) || !File.Exists(file))
			{
				ctx.Response.StatusCode = 404;
				return;
			}
			byte[] data = File.ReadAllBytes(file);
			ctx.Response.ContentLength64 = data.Length;
			ctx.Response.OutputStream.Write(data, 0, data.Length);
		}
	}
}
