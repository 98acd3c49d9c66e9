using System;
using System.Collections.Generic;
using System.IO;

namespace dradevex.io
{
	public class FileUtil
	{
		/// <summary>
		/// Adds the files below path whose extension is one of exts (with the dot, any case; null
		/// for all) to result. depth limits the folder levels looked into below path; -1 means no
		/// limit. Folders that cannot be read are skipped.
		/// </summary>
		public static void getFiles(string path, bool recursive, string[] exts, int depth, List<string> result)
		{
			try
			{
				foreach (string file in Directory.GetFiles(path))
				{
					if (exts == null || Array.Exists(exts, e => file.EndsWith(e, StringComparison.OrdinalIgnoreCase)))
						result.Add(file);
				}
				if (!recursive || depth == 0)
					return;
				foreach (string dir in Directory.GetDirectories(path))
					getFiles(dir, true, exts, depth - 1, result);
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
		}
	}
}
