using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using java.io;
using shared.valderen.microedition.io;
using IOException = java.io.IOException;

namespace javax.microedition.io.file
{
	/// <summary>
	/// A FileConnection on this machine's file system. The URL is mapped to a path by
	/// FileSystemRegistry.RemoveFileUrlPraefix and kept as given otherwise (no %-decoding), so
	/// names from list() can be appended to getURL(). Streams stay usable after close().
	/// </summary>
	public class FileConnectionImpl : FileConnection, IFileConnectionEx
	{
		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		private string mUrl;

		public FileConnectionImpl(string url)
		{
			mUrl = url.Replace('\\', '/');
		}

		/// <summary>
		/// The path of this machine, without a trailing slash unless it is a drive's root.
		/// </summary>
		private string localPath()
		{
			string path = FileSystemRegistry.RemoveFileUrlPraefix(mUrl);
			while (path.Length > 1 && path.EndsWith("/") && !path.EndsWith(":/"))
			{
				path = path.Substring(0, path.Length - 1);
			}
			return path;
		}

		public bool exists()
		{
			string path = localPath();
			return System.IO.File.Exists(path) || Directory.Exists(path);
		}

		public bool isDirectory()
		{
			return Directory.Exists(localPath());
		}

		public bool canRead()
		{
			return exists();
		}

		public long fileSize()
		{
			string path = localPath();
			return System.IO.File.Exists(path) ? new FileInfo(path).Length : -1;
		}

		/// <summary>
		/// The size of the drive (mount) holding the path, or -1 when none is found.
		/// </summary>
		public long totalSize()
		{
			string path = Path.GetFullPath(localPath()).Replace('\\', '/');
			DriveInfo best = null;
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				string root = drive.Name.Replace('\\', '/');
				if (path.StartsWith(root, StringComparison.OrdinalIgnoreCase) || path + "/" == root)
				{
					if (best == null || root.Length > best.Name.Length)
					{
						best = drive;
					}
				}
			}
			return best != null && best.IsReady ? best.TotalSize : -1;
		}

		public long lastModified()
		{
			string path = localPath();
			if (!exists())
			{
				return 0;
			}
			return (long)(System.IO.File.GetLastWriteTimeUtc(path) - EPOCH).TotalMilliseconds;
		}

		public void setLastModified(long timestamp)
		{
			string path = localPath();
			DateTime time = EPOCH.AddMilliseconds(timestamp);
			if (Directory.Exists(path))
			{
				Directory.SetLastWriteTimeUtc(path, time);
			}
			else
			{
				System.IO.File.SetLastWriteTimeUtc(path, time);
			}
		}

		public void setHidden(bool hidden)
		{
			FileSystemInfo info = Directory.Exists(localPath()) ? (FileSystemInfo)new DirectoryInfo(localPath()) : new FileInfo(localPath());
			info.Attributes = hidden ? info.Attributes | FileAttributes.Hidden : info.Attributes & ~FileAttributes.Hidden;
		}

		/// <summary>
		/// Creates and deletes a probe file in the directory (or in the file's directory).
		/// </summary>
		public bool checkWriteablePath()
		{
			string dir = isDirectory() ? localPath() : Path.GetDirectoryName(localPath());
			string probe = Path.Combine(dir, ".write_probe_" + Guid.NewGuid().ToString("N"));
			try
			{
				System.IO.File.WriteAllBytes(probe, new byte[0]);
				System.IO.File.Delete(probe);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public java.util.Enumeration<string> list()
		{
			return list("*", false);
		}

		/// <summary>
		/// The entries matching the filter ('*' stands for any run of characters, case is
		/// ignored), sorted by name; hidden ones (dot names, hidden attribute) only when asked for.
		/// </summary>
		public java.util.Enumeration<string> list(string filter, bool includeHidden)
		{
			string path = localPath();
			if (!Directory.Exists(path))
			{
				throw new IOException("not a directory: " + mUrl);
			}
			Regex match = new Regex("^" + Regex.Escape(filter).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
			List<string> names = new List<string>();
			foreach (FileSystemInfo entry in new DirectoryInfo(path).GetFileSystemInfos())
			{
				bool hidden = entry.Name.StartsWith(".") || (entry.Attributes & FileAttributes.Hidden) != 0;
				if ((includeHidden || !hidden) && match.IsMatch(entry.Name))
				{
					names.Add(entry is DirectoryInfo ? entry.Name + "/" : entry.Name);
				}
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			return new java.util.Enumerator2Enumeration<string>(names.GetEnumerator());
		}

		public void create()
		{
			if (mUrl.EndsWith("/") || exists())
			{
				throw new IOException("cannot create, exists or is a directory: " + mUrl);
			}
			try
			{
				System.IO.File.Create(localPath()).Close();
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
		}

		public bool mkdir()
		{
			if (exists())
			{
				throw new IOException("exists: " + mUrl);
			}
			try
			{
				Directory.CreateDirectory(localPath());
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
			return true;
		}

		/// <summary>
		/// Deletes the file or the empty directory.
		/// </summary>
		public void delete()
		{
			string path = localPath();
			try
			{
				if (Directory.Exists(path))
				{
					Directory.Delete(path);
				}
				else if (System.IO.File.Exists(path))
				{
					System.IO.File.Delete(path);
				}
				else
				{
					throw new IOException("does not exist: " + mUrl);
				}
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
		}

		/// <summary>
		/// A file already at the new name is replaced, so a file written under a temporary name
		/// can take the place of the old one.
		/// </summary>
		public void rename(string newName)
		{
			string path = localPath();
			bool directory = Directory.Exists(path);
			string newUrl;
			if (newName.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				newUrl = newName;
			}
			else
			{
				string url = mUrl.TrimEnd('/');
				newUrl = url.Substring(0, url.LastIndexOf('/') + 1) + newName;
			}
			string target = new FileConnectionImpl(newUrl).localPath();
			try
			{
				if (directory)
				{
					Directory.Move(path, target);
				}
				else if (System.IO.File.Exists(path))
				{
					if (System.IO.File.Exists(target))
					{
						System.IO.File.Delete(target);
					}
					System.IO.File.Move(path, target);
				}
				else
				{
					throw new IOException("does not exist: " + mUrl);
				}
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
			mUrl = newUrl;
		}

		public string getName()
		{
			string url = mUrl.TrimEnd('/');
			string name = url.Substring(url.LastIndexOf('/') + 1);
			return mUrl.EndsWith("/") || isDirectory() ? name + "/" : name;
		}

		public string getPath()
		{
			string url = mUrl.TrimEnd('/');
			string path = url.Substring(0, url.LastIndexOf('/') + 1);
			return path.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? path.Substring(7) : path;
		}

		/// <summary>
		/// The URL as opened; an existing directory's URL always ends with a slash.
		/// </summary>
		public string getURL()
		{
			return !mUrl.EndsWith("/") && isDirectory() ? mUrl + "/" : mUrl;
		}

		public InputStream openInputStream()
		{
			if (!System.IO.File.Exists(localPath()))
			{
				throw new IOException("no such file: " + mUrl);
			}
			return new InputStream(open(FileMode.Open, FileAccess.Read));
		}

		public DataInputStream openDataInputStream()
		{
			return new DataInputStream(openInputStream());
		}

		/// <summary>
		/// Writes over the existing file from its start; the file is not cut short.
		/// </summary>
		public OutputStream openOutputStream()
		{
			return openOutputStream(0);
		}

		public OutputStream openOutputStream(long byteOffset)
		{
			if (!System.IO.File.Exists(localPath()))
			{
				throw new IOException("no such file: " + mUrl);
			}
			FileStream stream = open(FileMode.Open, FileAccess.Write);
			stream.Seek(byteOffset, SeekOrigin.Begin);
			return new OutputStream(stream);
		}

		private FileStream open(FileMode mode, FileAccess access)
		{
			try
			{
				return new FileStream(localPath(), mode, access, FileShare.ReadWrite | FileShare.Delete);
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				throw new IOException(e.Message, e);
			}
		}

		public void close()
		{
		}
	}
}
