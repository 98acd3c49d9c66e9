using System;
using valderen.fileaccess;
using dradevex.Directories;

namespace dradevex
{
    /// <summary>
    /// A phone reached as a portable media device (not as a drive): its folders are device paths
    /// with slashes, read and written through the device's file access.
    /// </summary>
    public class ApemapDeviceWpd : IApemapDevice
    {
        private readonly WpdFileAccess mAccess;
        private readonly ApemapInfo mInfo;
        private readonly string mRoot;

        /// <summary>
        /// Set when the given root is the device storage itself rather than the app folder, which
        /// then is its "navbr" subfolder.
        /// </summary>
        public bool RootOneLevelUp { get; set; }

        public ApemapDeviceWpd(WpdFileAccess access, ApemapInfo info, string root)
        {
            mAccess = access;
            mInfo = info;
            mRoot = root;
        }

        public string getRootDir()
        {
            if (RootOneLevelUp)
                return mRoot + "/" + ApemapDriveManagement.getApeMapDirectoryName();
            return mRoot;
        }

        public ApemapInfo getInfo()
        {
            return mInfo;
        }

        public bool hasPostTransfer()
        {
            return false;
        }

        public void startPostTransferAction(string[] relativFolderOrFiles, Action<Exception> finishedAction, Action<string, long, long> progressAction)
        {
            if (finishedAction != null)
                finishedAction.Invoke(null);
        }

        /// <summary>
        /// Connected while the device still lists the folder the app folder lies in.
        /// </summary>
        public bool isConnected()
        {
            try
            {
                mAccess.getFiles(mRoot);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IFileAccess createDirectAccess(string dir)
        {
            if (dir == null)
                return new WpdFileAccess(getRootDir());
            return new WpdFileAccess(getRootDir() + "/" + dir.Replace('\\', '/'));
        }

        public override string ToString()
        {
            string platform = mInfo.getPlatform();
            return getRootDir() + (platform != null ? " (" + platform + ")" : "");
        }
    }
}
