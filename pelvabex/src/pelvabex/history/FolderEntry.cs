/*
 * Folder node in the history tree that holds other entries as children, named by mName. Equality
 * and hashing use the name only, so two folder objects with the same name count as the same
 * folder. merge() folds another folder's children into this one, and serializeToString() writes
 * only the name and not the children. Replaying a folder does nothing.
 */
namespace pelvabex.history {
    using shared.valderen.util;
    
    public class FolderEntry : HistoryEntryBase {
        
        public string mName;
        
        /// <summary>
        /// Child entries of this folder. The list is created once in initMembers(), and
        /// getChildren() hands out this same instance rather than a copy.
        /// </summary>
        public VectorNS<IHistoryEntry> children;
        
        private void initMembers() {
            this.children = new VectorNS<IHistoryEntry>();
        }
        
        public FolderEntry(string name) {
            this.initMembers();
            this.mName = name;
        }
        
        public override string getName() {
            return this.mName;
        }
        
        public virtual void setName(string name) {
            this.mName = name;
        }
        
        public virtual VectorNS<IHistoryEntry> getChildren() {
            return this.children;
        }
        
        /// <summary>
        /// A folder carries no action of its own, so there is nothing to replay.
        /// </summary>
        public override void replay() {
        }
        
        /// <summary>
        /// Only the name is written, so "Work" becomes "FolderEntry;Work" and the children are not
        /// part of the string.
        /// </summary>
        public override string serializeToString() {
            return ("FolderEntry;" + this.mName);
        }
        
        /// <summary>
        /// Non-folder and null arguments are ignored.
        /// </summary>
        public override void merge(IHistoryEntry other) {
            if (((other != null) 
                        && (typeof(FolderEntry).IsInstanceOfType(other) || (other is FolderEntry)))) {
                FolderEntry folderOther = ((FolderEntry)(other));
                // Skips the copy when both folders share the same child list, for example when a
                // folder is merged with itself, so the list is not fed into addAll on itself.
                if ((this.children != folderOther.getChildren())) {
                    this.children.addAll(folderOther.getChildren());
                }
            }
        }
        
        /// <summary>
        /// Only names are compared, and a null name on either side makes the result false, even for
        /// the same object.
        /// </summary>
        public override bool Equals(object other) {
            if ((other is FolderEntry )) {
                string mNameOther = ((FolderEntry)(other)).mName;
                string mNameThis = this.mName;
                if (((mNameOther != null) 
                            && (mNameThis != null))) {
                    return mNameOther.Equals(mNameThis);
                }
            }
            return false;
        }
        
        public override int hashCode() {
            return this.mName.GetHashCode();
        }

        public override int GetHashCode() {
            return hashCode();
        }

        public override bool isFolder() {
            return true;
        }
    }
}
