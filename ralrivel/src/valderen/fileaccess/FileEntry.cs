using System;

namespace valderen.fileaccess
{
    /// <summary>
    /// One file or directory as listed by a file access. FullPathName is set after construction,
    /// and the code that deletes or creates entries relies on it.
    /// </summary>
    public class FileEntry
    {

        /// <summary>
        /// Returns the file or directory name.
        /// </summary>
        /// <value>the file or directory name</value>
        public string Name { get; private set; }

        /// <summary>
        /// Returns if the current object represents a directory.
        /// </summary>
        /// <value>if the current object represents a directory.</value>
        public bool IsDirectory { get; private set; }

        /// <summary>
        /// Returns the filesize in bytes.
        /// </summary>
        /// <value>the filesize in bytes.</value>
        public long FileSize { get; private set; }

        /// <summary>
        /// Returns the timestamp of the last change of the current file entry. This value is in milliseconds
        /// since the 01.01.1970 00:00:00 GMT. It is important that the time stamp is also changed when
        /// directories are updated etc.
        /// </summary>
        /// <value>the timestamp of the last change</value>
        public long LastChangeTimeStamp { get; private set; }

        /// <summary>
        /// Returns the full path name of the file or directory represented by the current object.
        /// </summary>
        /// <value>the full path name of the file or directory represented by the current object</value>
        public String FullPathName { get; set; }

        /// <summary>
        /// Creates a new file entry with the specified values.
        /// </summary>
        /// <param name="name">the file or directory name of the file entry</param>
        /// <param name="is_directory">the flag that specifies if the current entry is a directory</param>
        /// <param name="filesize">the filesize</param>
        /// <param name="changedTimeStamp">the timestamp</param>
        public FileEntry(String name, bool is_directory, long filesize, long changedTimeStamp)
        {
            Name = name;
            IsDirectory = is_directory;
            FileSize = filesize;
            LastChangeTimeStamp = changedTimeStamp;
        }

        /// <summary>
        /// Directories print as "[name]", and files print as "name (size)" with the size in bytes.
        /// </summary>
        public override String ToString()
        {
            if (IsDirectory) return "[" + Name + "]";
            return Name + " (" + FileSize + ")";
        }
    }

}
