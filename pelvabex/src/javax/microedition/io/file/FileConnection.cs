using java.io;

namespace javax.microedition.io.file
{
	/// <summary>
	/// A file or directory named by a file URL ("file:///C:/dir/name", "file:///home/dir/" for a
	/// directory). The connection may name something that does not exist yet.
	/// </summary>
	public interface FileConnection : StreamConnection
	{
		bool exists();

		bool isDirectory();

		bool canRead();

		/// <summary>
		/// Size of the file in bytes, or -1 when it does not exist.
		/// </summary>
		long fileSize();

		/// <summary>
		/// Size of the whole file system the file is on.
		/// </summary>
		long totalSize();

		/// <summary>
		/// Last change in milliseconds since 1970 (UTC), 0 when unknown.
		/// </summary>
		long lastModified();

		void setLastModified(long timestamp);

		void setHidden(bool hidden);

		/// <summary>
		/// True when a file can be created in this directory.
		/// </summary>
		bool checkWriteablePath();

		/// <summary>
		/// The names in this directory, directories with a trailing slash.
		/// </summary>
		java.util.Enumeration<string> list();

		java.util.Enumeration<string> list(string filter, bool includeHidden);

		void create();

		bool mkdir();

		void delete();

		/// <summary>
		/// Renames within the directory; a full file URL moves the file there. The connection then
		/// names the new file.
		/// </summary>
		void rename(string newName);

		/// <summary>
		/// The name of the file, or of the directory with a trailing slash.
		/// </summary>
		string getName();

		/// <summary>
		/// The URL path of the containing directory with slashes at both ends, e.g. "/C:/dir/".
		/// </summary>
		string getPath();

		string getURL();

		OutputStream openOutputStream(long byteOffset);
	}
}
