using javax.microedition.io;
using javax.microedition.io.file;
using shared.valderen.util;

namespace shared.valderen.io.pk
{
	/// <summary>
	/// A name of a package file (".pk" or ".pk2") or of a file inside one, such as
	/// "file:///maps/alps.pk/docs/main/tour.txt": the package part and the inner part. A ".pk2"
	/// package may be split into block files beside it, named like the package with "_" and one
	/// more character ("alps_1.pk2"), as the map server's file list tells them apart.
	/// </summary>
	public class PkFileUrl : java.lang.ObjectJava
	{
		public string mUrl;
		public string mPkfile;
		public string mInnerPath;

		public PkFileUrl(string url)
		{
			mUrl = url.Replace('\\', '/');
			mPkfile = mUrl;
			mInnerPath = "";
			string lower = mUrl.ToLowerInvariant();
			foreach (string ext in new string[] { ".pk2/", ".pk/" })
			{
				int pos = lower.IndexOf(ext);
				if (pos >= 0)
				{
					mPkfile = mUrl.Substring(0, pos + ext.Length - 1);
					mInnerPath = mUrl.Substring(pos + ext.Length);
					break;
				}
			}
		}

		/// <summary>The package file itself.</summary>
		public virtual string getPkfile()
		{
			return mPkfile;
		}

		/// <summary>Points the name at another package file, keeping the inner path.</summary>
		public virtual void setPkfile(string pkfile)
		{
			mPkfile = pkfile;
		}

		/// <summary>The path inside the package, empty for the package itself.</summary>
		public virtual string getInnerPath()
		{
			return mInnerPath;
		}

		/// <summary>
		/// The package file first, then its block files found beside it.
		/// </summary>
		public virtual IVectorNsRead<string> getAllBlockFiles()
		{
			VectorNS<string> files = new VectorNS<string>();
			files.add(mPkfile);
			int slash = mPkfile.LastIndexOf('/');
			int dot = mPkfile.LastIndexOf('.');
			if (slash < 0 || dot < slash)
			{
				return files;
			}
			string dir = mPkfile.Substring(0, slash + 1);
			string blockPrefix = mPkfile.Substring(slash + 1, dot - slash - 1) + "_";
			string ext = mPkfile.Substring(dot);
			FileConnection fc = (FileConnection)Connector.open(dir.StartsWith("file:") ? dir : FileSystemRegistry.toUrl(dir));
			try
			{
				if (fc.exists() && fc.isDirectory())
				{
					java.util.Enumeration<string> names = fc.list();
					while (names.hasMoreElements())
					{
						string name = names.nextElement();
						if (name.Length == blockPrefix.Length + 1 + ext.Length && name.StartsWith(blockPrefix) && name.EndsWith(ext))
						{
							files.add(dir + name);
						}
					}
				}
			}
			finally
			{
				fc.close();
			}
			return files;
		}
	}
}
