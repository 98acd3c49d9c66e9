/*
 * Collects Apemap devices into one array, in a fixed order. First come navbr folders on lettered
 * drives and Windows Portable Devices; then, if requested, removable or mobile destination drives;
 * then top-level WPD entries. Filesystem drives are detected by a navbr\navbr.info file under a
 * base path. WPD devices are detected by the same file, which is downloaded to a temp file to
 * build their info. Errors are logged and swallowed at several levels, so one bad drive or device
 * only drops its own entries and the search goes on.
 */
using valderen.fileaccess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dradevex.Directories;


namespace dradevex
{
    public class ApemapDriveManagement
    {
        /// <summary>
        /// The values are distinct bits and are tested with bitwise AND, so (SearchMode)3 runs both
        /// searches.
        /// </summary>
        public enum SearchMode
        {
            eNavbr = 0x1,
            eDestinationDrive = 0x2
        }

        public static IApemapDevice[] getApemapDirectories(SearchMode mode)
        {
            ArrayList destination_drives = new ArrayList();
            {
                if ((mode & SearchMode.eNavbr) != 0)
                {
                    // The navbr search runs first so that getDestinationDrives can skip drives it
                    // has already found. Its local-drive pass gets network drives only when the
                    // destination search is also requested.
                    getApemapDirectoriesNavbr(destination_drives, false, (mode & SearchMode.eDestinationDrive) != 0);
                }

                if ((mode & SearchMode.eDestinationDrive) != 0)
                {
                    getDestinationDrives(destination_drives);
                    // A WPD failure is logged, and the filesystem results gathered so far are
                    // still returned.
                    try
                    {
                        getDestinationDrivesWpd(destination_drives);
                    }
                    catch (Exception ex)
                    {
                        Log.logErrorNoUi("getDestinationDrivesWpd " + ex);
                    }
                }
            }

            // The untyped list is copied into a typed array. The cast throws if any entry is not
            // an IApemapDevice.
            IApemapDevice[] result = new IApemapDevice[destination_drives.Count];
            for (int i = 0; i < result.Length; i++)
                result[i] = (IApemapDevice)destination_drives[i];

            return result;
        }

        public static string getApeMapInstallDirectoryName()
        {
            return "Apemap";
        }

        public static string getApeMapDirectoryName()
        {
            return "navbr";
        }


        public static string getApeMapMapsDirectoryName()
        {
            return "maps";
        }
        public static string getApeMapTracksDirectoryName()
        {
            return "tracks";
        }

        private static bool isApeMapDriveLetter(char drive_letter)
        {
            return isApemapDrive(LogicalDriveManagement.drive2root(drive_letter));
        }

        private static bool isApemapDrive(string basepath)
        {
            // A base of "E:\" is checked as "E:\navbr\navbr.info". Only the info file matters, not
            // any maps or tracks folders.
            string navbrDir = Path.Combine(basepath, getApeMapDirectoryName());
            string info = Path.Combine(navbrDir, "navbr.info");
            if (File.Exists(info))
            {
                return true;
            }
            return false;
        }

        public static String getDriveLetters(bool includeNetworkDrives)
        {
            List<LogicalDriveManagement.DriveType> filter = new List<LogicalDriveManagement.DriveType>();
            // Fixed, removable and portable drives are always scanned; remote drives are added
            // only on request.
            filter.Add(LogicalDriveManagement.DriveType.DRIVE_FIXED);
            filter.Add(LogicalDriveManagement.DriveType.DRIVE_REMOVABLE);
            filter.Add(LogicalDriveManagement.DriveType.DRIVE_PORTABLE);

            if (includeNetworkDrives) filter.Add(LogicalDriveManagement.DriveType.DRIVE_REMOTE);

            return LogicalDriveManagement.getDriveLetters(filter.ToArray(), true);
        }

        private static string getApemapDriveLetters(bool includeNetworkDrives)
        {
            string sDrives = getDriveLetters(includeNetworkDrives);

            string result = "";

            // The result keeps the input order. For example, "CDE" becomes "E" when only E has
            // navbr\navbr.info.
            for (int i = 0; i < sDrives.Length; ++i)
            {
                if (isApeMapDriveLetter(sDrives[i]))
                    result += sDrives[i].ToString();
            }

            return result;
        }

        private static void getDestinationDrives(ArrayList apemap_dirs)
        {
            //Real drives
            ArrayList drives = HandyDrive.getDrives();
            if (drives != null)
            {
                foreach (HandyDrive drive in drives)
                {
                    // Only removable and Windows Mobile drives become destinations. Other drive
                    // types are ignored even if they are writable.
                    if (drive.getDriveType() == HandyDrive.DriveType.Removable || drive.getDriveType() == HandyDrive.DriveType.WindowsMobile)
                    {
                        bool isThere = false;
                        foreach (ApemapDrive apedir in apemap_dirs)
                        {
                            // Drives are matched on their first three characters. For example,
                            // "E:\navbr\maps" and "E:\" both give "E:\", so a drive already found
                            // by the navbr search is not added twice.
                            if (apedir.getMapDir().Substring(0, 3) == drive.getDrive().Substring(0, 3))
                            {
                                isThere = true;
                                break;
                            }
                        }

                        if (!isThere)
                            apemap_dirs.Add(new ApemapDrive(drive.getDrive(), drive.getDesc()));
                    }
                }
            }
        }

        private static void getDestinationDrivesWpd(ArrayList apemap_dirs)
        {
            WpdFileAccess wpd = new WpdFileAccess(null);
            foreach (var root in wpd.getRoots())
            {
                List<FileEntry> files = wpd.getFiles(root.Name);
                files.ForEach((file) =>
                {
                    // Entries whose names end in a colon are skipped. Every other top-level entry
                    // is added with empty info and RootOneLevelUp set, without checking for
                    // navbr.info.
                    if (file.Name.EndsWith(":")) // skip C: for portable apps (kind of fragin)
                        return;

                    apemap_dirs.Add(new ApemapDeviceWpd(wpd, ApemapInfo.createEmpty(), file.FullPathName) { RootOneLevelUp = true });
                });

            }
        }

        private static List<FileEntry> getRelevantFileCandidates(WpdFileAccess wpd, FileEntry cur)
        {
            List<FileEntry> candidates = new List<FileEntry>();
            {
                // The second Android-style path is tried only when the first returns nothing. The
                // apemap folder is always appended to the list.
                candidates.AddRange(wpd.getFiles(cur.FullPathName + "/Android/data/pelvabex.apps.navBrowser/files/navbr"));
                if (candidates.Count == 0)
                    candidates.AddRange(wpd.getFiles(cur.FullPathName + "/data/pelvabex.apps.navBrowser/files/navbr"));
                candidates.AddRange(wpd.getFiles(cur.FullPathName + "/apemap"));
            }

            return candidates;
        }

        public static void getApemapDirectoriesNavbrWpd(ArrayList destination)
        {
            WpdFileAccess wpd = new WpdFileAccess(null);
            foreach (var root in wpd.getRoots())
            {
                try
                {
                    List<FileEntry> navbrFiles = new List<FileEntry>();

                    List<FileEntry> files = wpd.getFiles(root.Name);
                    foreach (FileEntry cur in files)
                    {
                        List<FileEntry> candidates = getRelevantFileCandidates(wpd, cur);

                        // Only the first navbr.info in the candidates is used. Each top-level
                        // entry can therefore contribute at most two hits: one from the candidate
                        // paths and one from its own navbr folder.
                        FileEntry navbrInfo = candidates.Where((f) => f.FullPathName.EndsWith("navbr.info")).FirstOrDefault();
                        if (navbrInfo != null)
                            navbrFiles.Add(navbrInfo);  //we find this at yourdevice/Android/data/pelvabex.apps.navBrowser/files/

                        candidates = wpd.getFiles(cur.FullPathName + "/navbr");
                        navbrInfo = candidates.Where((f) => f.FullPathName.EndsWith("navbr.info")).FirstOrDefault();
                        if (navbrInfo != null)
                            navbrFiles.Add(navbrInfo);  //we find this at yourdevice/navbr/
                    }

                    // An empty result is only logged. The loop goes on to the next root without an
                    // exception.
                    if (navbrFiles.Count == 0)
                    {
                        Log.logErrorNoUi("Kein navbr.info! " + root);
                    }

                    navbrFiles.ForEach((navbr_file) =>
                    {
                        // The info file is parsed from a local temp copy. The device is rooted at
                        // the folder that holds navbr.info.
                        string tmp = FileAccessHelpers.downloadFileToTempfile(wpd, navbr_file.FullPathName);
                        ApemapInfo info = ApemapInfo.createFromFile(tmp);

                        destination.Add(new ApemapDeviceWpd(wpd, info, Path.GetDirectoryName(navbr_file.FullPathName)));
                        Console.WriteLine("navbr_file: " + navbr_file.FullPathName);
                    });

                }
                catch (Exception ex)
                {
                    // Each root has its own try block, so a failure ends only that root's scan.
                    // The remaining devices are still searched.
                    Log.logErrorNoUi("Root \"" + root + "\" " + ex);
                }
            }
        }

        private static void getApemapDirectoriesNavbr(ArrayList apemap_dirs, bool includeNetworklocations, bool includeLocalHostedDrives)
        {
            try
            {
                //apemap driveletter:
                string sApeMapDrives = getApemapDriveLetters(includeNetworklocations);
                if (sApeMapDrives.Length > 0)
                {
                    for (int i = 0; i < sApeMapDrives.Length; ++i)
                    {
                        // The drive root already holds navbr\navbr.info, so the root plus "navbr"
                        // is added as it is.
                        apemap_dirs.Add(new ApemapDrive(LogicalDriveManagement.drive2root(sApeMapDrives[i]) + getApeMapDirectoryName()));
                    }
                }

                //apemap directories
                string sLocalDrives = getDriveLetters(includeLocalHostedDrives);
                for (int i = 0; i < sLocalDrives.Length; ++i)
                {
                    string basepath = LogicalDriveManagement.drive2root(sLocalDrives[i]);
                    try
                    {

                        {
                            string androiddir = Path.Combine(basepath, @"Android\data\pelvabex.apps.navBrowser\files");
                            if (Directory.Exists(androiddir) && isApemapDrive(androiddir))
                            {
                                apemap_dirs.Add(new ApemapDrive(androiddir));
                            }
                        }

                        string[] sub_dirs = Directory.GetDirectories(basepath);
                        foreach (string sub_dir in sub_dirs)
                        {
                            if (isApemapDrive(sub_dir))
                            {
                                string navbrDir = Path.Combine(sub_dir, getApeMapDirectoryName());
                                apemap_dirs.Add(new ApemapDrive(navbrDir));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An unreadable drive is logged and skipped, and the loop goes on to the
                        // next letter.
                        Log.logErrorNoUi("LoopDrives: " + ex.ToString());
                    }
                }

                {
                    try
                    {
                        // WPD scanning has its own catch, so its errors leave the lettered-drive
                        // results intact.
                        getApemapDirectoriesNavbrWpd(apemap_dirs);
                    }
                    catch (Exception ex)
                    {
                        Log.logErrorNoUi("getApemapDirectoriesNavbrWpd " + ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi(ex.ToString());
            }
        }

    }
}
