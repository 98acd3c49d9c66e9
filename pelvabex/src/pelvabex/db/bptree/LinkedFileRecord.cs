/*
 * Record with previous and next links, so FileRecordStore can chain one leaf file's records into a
 * list.
 */
namespace pelvabex.db.bptree {
    using pelvabex.db;

    public class LinkedFileRecord:FileRecordImpl {
        public LinkedFileRecord(string key, byte[] value)
            : base(key, value) {
        }

        public LinkedFileRecord nextRecord;
        public LinkedFileRecord previousRecord;
    }
}
