using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

using valderen.fileaccess;

namespace valderen.ftp
{
    /// <summary>
    /// A plain FTP client (RFC 959, passive mode, binary transfers) that works in one current
    /// folder: listings, uploads, downloads and new folders are relative to it. The host may carry
    /// its own port ("192.168.0.5:1521"), which wins over the port given.
    /// </summary>
    public class FtpClient
    {
        private const int BufferSize = 64 * 1024;
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly String[] Months = { "jan", "feb", "mar", "apr", "may", "jun", "jul", "aug", "sep", "oct", "nov", "dec" };

        private readonly String host;
        private readonly int timeoutMs;
        private TcpClient control;
        private StreamReader reader;
        private Stream stream;
        private String currentDir = "/";

        public FtpClient(String host, String user, String password, int timeoutSeconds, int port)
        {
            int slash = host.IndexOf('/');
            if (slash >= 0) host = host.Substring(0, slash);
            int colon = host.LastIndexOf(':');
            if (colon >= 0)
            {
                port = Int32.Parse(host.Substring(colon + 1));
                host = host.Substring(0, colon);
            }
            this.host = host;
            this.timeoutMs = timeoutSeconds * 1000;

            control = connect(host, port);
            stream = control.GetStream();
            reader = new StreamReader(stream, new UTF8Encoding(false));
            expect(readReply(), 2);

            String reply = command("USER " + user);
            if (reply.StartsWith("3")) reply = command("PASS " + password);
            expect(reply, 2);
            expect(command("TYPE I"), 2);
        }

        private TcpClient connect(String host, int port)
        {
            TcpClient client = new TcpClient();
            if (!client.ConnectAsync(host, port).Wait(timeoutMs))
            {
                client.Close();
                throw new IOException("FTP: keine Verbindung zu " + host + ":" + port);
            }
            client.ReceiveTimeout = timeoutMs;
            client.SendTimeout = timeoutMs;
            return client;
        }

        /// <summary>
        /// Whether the server names TAR among its features (FEAT): it can then hand out a folder
        /// packed into one temporary tar file. Servers without FEAT answer with an error, which
        /// means no.
        /// </summary>
        public bool HasTempTarSupport()
        {
            String reply = command("FEAT");
            if (!reply.StartsWith("211")) return false;
            foreach (String line in reply.Split('\n'))
            {
                if (line.Trim().ToUpperInvariant() == "TAR") return true;
            }
            return false;
        }

        public void Close()
        {
            if (control == null) return;
            try
            {
                command("QUIT");
            }
            catch (Exception)
            {
            }
            control.Close();
            control = null;
        }

        /// <summary>
        /// The entries of the current folder; "." and ".." are left out.
        /// </summary>
        public List<FileEntry> GetFileList()
        {
            List<FileEntry> entries = new List<FileEntry>();
            String listing;
            using (MemoryStream data = new MemoryStream())
            {
                transfer("LIST", null, data, 0, -1, null);
                listing = new UTF8Encoding(false).GetString(data.ToArray());
            }
            foreach (String line in listing.Split('\n'))
            {
                FileEntry entry = parseListLine(line.TrimEnd('\r'));
                if (entry == null || entry.Name == "." || entry.Name == "..") continue;
                entry.FullPathName = combine(currentDir, entry.Name);
                entries.Add(entry);
            }
            return entries;
        }

        /// <summary>
        /// Parses one line of a Unix style listing, such as
        /// "-rw-r--r-- 1 user group 1234 Mar  5 14:07 name" or "... Mar  5  2023 name".
        /// Returns null for lines that are none (the "total" line).
        /// </summary>
        public static FileEntry parseListLine(String line)
        {
            Match m = Regex.Match(line,
                @"^([dl\-])\S*\s+\S+\s+\S+\s+\S+\s+(\d+)\s+(\w{3})\s+(\d{1,2})\s+(\d{1,2}:\d{2}|\d{4})\s(.+)$");
            if (!m.Success) return null;

            bool isDir = m.Groups[1].Value == "d";
            long size = Int64.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            int month = Array.IndexOf(Months, m.Groups[3].Value.ToLowerInvariant()) + 1;
            int day = Int32.Parse(m.Groups[4].Value);
            String timeOrYear = m.Groups[5].Value;
            String name = m.Groups[6].Value;
            if (m.Groups[1].Value == "l")
            {
                int arrow = name.IndexOf(" -> ");
                if (arrow >= 0) name = name.Substring(0, arrow);
            }

            long changed = 0;
            if (month > 0)
            {
                DateTime now = DateTime.Now;
                DateTime date;
                if (timeOrYear.Contains(":"))
                {
                    String[] hm = timeOrYear.Split(':');
                    date = new DateTime(now.Year, month, day, Int32.Parse(hm[0]), Int32.Parse(hm[1]), 0, DateTimeKind.Local);
                    // Without a year the date lies within half a year of now.
                    if (date > now.AddDays(183)) date = date.AddYears(-1);
                }
                else
                {
                    date = new DateTime(Int32.Parse(timeOrYear), month, day, 0, 0, 0, DateTimeKind.Local);
                }
                changed = (long)(date.ToUniversalTime() - Epoch).TotalMilliseconds;
            }
            return new FileEntry(name, isDir, size, changed);
        }

        /// <summary>
        /// Sends localFile into the current folder under its own name. With a positive offset the
        /// remote file already holds that many bytes: the rest is appended (APPE). Progress gives
        /// the position in the file and the file's length.
        /// </summary>
        public void Upload(String localFile, long offset, Action<String, long, long> progress)
        {
            String name = Path.GetFileName(localFile);
            using (FileStream input = new FileStream(localFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (offset > input.Length) offset = 0;
                input.Position = offset;
                transfer((offset > 0 ? "APPE " : "STOR ") + name, input, null, offset, input.Length, progress == null ? null : (Action<long>)(pos => progress(name, pos, input.Length)));
            }
        }

        /// <summary>
        /// Fetches remoteFile (a name in the current folder or a path) into localFile. With a
        /// positive offset the local file keeps its first offset bytes and the server is asked to
        /// restart there (REST).
        /// </summary>
        public void Download(String remoteFile, String localFile, long offset, Action<String, long, long> progress)
        {
            String name = Path.GetFileName(remoteFile);
            using (FileStream output = new FileStream(localFile, offset > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write))
            {
                output.SetLength(offset);
                output.Position = offset;
                if (offset > 0) expect(command("REST " + offset), 3);
                transfer("RETR " + remoteFile, null, output, offset, -1, progress == null ? null : (Action<long>)(pos => progress(name, pos, 0)));
            }
        }

        /// <summary>
        /// Makes a folder in the current folder; one that is there already counts as made, as
        /// FtpFileAccess asks again for folders it didn't make itself.
        /// </summary>
        public void MakeDir(String name)
        {
            String reply = command("MKD " + name);
            if (reply.StartsWith("2")) return;
            if (command("CWD " + combine(currentDir, name)).StartsWith("2"))
            {
                expect(command("CWD " + currentDir), 2);
                return;
            }
            expect(reply, 2);
        }

        public void ChangeDir(String path)
        {
            expect(command("CWD " + path), 2);
            currentDir = combine(currentDir, path);
        }

        public void RemoveDir(String path)
        {
            expect(command("RMD " + path), 2);
        }

        public void DeleteFile(String path)
        {
            expect(command("DELE " + path), 2);
        }

        private static String combine(String dir, String path)
        {
            if (path.StartsWith("/")) return path;
            return dir.EndsWith("/") ? dir + path : dir + "/" + path;
        }

        /// <summary>
        /// Runs one data transfer over a passive connection: the bytes of input go up, or the
        /// bytes that come down go to output. Progress gets the position counted from start.
        /// </summary>
        private void transfer(String cmd, Stream input, Stream output, long start, long total, Action<long> progress)
        {
            String pasv = command("PASV");
            expect(pasv, 2);
            Match m = Regex.Match(pasv, @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
            if (!m.Success) throw new IOException("FTP: unerwartete Antwort \"" + pasv + "\"");
            String address = m.Groups[1].Value + "." + m.Groups[2].Value + "." + m.Groups[3].Value + "." + m.Groups[4].Value;
            if (address == "0.0.0.0") address = host;
            int port = Int32.Parse(m.Groups[5].Value) * 256 + Int32.Parse(m.Groups[6].Value);

            using (TcpClient data = connect(address, port))
            {
                expect(command(cmd), 1);
                using (NetworkStream dataStream = data.GetStream())
                {
                    byte[] buffer = new byte[BufferSize];
                    long position = start;
                    Stream from = input ?? dataStream;
                    Stream to = input != null ? (Stream)dataStream : output;
                    int read;
                    while ((read = from.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        to.Write(buffer, 0, read);
                        position += read;
                        if (progress != null) progress(position);
                    }
                }
            }
            expect(readReply(), 2);
        }

        private String command(String cmd)
        {
            byte[] line = Encoding.UTF8.GetBytes(cmd + "\r\n");
            stream.Write(line, 0, line.Length);
            stream.Flush();
            return readReply();
        }

        /// <summary>
        /// Reads one reply; a multi-line reply ("211-" ... "211 End") comes back whole.
        /// </summary>
        private String readReply()
        {
            String first = reader.ReadLine();
            if (first == null) throw new IOException("FTP: Verbindung geschlossen");
            if (first.Length < 4 || first[3] != '-') return first;

            StringBuilder all = new StringBuilder(first);
            String end = first.Substring(0, 3) + " ";
            String line;
            do
            {
                line = reader.ReadLine();
                if (line == null) throw new IOException("FTP: Verbindung geschlossen");
                all.Append('\n').Append(line);
            } while (!line.StartsWith(end));
            return all.ToString();
        }

        private static void expect(String reply, int kind)
        {
            if (reply.Length == 0 || reply[0] - '0' != kind)
                throw new IOException("FTP: " + reply);
        }
    }
}
