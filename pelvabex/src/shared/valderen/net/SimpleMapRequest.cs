/*
 * Serves one accepted connection on its own thread. It reads a single GET request line, picks a
 * content type from the path through the shared MapWebPaths, and answers with the file bytes or an
 * error page. Text types are fetched from the remote server by readFile. All other types go
 * through readImageFile, which tries the local net cache, then the .pk2 packs, then the remote
 * server, and stores remote results in the cache. Both readers reject paths with parent-directory
 * segments and return null on failure, which run turns into a 404. The streams and socket are
 * closed when run ends.
 */
using shared.valderen.io;
using shared.valderen;
using shared.valderen.io.pk;
using System;
using System.Linq;
using System.Text;
using shared.valderen.net;
using shared.valderen.util;
using FileInputStream = pelvabex.io.FileInputStream;
using FileIo = pelvabex.io.FileIo;


namespace shared.valderen.net
{
public class SimpleMapRequest : java.lang.Thread
{
		public javax.microedition.io.StreamConnection socket;
		public const string FILE_NOT_FOUND = "404";
		public const string OKAY = "200";

		/**
		 * @param socket
		 */
		public SimpleMapRequest(javax.microedition.io.StreamConnection socket)
		{
			this.socket = socket;
		}

		public override void run()
		{
			java.io.OutputStream output = null;
			BufferedReader2 br = null;

			try
			{
				br = new BufferedReader2(socket.openInputStream());
				output = socket.openOutputStream();

				var request = br.readLine();

				if (request == null || !request.StartsWith("GET ") || !(request.EndsWith(" HTTP/1.0") || request.EndsWith("HTTP/1.1")))
				{
					sendError(output, 500, "Invalid Method.");
					return;
				}

				// Strips the 4-character GET prefix and the 9-character protocol suffix. GET
				// /a.png HTTP/1.1 has length 19, so this is Substring(4, 6), which gives /a.png.
				var path = request.Substring(4, request.Length - 9 - 4);
				var contentType = SimpleMapWebServer.SERVER.mapWebDirs.getContentType(path);
				byte[] b;

				// The fallback type is assigned only after the reader is chosen, so files with
				// unknown extensions are read through readImageFile.
				if (contentType != null && contentType.Contains("text"))
				{
					b = readFile(path);
				}
				else
				{
					b = readImageFile(path);
				}
				
				if (contentType == null)
				{
					contentType = "application/octet-stream";
				}

				if (b != null)
				{
					sendHeader(output, 200, contentType, b.Length, System.SystemJava.currentTimeMillis());
					output.write(b);
					output.flush();
				}
				else {
					sendError(output, 404, "File Not Found.");
				}
			}
			catch (System.Exception e)
			{
				e.printStackTrace();
			}
			finally
			{
				try
				{
					if (output != null)
					{
						output.close();
					}

					if (br != null)
					{
						br.close();
					}

					if (socket != null)
					{
						socket.close();
					}
				}
				catch (System.Exception)
				{
				}
			}
		}

		public static void sendHeader(java.io.OutputStream out2, int code, string contentType, long contentLength, long lastModified)
		{
			var sb = new java.lang.StringBuilder();

			sb.append("HTTP/1.0 ");
			sb.append(code);
			sb.append(" OK\r\n");
			sb.append("Date: ");
			sb.append(new java.util.Date());
			sb.append("\r\n");
			sb.append("Server: "+ SimpleMapWebServer.VERSION +"\r\n");
			sb.append("Content-Type: ");
			sb.append(contentType);
			sb.append("\r\n");

			sb.append("Expires: Thu, 01 Dec 2025 16:00:00 GMT\r\n");

			// A contentLength of -1 leaves out the Content-Length header; the blank line below
			// ends the header block.
			sb.append(contentLength != -1 ? "Content-Length: " + contentLength + "\r\n" : "");

			sb.append("Last-modified: ");
			sb.append(new java.util.Date(lastModified));
			sb.append("\r\n\r\n");

			out2.write(System.StringEx.getBytes(sb.ToString()));
		}

		public static void sendError(java.io.OutputStream out2, int code, string message)
		{
			message += "<hr>ApeWebServer 1.0";

			// The length is taken after the footer is appended, so it covers the whole body.
			sendHeader(out2, code, "text/html", message.Length, System.SystemJava.currentTimeMillis());
			out2.write(System.StringEx.getBytes(message));
			out2.flush();
		}

		public virtual byte[] readFile(string path)
		{
			if (hasParentSegment(path))
			{
				return null;
			}

			var url = SimpleMapWebServer.SERVER.mapWebDirs.getMapAndDecodedUrl(path);
			string content = "";
			java.io.InputStream input = null;

			try
			{
				var hc = (javax.microedition.io.HttpConnection)javax.microedition.io.Connector.open(url);

				hc.setRequestMethod(javax.microedition.io.HttpConnection.GET);
				input = hc.openInputStream();

				var br = new BufferedReader2(input);
				java.lang.StringBuilder sb = new java.lang.StringBuilder();
				string line = null;

				// JSON responses have their server addresses rewritten line by line, so references
				// inside them lead back to this local server. Each line is re-terminated with a
				// newline.
				var isJsonFile = url.EndsWith(".json");

				while ((line = br.readLine()) != null)
				{
					line = isJsonFile ? SimpleMapWebServer.SERVER.mapWebDirs.convertServerIP(line) : line;

					sb.append(line + "\n");
				}

				content = sb.ToString();
			}
			catch (System.Exception)
			{
				// Any failure, including connection errors, yields null, which run reports as a
				// 404.
				return null;
			}
			finally
			{
				try
				{
					if (input != null)
					{
						input.close();
					}
				}
				catch (System.Exception)
				{
				}
			}

			return System.StringEx.getBytes(content);
		}

		public virtual byte[] readImageFile(string path)
		{
			java.io.InputStream input = null;
			java.io.OutputStream output = null;
			FileInputStream fileInput = null;

			if (hasParentSegment(path))
			{
				return null;
			}

			try
			{
				var fileName = SimpleMapWebServer.SERVER.mapWebDirs.getFilePath(path);

				// A file already cached under the net maps folder is returned as stored, without
				// decompression.
				if (FileIo.exists(fileName))
				{
					input = ((javax.microedition.io.file.FileConnection)javax.microedition.io.Connector.open(fileName)).openInputStream();
					return getByteArray(input);
				}
				else
				{
					var fullPath = SimpleMapWebServer.SERVER.mapWebDirs.getFilePkPath(path);

					fileInput = SimpleMapWebServer.SERVER.mapDataItems.getFile(fullPath);

					if ((fileInput != null) && !fileInput.isEmpty())
					{
						// Compressed pbf data is gunzipped before sending, so clients receive
						// decompressed bytes.
						if (SimpleMapWebServer.SERVER.mapWebDirs.typeHasCompression(path))
						{
							input =new java.util.zip.GZIPInputStream(fileInput);

							return getByteArray(input);
						}

						return fileInput.readFully();
					}

					if (javax.microedition.midlet.MIDlet.hasNet())
					{
						byte[] bytes = null;
						javax.microedition.io.HttpConnection hc = (javax.microedition.io.HttpConnection)javax.microedition.io.Connector.open(SimpleMapWebServer.SERVER.mapWebDirs.getMapAndDecodedUrl(path));

						hc.setRequestMethod(javax.microedition.io.HttpConnection.GET);

						// Response codes of 400 and above fall through to the log line and a null
						// result.
						if (hc.getResponseCode() < 400)
						{
							if (SimpleMapWebServer.SERVER.mapWebDirs.typeHasCompression(path))
							{
								input = new java.util.zip.GZIPInputStream(hc.openInputStream());
								bytes = getByteArray(input);
							}
							else
							{
								input = hc.openInputStream();
								bytes = getByteArray(input);
							}

							// The decompressed download is cached at fileName, the location
							// checked first, so later requests for this path are answered locally.
							if (!FileIo.exists(fileName))
							{
								var lastId = fileName.LastIndexOf('/');
								string folder = (fileName).Substring(0, lastId + 1);

								if (!FileIo.exists(folder))
								{
									FileIo.createDirectoryRecursive(folder);
								}

								javax.microedition.io.file.FileConnection output2 = (javax.microedition.io.file.FileConnection)javax.microedition.io.Connector.open(fileName);

								output2.create();

								if (output2.exists())
								{
									output = output2.openOutputStream();
									output.write(bytes);
									output.flush();
								}
							}

							return bytes;
						}

						Log.println("Not found " + path);
					}
				}
			}
			catch (System.Exception e)
			{
				Log.println(" # ERR " + e);
				e.printStackTrace();
			}
			finally
			{
				try
				{
					if (fileInput != null)
					{
						fileInput.close();
					}

					if (input != null)
					{
						input.close();
					}

					if (output != null)
					{
						output.close();
					}
				}
				catch (java.io.IOException)
				{
				}
			}

			return null;
		}

		private static bool hasParentSegment(string path)
		{
			foreach (var segment in path.Split('/', '\\'))
			{
				// Flags any segment made only of dots and trailing spaces that contains two dots,
				// such as .. or ... with a trailing space; a segment like a..b passes.
				if (segment.Contains("..") && segment.TrimEnd(' ', '.').Length == 0)
				{
					return true;
				}
			}

			return false;
		}

		public virtual byte[] getByteArray(java.io.InputStream in2)
		{
			var ret = new java.io.ByteArrayOutputStream();

			int length;
			byte[] buf = new byte[4096];

			// Reads in 4096-byte chunks until read returns zero or a negative end marker.
			while ((length = in2.read(buf)) > 0)
			{
				ret.write(buf, 0, length);
			}

			return ret.toByteArray();
		}
}
}
