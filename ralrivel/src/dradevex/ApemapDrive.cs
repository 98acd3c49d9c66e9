/*
 * Finds Apemap locations on a local or mounted drive and wraps each one, working from a path that
 * contains navbr and appending that folder when it is missing. Map, track and install paths are
 * built from that path, and device info is loaded on first use and then cached. Equality and
 * hashing depend only on the path.
 */
using valderen.fileaccess;
using System;
using System.IO;
using dradevex.Directories;

namespace dradevex
{
    public class ApemapDrive : IApemapDevice
    {
        private string mDir;
        private ApemapInfo mInfo;
        private string mDescription;

        public ApemapDrive(string dir)
        {
            // Init runs first, so getRootDir and getInfo below already see the normalised path; if
            // loading the info throws, a fixed suffix is used instead.
            Init(dir);
            string suffix = "";
            try
            {
                ApemapInfo info = getInfo();
                if (info != null && info.getPlatform() != null)
                {
                    suffix = " (" + info.getPlatform() + ")";
                }
            }
            catch (Exception) { suffix = " (Keine Info)"; }

            mDescription = getRootDir() + suffix;
        }

        public ApemapDrive(string dir, string description)
        {
            Init(dir);
            mDescription = description;
        }

        private void Init(string dir)
        {
            // This is a case-sensitive substring test anywhere in the path: "E:\" becomes
            // "E:\navbr", while a path ending in navBrowser\files gets navbr appended because the
            // capital B does not match.
            if (!dir.Contains("navbr"))
                dir = Path.Combine(dir, "navbr");
            mDir = dir;
        }

        public string getRootDir()
        {
            return mDir;
        }
        public bool isConnected()
        {
            return Directory.Exists(mDir);
        }

        public bool hasPostTransfer()
        {
            return false;
        }

        public string getMapDir()
        {
            return mDir + "\\" + ApemapDriveManagement.getApeMapMapsDirectoryName();
        }
        public string getTrackDir()
        {
            return mDir + "\\" + ApemapDriveManagement.getApeMapTracksDirectoryName();
        }
        public string getInstallDir()
        {
            return mDir + "\\" + ApemapDriveManagement.getApeMapInstallDirectoryName();
        }
        public ApemapInfo getInfo()
        {
            // A null result is not cached, so the directory is read again on the next call.
            if (mInfo == null)
                mInfo = ApemapInfo.createFromDirectory(mDir);

            return mInfo;
        }

        public virtual void startPostTransferAction(string[] relativFolder, Action<Exception> finishedAction, Action<string, long, long> progressAction)
        {
            // Completion is reported at once with a null exception, in line with hasPostTransfer
            // returning false.
            if (finishedAction != null)
                finishedAction.Invoke(null);
        }

        public override bool Equals(object obj)
        {
            ApemapDrive drive = obj as ApemapDrive;
            if (drive == null)
                return false;

            // Paths are compared ordinally, so paths that differ only in case count as different
            // drives.
            return this.mDir == drive.mDir;
        }
        public override int GetHashCode()
        {
            return mDir.GetHashCode();
        }

        public override string ToString()
        {
            return mDescription;
        }


        public IFileAccess createDirectAccess(string dir)
        {
            if (dir == null)
                return new DiskFileAccess(getRootDir());
            else
                return new DiskFileAccess(Path.Combine(getRootDir(), dir));
        }
    }
}
