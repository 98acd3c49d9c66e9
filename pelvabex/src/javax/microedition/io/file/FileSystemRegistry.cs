using System;
using System.Collections.Generic;
using System.IO;
using shared.valderen.io;

namespace javax.microedition.io.file
{
	/// <summary>
	/// Lists the file system roots and maps file URLs to paths of this machine. The host sets
	/// DefaultRoot to its working folder; that folder is the first (internal) root, followed by the
	/// machine's ready fixed and removable drives.
	/// </summary>
	public class FileSystemRegistry
	{
		/// <summary>
		/// Plain path of the folder the host gives the application as its own storage.
		/// </summary>
		public static string DefaultRoot { get; set; }

		private FileSystemRegistry()
		{
		}

		/// <summary>
		/// Each root's ToString() is its path with forward slashes and a trailing slash, e.g.
		/// "C:/" or "/home/user/root/".
		/// </summary>
		public static java.util.Enumeration<IRootCandidate> listRoots()
		{
			List<IRootCandidate> roots = new List<IRootCandidate>();
			if (DefaultRoot != null)
			{
				roots.Add(new FileSystemRoot("intern", DefaultRoot, RootCandidateType.TYPE_INTERN));
			}
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				try
				{
					if (drive.IsReady && (drive.DriveType == DriveType.Fixed || drive.DriveType == DriveType.Removable))
					{
						roots.Add(new FileSystemRoot(drive.Name, drive.RootDirectory.FullName, RootCandidateType.TYPE_EXTERN));
					}
				}
				catch (Exception)
				{
					// A drive that vanishes while being asked is left out.
				}
			}
			return new java.util.Enumerator2Enumeration<IRootCandidate>(roots.GetEnumerator());
		}

		/// <summary>
		/// Turns a file URL ("file:///C:/a/b", "file:///home/a/b", "file:////home/a/b") into a
		/// path of this machine with forward slashes ("C:/a/b", "/home/a/b"). Anything that is no
		/// file URL is returned unchanged.
		/// </summary>
		public static string RemoveFileUrlPraefix(string url)
		{
			if (url == null || !url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
			{
				return url;
			}
			string path = url.Substring(5).Replace('\\', '/');
			int slashes = 0;
			while (slashes < path.Length && path[slashes] == '/')
			{
				slashes++;
			}
			path = path.Substring(slashes);
			// A drive letter ("C:") starts a Windows path; everything else is absolute from "/".
			if (path.Length >= 2 && path[1] == ':' && char.IsLetter(path[0]))
			{
				return path;
			}
			return "/" + path;
		}

		/// <summary>
		/// The file URL of a path of this machine, the inverse of RemoveFileUrlPraefix.
		/// </summary>
		public static string toUrl(string path)
		{
			path = path.Replace('\\', '/');
			return path.StartsWith("/") ? "file://" + path : "file:///" + path;
		}
	}
}
