using java.lang;
using pelvabex.util;

namespace pelvabex.history {
    /// <summary>
    /// Keeps history entries in folders.
    /// </summary>
    public interface IHistoryManager {
        void replay(IHistoryEntry entry);

        void add(IHistoryEntry entry);

        void remove(IHistoryEntry entry);

        /// <summary>
        /// The current folder is where add places new entries.
        /// </summary>
        void setCurrentFolder(FolderEntry folder);

        FolderEntry getCurrentFolder();

        FolderEntry getRootFolder();

        void removeAll();

        /**
         * gets all the entries (includes the Folder. expand the folder yourself)
         *
         * @return
         */
        IHistoryEntry[] getEntries();

        FolderEntry[] getFolders();
    }
}
