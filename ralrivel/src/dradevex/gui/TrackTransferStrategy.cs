using System;
using System.Collections.Generic;
using System.IO;
using valderen.fileaccess;
using dradevex.gui.FileExplorer;

namespace dradevex.gui
{
    /// <summary>
    /// The file explorer set up to send a track to the phone: the track's folder on the left with
    /// the track selected, the phone's track folder on the right, newest entries first.
    /// </summary>
    public class TrackTransferStrategy : IFileExplorerFormUsageStrategy
    {
        private readonly string mTrackFile;

        /// <summary>
        /// trackFile may be null: the explorer then starts in the program's track folder.
        /// </summary>
        public TrackTransferStrategy(string trackFile)
        {
            mTrackFile = trackFile;
        }

        public Action LocalChanged { get; set; }

        public Action RemoteChanged { get; set; }

        public virtual string getLocalRoot()
        {
            if (mTrackFile != null)
                return Path.GetDirectoryName(Path.GetFullPath(mTrackFile));
            return ApemapDirectories.Pc.Working.TrackDir;
        }

        public string getLocalFileToSelect()
        {
            return mTrackFile == null ? null : Path.GetFullPath(mTrackFile);
        }

        /// <summary>
        /// The folder on the phone, below its app folder.
        /// </summary>
        public virtual string getRemoteRoot()
        {
            return ApemapDriveManagement.getApeMapTracksDirectoryName();
        }

        public IEnumerable<FileEntry> sortEntriesLocal(IEnumerable<FileEntry> entries)
        {
            return FileAccessHelpers.OrderBy_DateDescending(entries);
        }

        public IEnumerable<FileEntry> sortEntriesRemote(IEnumerable<FileEntry> entries)
        {
            return FileAccessHelpers.OrderBy_DateDescending(entries);
        }

        public void ConfigureLocalTree(FileExplorerTree tree)
        {
            tree.SortEntries = sortEntriesLocal;
        }

        public void ConfigureRemoteTree(FileExplorerTree tree)
        {
            tree.SortEntries = sortEntriesRemote;
        }
    }
}
