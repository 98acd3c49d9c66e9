// Stand-in for the sync server on the internet that the FileSync plugin keeps a user's tracks
// in step with (FileSyncServerClient, FileSyncClient). It listens on 127.0.0.1 at the port given
// and keeps each user's files in <folder>/<user>/, a folder that must exist for the user to be
// served. It stands in for the account server's sign-in too (.../authentication/login), which
// the FileSync plugin needs before it syncs: a user signs in when the user's folder exists; others
// are refused with 403 and the account server's JSON error ("error", "message").
// Requests are HTTP POSTs to .../synchronize?op=... (at the root or below a base such as
// /filesync, as ServerUrlManager names it) with the user in the request header
// "user": getversion, getfilelist (folder, maxdepth), getfile, putfile (the body, lastmodified or
// lastmodifiedtime), markasdeleted (the file gets the "--" prefix) and renamefile (newfilename).
// Replies are "OK;", "ERROR;message;detail", a file list ("filelist", then
// "path;size;lastModified;f" lines) or the file itself.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace syncserver
{
	public static class Program
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static void Main(string[] args)
		{
			string folder = Path.GetFullPath(args[1]);
			var listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("syncserver: listening on port " + args[0] + ", users in " + folder);
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				string reply;
				try
				{
					reply = handle(folder, context.Request, context.Response);
				}
				catch (FileNotFoundException)
				{
					context.Response.StatusCode = 404;
					reply = "";
				}
				catch (Exception ex)
				{
					reply = "ERROR;" + ex.Message.Replace(';', ',') + ";" + context.Request.Url.Query.Replace(';', ',');
				}
				Console.WriteLine("syncserver: " + context.Request.Url.PathAndQuery + " -> " + (reply ?? "file"));
				if (reply != null)
				{
					byte[] answer = Encoding.UTF8.GetBytes(reply);
					context.Response.ContentLength64 = answer.Length;
					context.Response.OutputStream.Write(answer, 0, answer.Length);
				}
				context.Response.Close();
			}
		}

		private static string handle(string folder, HttpListenerRequest request, HttpListenerResponse response)
		{
			if (request.Url.AbsolutePath.EndsWith("/authentication/login")) return login(folder, request, response);
			if (!request.Url.AbsolutePath.EndsWith("/synchronize")) throw new FileNotFoundException();
			string user = request.Headers["user"] ?? "";
			string userDir = Path.Combine(folder, user);
			if (!isUser(folder, user))
				throw new Exception("Unbekannter Benutzer \"" + user + "\"");

			NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query, Encoding.GetEncoding("ISO-8859-1"));
			switch (query["op"])
			{
				case "getversion":
					return "syncserver;1";
				case "getfilelist":
					var list = new StringBuilder("filelist\n\r");
					string root = resolve(userDir, query["folder"]);
					if (Directory.Exists(root)) listFolder(root, root, 0, int.Parse(query["maxdepth"] ?? "-1"), list);
					return list.ToString();
				case "getfile":
					string source = resolve(userDir, query["file"]);
					if (!File.Exists(source)) throw new FileNotFoundException();
					byte[] data = File.ReadAllBytes(source);
					response.ContentLength64 = data.Length;
					response.OutputStream.Write(data, 0, data.Length);
					return null;
				case "putfile":
					string target = resolve(userDir, query["file"]);
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					using (FileStream output = File.Create(target)) request.InputStream.CopyTo(output);
					long time;
					if (long.TryParse(query["lastmodified"] ?? query["lastmodifiedtime"], out time) && time > 0)
						File.SetLastWriteTimeUtc(target, Epoch.AddMilliseconds(time));
					return "OK;";
				case "markasdeleted":
					string file = resolve(userDir, query["file"]);
					move(file, Path.Combine(Path.GetDirectoryName(file), "--" + Path.GetFileName(file)));
					return "OK;";
				case "renamefile":
					string from = resolve(userDir, query["file"]);
					move(from, resolve(Path.GetDirectoryName(from), query["newfilename"]));
					return "OK;";
				default:
					return "ERROR;Unbekannte Operation;" + query["op"];
			}
		}

		/// <summary>
		/// The sign-in (AuthenticationClient.login, GET .../authentication/login?userName=..): a user
		/// whose folder exists signs in (an empty JSON object), any other is refused with 403.
		/// </summary>
		private static string login(string folder, HttpListenerRequest request, HttpListenerResponse response)
		{
			string user = request.QueryString["userName"] ?? "";
			if (isUser(folder, user)) return "{}";
			response.StatusCode = 403;
			return "{\"error\":\"login\",\"message\":" + HttpUtility.JavaScriptStringEncode("Unbekannter Benutzer \"" + user + "\"", true) + "}";
		}

		/// <summary>
		/// A user is known when the user's folder exists; a name that would reach outside the folder
		/// (a path separator, only dots) is refused. E-mail addresses are names like any other.
		/// </summary>
		private static bool isUser(string folder, string user)
		{
			return user.Trim('.') != "" && user.IndexOfAny(new[] { '/', '\\' }) < 0 && Directory.Exists(Path.Combine(folder, user));
		}

		private static string resolve(string dir, string relative)
		{
			if (string.IsNullOrEmpty(relative)) throw new Exception("Kein Name");
			string full = Path.GetFullPath(Path.Combine(dir, relative.Replace('\\', '/').TrimStart('/')));
			if (full != dir && !full.StartsWith(dir + Path.DirectorySeparatorChar)) throw new Exception("Ungültiger Pfad " + relative);
			return full;
		}

		private static void move(string from, string to)
		{
			if (!File.Exists(from)) throw new Exception("Datei fehlt: " + Path.GetFileName(from));
			if (File.Exists(to)) File.Delete(to);
			File.Move(from, to);
		}

		private static void listFolder(string root, string folder, int level, int maxDepth, StringBuilder list)
		{
			if (maxDepth >= 0 && level > maxDepth) return;
			foreach (string file in Directory.GetFiles(folder))
			{
				var info = new FileInfo(file);
				list.Append(file.Substring(root.Length + 1).Replace('\\', '/')).Append(';').Append(info.Length).Append(';')
					.Append((long)(info.LastWriteTimeUtc - Epoch).TotalMilliseconds).Append(";f\n");
			}
			foreach (string dir in Directory.GetDirectories(folder))
				listFolder(root, dir, level + 1, maxDepth, list);
		}
	}
}
