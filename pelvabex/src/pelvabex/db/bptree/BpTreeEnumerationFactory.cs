/*
 * Factory that serves lookups from a B+ tree store, named after the file returned for its path.
 * The store is opened on the first getRecords call and reused afterwards, and FileRecordStore.open
 * shares one instance per path.
 */
namespace pelvabex.db.bptree {
    using shared.valderen.io;
    using pelvabex.db;
using pelvabex.io;

    public class BpTreeEnumerationFactory:FileRecordEnumerationFactory {
        public BpTreeEnumerationFactory(string file_path)
            : base(FileIo.getFileFromPath(file_path)) {
            filePath = file_path;
        }

        public override FileRecordEnumeration getRecords(string key) {
            if (this.bptree == null) {
                this.bptree = FileRecordStore.open(this.filePath);
            }

            return this.bptree.getRecords(key);
        }

        public FileRecordStore bptree;
        public string filePath;
    }
}
