/*
 * Builds the folder paths used for GPS devices. Extension methods join a device's root directory
 * with the maps or tracks folder name from ApemapDriveManagement. A lazily created single
 * NavbrDeviceManager keeps one working folder per device under the PC devices directory, and both
 * device-marker methods go through getDirectory.
 */
using System.IO;

namespace dradevex.Directories {
    /// <summary>
    /// Provides convenient GPS path methods.
    /// </summary>
	public static class ApemapDeviceExtensions {
        public static string getMapDir(this IApemapDevice dev) {
            return Path.Combine(dev.getRootDir(), ApemapDriveManagement.getApeMapMapsDirectoryName());
        }

        public static string getTrackDir(this IApemapDevice dev) {
            return Path.Combine(dev.getRootDir(), ApemapDriveManagement.getApeMapTracksDirectoryName());
        }
    }

    /// <summary>
    /// Enables access to the current hard disk working directories.
    /// </summary>
    public class NavbrDeviceManager {
        #region Singleton

        static NavbrDeviceManager mInstance;

        NavbrDeviceManager() {
        }

        public static NavbrDeviceManager me() {
            //
            // Implements the double-lock test for
            // creating one single instance.
            //

            if (mInstance == null) {
                lock (typeof(NavbrDeviceManager)) {
                    // Checking again inside the lock stops two threads that both passed the outer
                    // check from each creating an instance.
                    if (mInstance == null) {
                        mInstance = new NavbrDeviceManager();
                    }
                }
            }
            return mInstance;
        }
        #endregion
        public string BaseFolder {
            get {
                return ApemapDirectories.Pc.Working.DevicesDir;
            }
        }

        public bool isKnownDevice(ApemapInfo navbrInfo) {
            // Going through getDirectory means even this check creates the device folder and
            // rewrites navbr.info.
            return File.Exists(Path.Combine(getDirectory(navbrInfo), "known.info"));
        }

        public void markDeviceAsKnown(ApemapInfo navbrInfo) {
            string knownFile = Path.Combine(getDirectory(navbrInfo), "known.info");
            // An existing marker is left untouched, so the first timestamp written is kept.
            if (!File.Exists(knownFile)) {
                using (var writer = new StreamWriter(knownFile)) {
                    writer.WriteLine("OK;" + System.DateTime.Now);
                }
            }
        }

        public string getDirectory(ApemapInfo navbrInfo) {
            // For device id "A7", this gives BaseFolder\A7\navbr.
            string dirName = Path.Combine(this.BaseFolder, navbrInfo.getDeviceId() + "\\navbr");
            // The maps and tracks subfolders are made only together with navbr; if navbr already
            // exists, missing subfolders are not recreated.
            if (!Directory.Exists(dirName)) {
                Directory.CreateDirectory(dirName);
                Directory.CreateDirectory(Path.Combine(dirName, "maps"));
                Directory.CreateDirectory(Path.Combine(dirName, "tracks"));
            }

            var infoFilePath = Path.Combine(dirName, "navbr.info");
            // The old file is removed first so it ends up holding this call's navbrInfo.
            if (File.Exists(infoFilePath))
                File.Delete(infoFilePath);
            navbrInfo.writeToFile(infoFilePath);

            return dirName;
        }
    }
}
