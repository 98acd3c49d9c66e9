/*
 * Device contract giving a root directory, info, a connection check, direct IFileAccess and an
 * optional post-transfer action.
 */
using System;
using valderen.fileaccess;

namespace dradevex.Directories
{
    public interface IApemapDevice
    {
        string getRootDir();
        ApemapInfo getInfo();
        bool hasPostTransfer();
        /// <summary>
        /// Callbacks report completion and progress.
        /// </summary>
        void startPostTransferAction(string[] relativFolderOrFiles, Action<Exception> finishedAction, Action<string, long, long> progressAction);
        bool isConnected();
        IFileAccess createDirectAccess(String dir);
    }
}
