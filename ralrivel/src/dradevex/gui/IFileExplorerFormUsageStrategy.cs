/*
 * Strategy for a file explorer form: local and remote roots, the local file to select, sorting for
 * each side, tree setup, and change callbacks.
 */
using System;
using System.Collections.Generic;
using valderen.fileaccess;
using dradevex.gui.FileExplorer;

namespace dradevex.gui
{
    public interface IFileExplorerFormUsageStrategy
    {
        String getLocalRoot();
        String getLocalFileToSelect();
        IEnumerable<FileEntry> sortEntriesLocal(IEnumerable<FileEntry> entries);
        IEnumerable<FileEntry> sortEntriesRemote(IEnumerable<FileEntry> entries);
        /// <summary>
        /// Settable callbacks, one for each side.
        /// </summary>
        Action LocalChanged { get; set; }
        Action RemoteChanged { get; set; }

        String getRemoteRoot();
        void ConfigureLocalTree(FileExplorerTree tree);
        void ConfigureRemoteTree(FileExplorerTree tree);
    }
}
