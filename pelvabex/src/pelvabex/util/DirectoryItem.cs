/*
 * Describes one file-system root or directory for DirectoryManager: a file URL, its total size and
 * flags derived from the path text.
 */
using System;
using shared.valderen.io;
using pelvabex.io;
namespace pelvabex.util
{
	public class DirectoryItem : java.lang.ObjectJava
	{
		public string mPath;
		public string mAppPath;
		public string mApePath;
		public long mSize;
		public bool mReal;
		public bool mInternal;
		public bool mReadOnly;
		public DirectoryItem(string path, long size)
		{
			mPath = System.StringEx.startsWith(path, "file") ? path : "file:///" + path;
			mSize = size;
			mReal = System.StringEx.indexOf(mPath, ':') != System.StringEx.lastIndexOf(mPath, ':');
			mInternal = System.StringEx.indexOf(this.mPath, "C:") != -1 || System.StringEx.indexOf(this.mPath, "c:") != -1;
		}
		public virtual string getPossibleAppPath()
		{
			return FileIo.combinePath(mPath, "navbr/");
		}
		public override bool Equals(object obj)
		{
			if (obj is DirectoryItem)
			{
				DirectoryItem op = (DirectoryItem) obj;
				// Equal only with the same path and the same positive size, so an item of size 0
				// matches nothing, not even itself.
				if ((op.mSize > 0) && (op.mSize == this.mSize) && (this.mPath.Equals(op.mPath)))
				{
					return true;
				}
			}
			return false;
		}
		public override int hashCode()
		{
			return 1;
		}
		public override int GetHashCode()
		{
			return hashCode();
		}
		public override string ToString()
		{
			return "" + mPath + " size:" + mSize + " realPath:" + mReal + " internal:" + mInternal + " appPath:" + mAppPath;
		}
	}
}
