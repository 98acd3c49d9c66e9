/*
 * Disposable file access contract for listing roots and files, uploading, downloading, deleting,
 * creating directories and renaming.
 */
using System;
using System.Collections.Generic;

namespace valderen.fileaccess
{
    public interface IFileAccess : IDisposable
    {
        List<RootEntry> getRoots();

        String RemoveRoot(String str);
        List<FileEntry> getFiles(String path);
        /// <summary>
        /// Progress callbacks take a string and two long values.
        /// </summary>
        void upload(String localFile, String remoteFolder, long sizeOfexistingFile, Action<String, long, long> progress);
        void download(String remoteFile, String localFolder, Action<String, long, long> progress);
        void delete(FileEntry fe, Action<String, long, long> progress);
        /// <summary>
        /// Returns a FileEntry for the new directory under root.
        /// </summary>
        FileEntry createDirectory(FileEntry root, String dirName);
        void renameEntry(FileEntry fe, String newName);
    }
}
