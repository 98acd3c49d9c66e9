using System.IO;

namespace java.io {
	/// <summary>
	/// Writes a file: a new or emptied one, or appended to when asked.
	/// </summary>
	public class FileOutputStream : OutputStream {
		public FileOutputStream(string name) : this(name, false) {
		}

		public FileOutputStream(string name, bool append) : base(open(name, append)) {
		}

		public FileOutputStream(File file) : this(file.getPath(), false) {
		}

		private static Stream open(string name, bool append) {
			try {
				return new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write);
			} catch (System.Exception e) {
				throw new IOException(name + ": " + e.Message, e);
			}
		}
	}
}
