using javax.microedition.io;
using javax.microedition.io.file;
using pelvabex.io;

namespace shared.valderen.io
{
	/// <summary>
	/// Hands out the files the map core reads by name: a file of this machine (a path or a file
	/// URL) opened into the given FileInputStream (a decrypting subclass or a stream to reuse) or
	/// a new one; with the network bit in the mode and a remote URL, a file missing here is first
	/// fetched from that URL and kept under its name. Names inside a ".pk" or ".pk2" package (a
	/// path going on after the package file) are not read: the layout of those packages is
	/// described nowhere in the program, so they answer as not found.
	/// A FileDB object stands for one open package: FileInputStream waits on it while another
	/// stream of the same package reads (Open), and moves its read address (mCurAdr) on.
	/// </summary>
	public class FileDB : java.lang.ObjectJava
	{
		/// <summary>Mode bit: a file missing here may be fetched over the network.</summary>
		public const int MODE_NETWORK = 16;

		public bool Open;
		public int mCurAdr;
		public java.io.InputStream mFile;

		public virtual void close()
		{
			if (mFile != null)
			{
				mFile.close();
				mFile = null;
			}
			mCurAdr = 0;
		}

		public static FileInputStream getFile(string name, FileInputStream stream, int mode)
		{
			return getFile(name, null, stream, mode, 0, null);
		}

		/// <summary>
		/// The file opened into stream (or a new FileInputStream), or null when it is not here and
		/// can't be fetched. A failed fetch leaves the HTTP answer code in errorInfo.
		/// </summary>
		public static FileInputStream getFile(string name, string remoteUrl, FileInputStream stream, int mode, int version, IoErrorInfo errorInfo)
		{
			if (name == null || isInPackage(name))
			{
				return null;
			}
			string url = name.StartsWith("file:") ? name : FileSystemRegistry.toUrl(name);
			FileConnection fc = (FileConnection)Connector.open(url);
			if (!fc.exists() && (mode & MODE_NETWORK) != 0 && remoteUrl != null)
			{
				fetch(remoteUrl, fc, errorInfo);
			}
			if (!fc.exists() || fc.isDirectory())
			{
				fc.close();
				return null;
			}
			if (stream == null)
			{
				stream = new FileInputStream();
			}
			stream.open(fc);
			return stream;
		}

		/// <summary>
		/// Whether the name goes on inside a package file, as in "maps/alps.pk/12/5.png".
		/// </summary>
		public static bool isInPackage(string name)
		{
			string lower = name.Replace('\\', '/').ToLowerInvariant();
			return lower.IndexOf(".pk/") >= 0 || lower.IndexOf(".pk2/") >= 0;
		}

		/// <summary>
		/// Writes what the URL answers into the (new) file; nothing is written for an answer other
		/// than 200.
		/// </summary>
		public static void fetch(string remoteUrl, FileConnection target, IoErrorInfo errorInfo)
		{
			HttpConnection conn = (HttpConnection)Connector.open(remoteUrl);
			try
			{
				int code = conn.getResponseCode();
				if (code != HttpConnection.HTTP_OK)
				{
					if (errorInfo != null)
					{
						errorInfo.mHttpErrorCode = code;
					}
					return;
				}
				string url = target.getURL();
				FileIo.createDirectoryRecursive(url.Substring(0, url.LastIndexOf('/') + 1));
				target.create();
				java.io.InputStream input = conn.openInputStream();
				java.io.OutputStream output = target.openOutputStream();
				try
				{
					FileIo.copyStreamContent(input, output);
				}
				finally
				{
					input.close();
					output.close();
				}
			}
			finally
			{
				conn.close();
			}
		}

		/// <summary>
		/// The header (info text, link, icon) of the package at path, or null when none can be
		/// read: the package layout is described nowhere in the program, so no header is read and
		/// callers show the map's own description.
		/// </summary>
		public static IHeaderMetaInfo getPk2Header(string path)
		{
			return null;
		}

		/// <summary>
		/// Closes the open packages. No package is kept open, as none is read.
		/// </summary>
		public static void clear()
		{
		}

		public static void closeDb(string name)
		{
		}
	}
}
