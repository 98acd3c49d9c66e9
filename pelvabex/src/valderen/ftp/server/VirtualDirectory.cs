using java.util;
using javax.microedition.io;
using javax.microedition.io.file;

namespace valderen.ftp.server
{
	/// <summary>
	/// The folder tree a client sees: "/" is the root folder of the server, and each redirect
	/// adds a folder of that name under "/" that stands for another folder of the device. Virtual
	/// names use '/', are absolute from "/" and never climb above it; the physical names are file
	/// URLs as Connector.open takes them.
	/// </summary>
	public class VirtualDirectory : java.lang.ObjectJava
	{
		public string mRootUrl;
		public string mCurrDir = "/";
		public Hashtable<string, string> mRedirects = new Hashtable<string, string>();

		public VirtualDirectory(string rootDirectory)
		{
			mRootUrl = toDirectoryUrl(rootDirectory);
		}

		/// <summary>
		/// The virtual folder name (the first part of a path) then stands for the given folder.
		/// </summary>
		public virtual void addRedirect(string name, string directory)
		{
			mRedirects.put(name, toDirectoryUrl(directory));
		}

		public static string toDirectoryUrl(string directory)
		{
			string url = directory.StartsWith("file:") ? directory.Replace('\\', '/') : FileSystemRegistry.toUrl(directory);
			return url.EndsWith("/") ? url : url + "/";
		}

		public virtual string getCurrentDirectory()
		{
			return mCurrDir;
		}

		/// <summary>
		/// The absolute virtual name of a name given relative to the current folder, with "." and
		/// ".." resolved; ".." at the root stays at the root.
		/// </summary>
		public virtual string getAbsoluteName(string name)
		{
			if (name == null || name.Length == 0)
			{
				return mCurrDir;
			}
			string path = name.Replace('\\', '/');
			if (!path.StartsWith("/"))
			{
				path = mCurrDir + "/" + path;
			}
			Vector<string> parts = new Vector<string>();
			foreach (string part in path.Split('/'))
			{
				if (part.Length == 0 || part.Equals("."))
				{
					continue;
				}
				if (part.Equals(".."))
				{
					if (parts.size() > 0)
					{
						parts.removeElementAt(parts.size() - 1);
					}
					continue;
				}
				parts.addElement(part);
			}
			string result = "";
			for (int i = 0; i < parts.size(); i++)
			{
				result += "/" + parts.elementAt(i);
			}
			return result.Length == 0 ? "/" : result;
		}

		/// <summary>
		/// The file URL of a name given relative to the current folder.
		/// </summary>
		public virtual string getPhysicalName(string name)
		{
			string path = getAbsoluteName(name).Substring(1);
			string baseUrl = mRootUrl;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			if (first.Length > 0 && mRedirects.containsKey(first))
			{
				baseUrl = mRedirects.get(first);
				path = slash < 0 ? "" : path.Substring(slash + 1);
			}
			return baseUrl + path;
		}

		public virtual FileConnection openFile(string name)
		{
			return (FileConnection)Connector.open(getPhysicalName(name));
		}

		/// <summary>
		/// Makes the folder current if it exists; returns false otherwise.
		/// </summary>
		public virtual bool changeDirectory(string name)
		{
			string abs = getAbsoluteName(name);
			FileConnection fc = openFile(abs);
			try
			{
				if (!fc.exists() || !fc.isDirectory())
				{
					return false;
				}
			}
			finally
			{
				fc.close();
			}
			mCurrDir = abs;
			return true;
		}

		/// <summary>
		/// Writes the Unix style listing ("ls -l") of a folder, or of one file, to the writer.
		/// Options ("-la") in the argument are skipped. The root also shows the redirect folders.
		/// Returns false when the name does not exist.
		/// </summary>
		public virtual bool printList(string argument, java.io.Writer output)
		{
			string name = null;
			if (argument != null)
			{
				foreach (string part in argument.Split(' '))
				{
					if (part.Length > 0 && !part.StartsWith("-"))
					{
						name = name == null ? part : name + " " + part;
					}
				}
			}
			string abs = getAbsoluteName(name);
			FileConnection dir = openFile(abs);
			try
			{
				if (!dir.exists())
				{
					return false;
				}
				if (!dir.isDirectory())
				{
					output.write(getListLine(dir, dir.getName()));
					return true;
				}
				Vector<string> names = new Vector<string>();
				Enumeration<string> entries = dir.list("*", false);
				while (entries.hasMoreElements())
				{
					string entry = entries.nextElement();
					names.addElement(entry.EndsWith("/") ? entry.Substring(0, entry.Length - 1) : entry);
				}
				foreach (string entry in names)
				{
					FileConnection fc = openFile(abs + "/" + entry);
					try
					{
						output.write(getListLine(fc, entry));
					}
					finally
					{
						fc.close();
					}
				}
				if (abs.Equals("/"))
				{
					Enumeration<string> redirects = mRedirects.keys();
					while (redirects.hasMoreElements())
					{
						string redirect = redirects.nextElement();
						if (!names.contains(redirect))
						{
							FileConnection fc = openFile("/" + redirect);
							try
							{
								output.write(getListLine(fc, redirect));
							}
							finally
							{
								fc.close();
							}
						}
					}
				}
			}
			finally
			{
				dir.close();
			}
			output.flush();
			return true;
		}

		/// <summary>
		/// One listing line: type and rights, links, owner, group, size, date and name.
		/// </summary>
		public virtual string getListLine(FileConnection fc, string name)
		{
			bool isDir = fc.isDirectory();
			long size = isDir ? 0 : fc.fileSize();
			string rights = isDir ? "drwxr-xr-x" : "-rw-r--r--";
			return rights + " 1 user group " + size + " " + DateUtils.getUnixDate(new Date(fc.lastModified())) + " " + name + "\r\n";
		}
	}
}
