/*
 * A history item that can be replayed, named, serialized to a string, merged, and may be a folder.
 */
using java.lang;
using pelvabex.util;

namespace pelvabex.history {
    /**
     * listen to Serializable conform
     */
    public interface IHistoryEntry {
        void replay();

        string getName();

        string serializeToString();

        /// <summary>
        /// Links the entry to the IHistoryManager that holds it.
        /// </summary>
        void setParent(IHistoryManager parent);

        bool isFolder();

        void merge(IHistoryEntry other);
    }
}
