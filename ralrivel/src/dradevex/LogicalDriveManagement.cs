using System;
using System.Collections.Generic;
using System.IO;

namespace dradevex
{
    /// <summary>
    /// The computer's drives by letter. Where the system has no drive letters, the mounted drives
    /// get the letters from C on in the order the system lists them, and drive2root gives each
    /// one's mount folder.
    /// </summary>
    public class LogicalDriveManagement
    {
        /// <summary>
        /// Kinds of drive, numbered as the system's drive types. Portable devices (players and
        /// phones mounted through a media protocol) report no known kind.
        /// </summary>
        public enum DriveType
        {
            DRIVE_PORTABLE = System.IO.DriveType.Unknown,
            DRIVE_REMOVABLE = System.IO.DriveType.Removable,
            DRIVE_FIXED = System.IO.DriveType.Fixed,
            DRIVE_REMOTE = System.IO.DriveType.Network,
            DRIVE_CDROM = System.IO.DriveType.CDRom,
            DRIVE_RAMDISK = System.IO.DriveType.Ram
        }

        private static bool hasDriveLetters()
        {
            return Path.DirectorySeparatorChar == '\\';
        }

        private static char letterOf(DriveInfo[] drives, int index)
        {
            if (hasDriveLetters())
                return Char.ToUpperInvariant(drives[index].Name[0]);
            return (char)('C' + index);
        }

        /// <summary>
        /// The letters of the drives of the given kinds; with onlyReady, drives without a medium
        /// (an empty card reader) are left out.
        /// </summary>
        public static string getDriveLetters(DriveType[] types, bool onlyReady)
        {
            List<DriveType> wanted = new List<DriveType>(types);
            DriveInfo[] drives = DriveInfo.GetDrives();
            string letters = "";
            for (int i = 0; i < drives.Length; i++)
            {
                if (!wanted.Contains((DriveType)drives[i].DriveType))
                    continue;
                if (onlyReady && !drives[i].IsReady)
                    continue;
                letters += letterOf(drives, i);
            }
            return letters;
        }

        /// <summary>
        /// The root folder of a drive letter, ending in a separator, e.g. "E:\".
        /// </summary>
        public static string drive2root(char drive_letter)
        {
            if (hasDriveLetters())
                return Char.ToUpperInvariant(drive_letter) + ":\\";

            DriveInfo[] drives = DriveInfo.GetDrives();
            int index = Char.ToUpperInvariant(drive_letter) - 'C';
            if (index < 0 || index >= drives.Length)
                throw new IOException("Kein Laufwerk " + drive_letter);
            string root = drives[index].Name;
            return root.EndsWith("/") ? root : root + "/";
        }
    }
}
