using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

using valderen.ftp;

namespace valderen.fileaccess
{
    /// <summary>
    /// IFileAccess over one FTP connection. The remote current directory is cached in remoteFolder,
    /// so every operation first changes to its folder through ensureFolder.
    /// </summary>
    public class FtpFileAccess : IFileAccess, IDisposable
    {
        FtpClient client;

        private string remoteFolder;
        private string root;

        /// <summary>
        /// Folders created by ensureFolderExists during this session, keyed by their slash path.
        /// Folders that already existed are not recorded, so the code asks to create them again.
        /// </summary>
        private Dictionary<String, bool> folderExists = new Dictionary<String, bool>();

        /// <summary>
        /// Creates a new FTP File Access object for the specified url and root (path). The url must start with "ftp://" and
        /// the path and username must be included. If no root is specifed than "/" is used. Otherwise it must be an
        /// absolute path.
        /// </summary>
        /// <param name="url">the url of the ftp server and the path to access</param>
        /// <param name="root">the root path to limit access for</param>
        public FtpFileAccess(String url, String root)
        {
            // A root without a leading slash is made absolute, e.g. "data" becomes "/data".
            if (!root.startsWith("/")) root = "/" + root;
            this.root = root;
            if (!url.StartsWith("ftp://"))
                throw new Exception("FtpFileAcccess: Invalid Url \"" + url + "\"!");

            client = new FtpClient(url.Substring(6), "anonymous", "", 10, 1521);
            client.HasTempTarSupport();
        }

        /// <summary>
        /// Creates a new FTP File Access object for the specified url. The url must start with "ftp://" and
        /// the path and username must be included. If no root is specifed than "/" is used.
        /// </summary>
        /// <param name="url">the url of the ftp server and the path to access</param>
        public FtpFileAccess(String url)
            : this(url, "/")
        {
        }

        /// <summary>
        /// This function closes the FTP connection to the server.
        /// </summary>
        public void Dispose()
        {
            client.Close();
        }

        public List<RootEntry> getRoots()
        {
            return new List<RootEntry>(new RootEntry[] { new RootEntry(root, true) });
        }


        /// <summary>
        /// Removes only the first character, assuming the string starts with a single "/".
        /// </summary>
        public String RemoveRoot(String str)
        {
            return str.substring(1);
        }

        /// <summary>
        /// Returns a list of all files in the specified folder path.
        /// </summary>
        /// <param name="path">the path to the folder to list all files for</param>
        /// <returns>a list of all files in the specified folder</returns>
        public List<FileEntry> getFiles(String path)
        {
            // Lists the current directory after changing into path, so the listing depends on the
            // cached remoteFolder being correct.
            ensureFolder(path);
            return client.GetFileList();
        }

        /// <summary>
        /// Uploads (copies) a file to the FTP server.
        /// </summary>
        /// <param name="localFile">the file to be copied to the FTP server</param>
        /// <param name="remoteFolder">the folder on the FTP server where the file should be inserted</param>
        /// <param name="fileSizeOfExistingFile">the size of an already existing remote file. If this parameter specifies a positive value, an append operation instead of an insert operation is executed.</param>
        /// <param name="progress">an optional delegate that receives progress information</param>
        public void upload(string localFile, string remoteFolder, long fileSizeOfExistingFile, Action<string, long, long> progress)
        {
            // The upload goes into the current directory, so the folder must exist and be current
            // before client.Upload is called.
            remoteFolder = remoteFolder.Replace("\\", "/");
            ensureFolderExists(remoteFolder);
            client.Upload(localFile, fileSizeOfExistingFile, progress);
        }

        /// <summary>
        /// Downloads a file from the FTP server to the harddrive.
        /// </summary>
        /// <param name="remoteFile">the full path of the file to download</param>
        /// <param name="localFilename">the local filename to which the file is downloaded</param>
        /// <param name="progress">an optional delegate that receives progress information</param>
        public void download(string remoteFile, string localFilename,
            Action<String, long, long> progress)
        {
            // Path.GetDirectoryName returns backslashes on Windows; ensureFolder converts them
            // back to slashes.
            var folder = Path.GetDirectoryName(remoteFile);
            var filename = Path.GetFileName(remoteFile);
            ensureFolder(folder);
            client.Download(filename, localFilename, 0L, progress);
        }

        /// <summary>
        /// Creates the missing folders recursively from the top down, e.g. "/a/b" first handles
        /// "/a". Each MakeDir uses a relative name, so it relies on the parent having been made
        /// current by the recursion.
        /// </summary>
        private void ensureFolderExists(String folder)
        {
            folder = folder.Replace("\\", "/");

            if (folder.Trim() == "/" || folder.Trim() == "")
            {
                ensureFolder("/");
                return;
            }
            if (folderExists.ContainsKey(folder))
            {
                ensureFolder(folder);
                return;
            }

            ensureFolderExists(Path.GetDirectoryName(folder).Replace('\\', '/'));
            client.MakeDir(Path.GetFileName(folder).Replace('\\', '/'));
            folderExists[folder] = true;
            ensureFolder(folder);
        }

        private void ensureFolder(String folder)
        {
            folder = folder.replace('\\', '/');
            // Sends CWD only when the folder differs from the cached one.
            if (remoteFolder != folder)
            {
                client.ChangeDir(folder);
                remoteFolder = folder;
            }
        }

        /// <summary>
        /// Deletes the specified file. If the supplied file entry is a directory, the directory and all its
        /// contents is removed.
        /// </summary>
        /// <param name="fe">the file entry of the file or directory to delete</param>
        /// <param name="progress">the optional progress delegate</param>
        public void delete(FileEntry fe, Action<string, long, long> progress)
        {
            // Directories are emptied depth first, and each child is deleted through its own
            // FullPathName before RemoveDir is called on the parent.
            var fpn = fe.FullPathName.Replace('\\', '/');
            if (fe.IsDirectory)
            {
                var files = getFiles(fpn);
                files.ForEach((f) => { delete(f, progress); });
                client.RemoveDir(fpn);
            }
            else
            {
                client.DeleteFile(fpn);
            }
        }

        public FileEntry createDirectory(FileEntry root, string dirName)
        {
            ensureFolder(root.FullPathName);
            client.MakeDir(dirName);
            // Timestamp and size are zero because the server is not asked for them. The returned
            // path is built with Path.Combine, so it may contain backslashes.
            return new FileEntry(dirName, true, 0, 0)
            {
                FullPathName = Path.Combine(root.FullPathName, dirName)
            };
        }

        public void renameEntry(FileEntry fe, string newName)
        {
            throw new Exception("Umbenennen wir nicht unterstützt!");
        }

    }

}
