// Stands in for WpdFileAccess, the file access over Windows Portable Devices (the COM
// PortableDeviceApi that reaches phones and players connected over MTP). That API is not to be had
// here, so this stand-in sees no device: it has no roots, and every path it is asked for names a
// device that is not connected.
using System;
using System.Collections.Generic;
using System.IO;

namespace valderen.fileaccess
{
    public class WpdFileAccess : IFileAccess
    {
        private readonly String root;

        /// <summary>
        /// root limits the access to one folder of one device; null means all connected devices.
        /// </summary>
        public WpdFileAccess(String root)
        {
            this.root = root;
        }

        public void Dispose()
        {
        }

        public List<RootEntry> getRoots()
        {
            return new List<RootEntry>();
        }

        public String RemoveRoot(String str)
        {
            if (root != null && str.StartsWith(root)) str = str.Substring(root.Length);
            return str.TrimStart('/');
        }

        private static IOException notConnected(String path)
        {
            return new IOException("Kein tragbares Gerät verbunden: \"" + path + "\"");
        }

        public List<FileEntry> getFiles(String path)
        {
            throw notConnected(path);
        }

        public void upload(String localFile, String remoteFolder, long sizeOfexistingFile, Action<String, long, long> progress)
        {
            throw notConnected(remoteFolder);
        }

        public void download(String remoteFile, String localFolder, Action<String, long, long> progress)
        {
            throw notConnected(remoteFile);
        }

        public void delete(FileEntry fe, Action<String, long, long> progress)
        {
            throw notConnected(fe.FullPathName);
        }

        public FileEntry createDirectory(FileEntry root, String dirName)
        {
            throw notConnected(root.FullPathName);
        }

        public void renameEntry(FileEntry fe, String newName)
        {
            throw notConnected(fe.FullPathName);
        }
    }
}
