/*
 * Shared base for history entries: it keeps the owning manager in parent, defaults to non-folder,
 * and leaves merging as a no-op for subclasses to override.
 */
namespace pelvabex.history {
    
    public abstract class HistoryEntryBase : java.lang.ObjectJava, IHistoryEntry {
        
        public IHistoryManager parent;
        
        public virtual void setParent(IHistoryManager parent) {
            this.parent = parent;
        }
        
        public abstract void replay();
        
        public abstract string getName();
        
        public virtual bool isFolder() {
            return false;
        }
        
        /// <summary>
        /// Leaf entries have nothing to combine, so merging does nothing unless a subclass such as
        /// FolderEntry overrides it.
        /// </summary>
        public virtual void merge(IHistoryEntry other) {
        }
        
        public abstract string serializeToString();
    }
}
