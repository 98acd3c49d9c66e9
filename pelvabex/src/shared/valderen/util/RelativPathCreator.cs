/*
 * Turns absolute paths into paths relative to a root by cutting off as many characters as the root
 * has once its "file:" prefix and following slashes are removed. Because it only counts
 * characters, the result makes sense only for paths that lie under the root.
 */
using System;

namespace shared.valderen.util
{
	public class RelativPathCreator : java.lang.ObjectJava
	{

		public string mRootPath;

		public int mRootPathLength;

		public RelativPathCreator(string rootPath)
		{
			mRootPath = StringHelper.ensureSlashAtTheEnd(rootPath);
			string rootPath2 = removeFileUrlPraefix(mRootPath);
			mRootPathLength = StringEx.Length(rootPath2);
		}

		public virtual string getRootPath()
		{
			return mRootPath;
		}

		public virtual string getRelativePath(string absolutePath)
		{
			return StringEx.substring(removeFileUrlPraefix(absolutePath), mRootPathLength);
		}

		public static string removeFileUrlPraefix(string fileUrl)
		{
			string praefix = "file:";
			if (StringEx.startsWith(fileUrl, praefix))
			{
				int preafixLength = StringEx.Length(praefix);
				int l = StringEx.Length(fileUrl);
				int n = preafixLength - 1;
				for (int i = preafixLength; i < l; i++)
				{
					char c = StringEx.charAt(fileUrl, i);
					if (c != '/')
					{
						break;
					}
					n = i;
				}
				if (n > 0)
				{
					if ((n + 1) < l)
					{
						return StringEx.substring(fileUrl, n + 1);
					}
					return "";
				}
			}
			return fileUrl;
		}
	}

}
