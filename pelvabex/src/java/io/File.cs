/*
 * Wraps one path string and asks System.IO about it on each call, caching nothing; a relative path
 * is kept as given and is resolved against the current directory by getAbsolutePath and the disk
 * checks.
 */
using java.lang;

namespace java.io {
	/// <summary>
	/// A path on the file system.
	/// </summary>
	public class File : ObjectJava {
		private readonly string mPath;

		public File(string path) {
			mPath = path;
		}

		public File(string parent, string child) {
			mPath = System.IO.Path.Combine(parent, child);
		}

		public virtual string getPath() {
			return mPath;
		}

		public virtual string getName() {
			return System.IO.Path.GetFileName(mPath);
		}

		public virtual string getAbsolutePath() {
			return System.IO.Path.GetFullPath(mPath);
		}

		public virtual bool exists() {
			return System.IO.File.Exists(mPath) || System.IO.Directory.Exists(mPath);
		}

		public virtual bool isDirectory() {
			return System.IO.Directory.Exists(mPath);
		}

		public virtual long length() {
			// A directory and a missing path both give 0, since only an existing file is measured.
			return System.IO.File.Exists(mPath) ? new System.IO.FileInfo(mPath).Length : 0;
		}

		/// <summary>
		/// Deletes the file or the empty directory; false if that failed.
		/// </summary>
		public virtual bool delete() {
			try {
				if (System.IO.File.Exists(mPath)) {
					System.IO.File.Delete(mPath);
					return true;
				}
				if (System.IO.Directory.Exists(mPath)) {
					System.IO.Directory.Delete(mPath);
					return true;
				}
			} catch (System.Exception) {
			}
			// Reached when the path names nothing, or when a delete threw (for example, a
			// directory that is not empty), because that exception is swallowed.
			return false;
		}

		public override string ToString() {
			return mPath;
		}
	}
}
