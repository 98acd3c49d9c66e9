/*
 * Implements the file explorer usage strategy with no behaviour of its own: roots and the file to
 * select are null, tree configuration does nothing, and entries pass through. The change callbacks
 * are plain properties that start null and are never invoked here.
 */
using System;
using System.Collections.Generic;
using valderen.fileaccess;
using dradevex.gui.FileExplorer;

namespace dradevex.gui
{
    /// <summary>
    /// A strategy that does nothing
    /// </summary>
    public class NoStrategy : IFileExplorerFormUsageStrategy
    {
        #region IFileExplorerFormUsageStrategy Members
        
        public Action LocalChanged
        {
            get;
            set;
        }

        public Action RemoteChanged
        {
            get;
            set;
        }

        public string getLocalRoot()
        {
            return null;
        }

        public string getLocalFileToSelect()
        {
            return null;
        }

        public string getRemoteRoot()
        {
            return null;
        }

        public void ConfigureLocalTree(FileExplorerTree tree)
        {
            
        }

        public void ConfigureRemoteTree(FileExplorerTree tree)
        {
        }

        public IEnumerable<FileEntry> sortEntriesLocal(IEnumerable<FileEntry> entries)
        {
            // Returns the same sequence unenumerated, so the caller's order and any deferred
            // evaluation stay intact.
            return entries;
        }
        
        public IEnumerable<FileEntry> sortEntriesRemote(IEnumerable<FileEntry> entries)
        {
            return entries;
        }

        #endregion
    }
}
