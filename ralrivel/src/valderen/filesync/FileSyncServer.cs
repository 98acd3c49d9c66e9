/*
 * Serves phones' folder sync over HTTP. start opens an HttpListener on the port, and a background
 * thread takes one request at a time through handle and process. process reads the phone's info
 * from a header, asks VerifyDevice and picks the phone's folder. It then dispatches on the "op"
 * query value to list, send, receive, mark as deleted or rename files below that folder, with
 * every path going through resolve. Replies are ';'-separated text ("OK;", "ERROR;..."), except a
 * sent file, which is streamed as the body; progress goes out through the Progress event via fire.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

using dradevex;
using dradevex.Directories;
using dradevex.gui;

namespace valderen.filesync
{
    /// <summary>
    /// The desktop's SyncServer: phones on the local network sync their folders with it the way
    /// they sync with the sync server on the internet (HTTP POST to /synchronize?op=..., the
    /// phone's navbr.info in the request header "navbr_info"). Each phone gets its own folder from
    /// the DirectoryManager; a phone that VerifyDevice does not let in gets an error reply.
    /// </summary>
    public class FileSyncServer
    {
        /// <summary>
        /// Chunk size for copy, which fires progress after each read of up to this many bytes.
        /// </summary>
        private const int BufferSize = 64 * 1024;
        /// <summary>
        /// Zero point of the millisecond timestamps in file lists and in putfile's lastmodified
        /// value.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Query strings are decoded as ISO-8859-1, so each percent-escaped byte becomes one
        /// character.
        /// </summary>
        private static readonly Encoding UrlEncoding = Encoding.GetEncoding("ISO-8859-1");

        private readonly int mPort;
        /// <summary>
        /// Set by start and cleared by stop; IsRunning and stop go by it.
        /// </summary>
        private HttpListener mListener;
        private Thread mThread;

        /// <summary>
        /// What the server does now: the operation, its detail (mostly a file) and how far it is.
        /// </summary>
        public event Action<String, String, double> Progress;

        /// <summary>
        /// Asked for every request with the phone's info; false refuses the request. Unset, every
        /// phone is let in.
        /// </summary>
        public Func<ApemapInfo, bool> VerifyDevice { get; set; }

        /// <summary>
        /// Looked up through NavbrDeviceManager.me() on every read rather than kept in a field.
        /// </summary>
        public NavbrDeviceManager DirectoryManager
        {
            get { return NavbrDeviceManager.me(); }
        }

        public FileSyncServer(int port)
        {
            mPort = port;
        }

        public bool IsRunning
        {
            get { return mListener != null; }
        }

        /// <summary>
        /// Listens on the port on every network the computer is in, so phones can reach it.
        /// </summary>
        public void start()
        {
            mListener = new HttpListener();
            mListener.Prefixes.Add("http://+:" + mPort + "/");
            mListener.Start();
            // The thread gets its own reference, so run keeps watching this listener after stop
            // clears mListener; closing it ends run.
            HttpListener listener = mListener;
            mThread = new Thread(() => run(listener));
            // A background thread does not keep the process alive.
            mThread.IsBackground = true;
            mThread.Name = "FileSyncServer";
            mThread.Start();
        }

        public void stop()
        {
            // Calling stop twice, or before start, does nothing.
            if (mListener == null) return;
            mListener.Close();
            mListener = null;
        }

        private void run(HttpListener listener)
        {
            // Requests are handled one after another on this thread, so a long transfer holds back
            // the next phone.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // GetContext throws once stop has closed the listener, which ends the thread.
                    return; // stopped
                }
                handle(context);
            }
        }

        private void handle(HttpListenerContext context)
        {
            try
            {
                String reply = process(context.Request, context.Response);
                // A null reply means process has already written a file body, so nothing more is
                // added.
                if (reply != null) writeText(context.Response, reply);
            }
            catch (FileNotFoundException)
            {
                // Wrong paths and missing files for getfile answer 404 with an empty body.
                context.Response.StatusCode = 404;
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("FileSyncServer: " + ex.Message);
                // Semicolons in the message and query become commas, so ';' only separates the
                // three fields: ERROR, the message and the query.
                writeText(context.Response, "ERROR;" + ex.Message.Replace(';', ',') + ";" + context.Request.Url.Query.Replace(';', ','));
            }
            finally
            {
                try
                {
                    // Closing the response sends it; a failure here, such as a phone that has gone
                    // away, is ignored.
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private static void writeText(HttpListenerResponse response, String text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            // With the length set before writing, the body goes out with a Content-Length header
            // rather than chunked.
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Answers one request; returns the text reply, or null when the reply (a file) is
        /// written already.
        /// </summary>
        private String process(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.Url.AbsolutePath != "/synchronize")
                throw new FileNotFoundException(request.Url.AbsolutePath);

            // A missing header is read as an empty string.
            ApemapInfo device = ApemapInfo.createFromSerializedString(request.Headers["navbr_info"] ?? "");
            String deviceId = device.getDeviceId();
            // A refused phone gets a normal text reply whose third field is its device id.
            if (VerifyDevice != null && !VerifyDevice(device))
                return "ERROR;Gerät nicht freigegeben, bitte am PC erlauben;" + deviceId;

            // The folder is fetched before the op is known, so even getversion asks
            // DirectoryManager for it.
            String baseDir = DirectoryManager.getDirectory(device);
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query, UrlEncoding);
            String op = query["op"];
            switch (op)
            {
                case "getversion":
                    return "FileSyncServer;" + Ralrivel.Version;
                case "getfilelist":
                    // maxdepth defaults to -1 (all levels); a value that is not a number throws
                    // and comes back as an ERROR reply.
                    return getFileList(baseDir, query["folder"] ?? "", Int32.Parse(query["maxdepth"] ?? "-1"));
                case "getfile":
                    sendFile(resolve(baseDir, query["file"]), query["file"], response);
                    return null;
                case "putfile":
                    // Takes "lastmodified", or "lastmodifiedtime" when the first is missing.
                    receiveFile(resolve(baseDir, query["file"]), query["file"], query["lastmodified"] ?? query["lastmodifiedtime"], request);
                    return "OK;";
                case "markasdeleted":
                    String file = resolve(baseDir, query["file"]);
                    // Deleting renames the file with a "--" prefix in the same folder, so
                    // "maps/a.map" becomes "maps/--a.map"; move replaces an earlier marked copy.
                    move(file, Path.Combine(Path.GetDirectoryName(file), "--" + Path.GetFileName(file)));
                    fire("Gelöscht", query["file"], 100);
                    return "OK;";
                case "renamefile":
                    String from = resolve(baseDir, query["file"]);
                    // newfilename is taken relative to the file's own folder, so "a/x.txt" renamed
                    // to "y.txt" becomes "a/y.txt".
                    move(from, resolve(Path.GetDirectoryName(from), query["newfilename"]));
                    fire("Umbenannt", query["file"] + " > " + query["newfilename"], 100);
                    return "OK;";
                default:
                    return "ERROR;Unbekannte Operation;" + op;
            }
        }

        /// <summary>
        /// The path of a relative name below the phone's folder; names leaving it are refused.
        /// </summary>
        private static String resolve(String baseDir, String relative)
        {
            if (String.IsNullOrEmpty(relative)) throw new Exception("Kein Dateiname");
            // Backslashes become '/' and leading slashes are dropped, so Path.Combine keeps the
            // base; GetFullPath then collapses "..". For example, "../other/x" under C:\sync\dev
            // gives C:\sync\other\x, which the check below refuses.
            String full = Path.GetFullPath(Path.Combine(baseDir, relative.Replace('\\', '/').TrimStart('/')));
            String root = Path.GetFullPath(baseDir);
            // Comparing with a trailing separator keeps a sibling like C:\sync\dev2 from passing
            // as inside C:\sync\dev; full == root admits the folder itself, as for getfilelist
            // with folder "".
            if (!full.StartsWith(root + Path.DirectorySeparatorChar) && full != root)
                throw new Exception("Ungültiger Pfad " + relative);
            return full;
        }

        private static void move(String from, String to)
        {
            if (!File.Exists(from)) throw new Exception("Datei fehlt: " + Path.GetFileName(from));
            // An existing target is replaced.
            if (File.Exists(to)) File.Delete(to);
            File.Move(from, to);
        }

        /// <summary>
        /// The files below folder as the phone's FileList reads them: "filelist", then one line
        /// "relative/name;size;lastModified;f" per file, with folders down to maxDepth levels
        /// (all for -1).
        /// </summary>
        private String getFileList(String baseDir, String folder, int maxDepth)
        {
            fire("Vergleiche", folder, 0);
            StringBuilder list = new StringBuilder("filelist\n\r");
            String root = resolve(baseDir, folder);
            if (Directory.Exists(root))
                listFolder(root, root, 0, maxDepth, list);
            return list.ToString();
        }

        private static void listFolder(String root, String folder, int level, int maxDepth, StringBuilder list)
        {
            // Level 0 is the listed folder itself: maxDepth 0 lists only its files, and 1 adds its
            // direct subfolders.
            if (maxDepth >= 0 && level > maxDepth) return;
            foreach (String file in Directory.GetFiles(folder))
            {
                FileInfo info = new FileInfo(file);
                // Cutting root plus one separator turns C:\s\d\maps\a.map under root C:\s\d into
                // "maps/a.map".
                String relative = file.Substring(root.Length + 1).Replace('\\', '/');
                list.Append(relative).Append(';').Append(info.Length).Append(';')
                    .Append((long)(info.LastWriteTimeUtc - Epoch).TotalMilliseconds).Append(";f\n");
            }
            foreach (String dir in Directory.GetDirectories(folder))
                listFolder(root, dir, level + 1, maxDepth, list);
        }

        private void sendFile(String file, String name, HttpListenerResponse response)
        {
            // handle turns this exception into a 404.
            if (!File.Exists(file)) throw new FileNotFoundException(name);
            using (FileStream input = File.OpenRead(file))
            {
                response.ContentLength64 = input.Length;
                copy(input, response.OutputStream, input.Length, "Sende", name);
            }
        }

        private void receiveFile(String file, String name, String lastModified, HttpListenerRequest request)
        {
            // Creates any missing folders of the target path.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The body goes to ".part" first, so an existing file is replaced only after the whole
            // body has arrived; if copy throws, the old file stays as it was.
            String temp = file + ".part";
            using (FileStream output = File.Create(temp))
            {
                copy(request.InputStream, output, request.ContentLength64, "Empfange", name);
            }
            if (File.Exists(file)) File.Delete(file);
            File.Move(temp, file);
            long time;
            // A missing, non-numeric or non-positive time leaves the time of writing.
            if (lastModified != null && Int64.TryParse(lastModified, out time) && time > 0)
                File.SetLastWriteTimeUtc(file, Epoch.AddMilliseconds(time));
        }

        private void copy(Stream from, Stream to, long length, String operation, String name)
        {
            byte[] buffer = new byte[BufferSize];
            long done = 0;
            int read;
            fire(operation, name, 0);
            while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
            {
                to.Write(buffer, 0, read);
                done += read;
                // A percentage is fired only when the length is known; 64 KiB of 256 KiB gives 25.
                // Without a known length, only 0 and 100 are fired.
                if (length > 0) fire(operation, name, done * 100.0 / length);
            }
            fire(operation, name, 100);
        }

        private void fire(String operation, String detail, double percent)
        {
            // The handler is copied first, so an unsubscribe on another thread cannot null it
            // between the check and the call.
            Action<String, String, double> handler = Progress;
            if (handler == null) return;
            try
            {
                handler(operation, detail, percent);
            }
            catch (Exception ex)
            {
                // A failing Progress handler is only logged, so it does not abort the transfer or
                // the request.
                Log.logErrorNoUi("FileSyncServer progress: " + ex);
            }
        }
    }
}
