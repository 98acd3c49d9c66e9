using System;

namespace valderen.fileaccess
{
    /// <summary>
    /// A starting point of a file access (a drive, a device storage, the server's root folder).
    /// Its name is its full path, so it can be listed and used as a target folder like any other
    /// entry.
    /// </summary>
    public class RootEntry : FileEntry
    {
        public RootEntry(String name, bool is_directory)
            : base(name, is_directory, 0, 0)
        {
            FullPathName = name;
        }

        public override String ToString()
        {
            return Name;
        }
    }
}
