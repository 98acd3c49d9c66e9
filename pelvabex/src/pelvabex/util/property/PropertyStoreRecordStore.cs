/*
 * Persists properties in a named MIDP record store, one record per property holding name,
 * separator and value. loadProperties fills the given table and tags each entry with its record id
 * and this storage. storeProperty uses those tags to overwrite that record, or else appends a new
 * one. Each call opens and closes the store itself.
 */
using javax.microedition.rms;
using shared.valderen.microedition.lcdui.rms;
using shared.valderen.util;

namespace pelvabex.util.property {
/// <summary>
/// Persistent store for properties using MIDP record stores.
/// </summary>
    public class PropertyStoreRecordStore : java.lang.ObjectJava, IPropertyStorage {
        public const char SEPARATOR = '@';

        public string mRecordStoreName;

        public bool mKeepDuringUninstall;

        public PropertyStoreRecordStore(string recordStoreName, bool keepDuringUninstall) {
            mRecordStoreName = recordStoreName;
            mKeepDuringUninstall = keepDuringUninstall;
        }

        public virtual void loadProperties(MyHashtable props) {
            // The create flag lets the first load on a missing store finish with no entries.
            RecordStore rstore = RecordStore.openRecordStore(mRecordStoreName, true,
                (mKeepDuringUninstall) ? RecordStoreMode.KEEP_DURING_UNINTSTALL : RecordStoreMode.DEFAULT);
            try {
                RecordEnumeration enumerator = rstore.enumerateRecords(null, null, true);
                while (enumerator.hasNextElement()) {
                    int id = enumerator.nextRecordId();
                    string[] values = StringHelper.split2(java.lang.StringJava.createString(rstore.getRecord(id)), SEPARATOR);
                    if (values.Length != 2) {
                        Log.logErrorNoUi("PropertyManagerMe - parser error, length:" + values.Length);
                        // Remove corrupted record.
                        rstore.deleteRecord(id);
                        // Loading stops here, so records after a bad one are not read in this
                        // call.
                        break;
                    }
                    // The record id is kept so that a later storeProperty overwrites this record.
                    PropertyEntry value = new PropertyEntry(values[1], id);
                    value.mStorage = this;
                    props.put(values[0], value);
                }
            }
            finally {
                rstore.closeRecordStore();
            }
        }

        public virtual void storeProperty(MyHashtable allProps, string name, PropertyEntry property) {
            RecordStore rstore = RecordStore.openRecordStore(mRecordStoreName, true,
                (mKeepDuringUninstall) ? RecordStoreMode.KEEP_DURING_UNINTSTALL : RecordStoreMode.DEFAULT);
            try {
                byte[] bytes = System.StringEx.getBytes(name + SEPARATOR + property.mString);
                // An id is reused only if it came from this storage; new entries and entries from
                // another storage get a fresh record.
                if (property.mIndex >= 0 && property.mStorage == this) {
                    rstore.setRecord(property.mIndex, bytes, 0, bytes.Length);
                }
                else {
                    property.mIndex = rstore.addRecord(bytes, 0, bytes.Length);
                    property.mStorage = this;
                }
            }
            finally {
                rstore.closeRecordStore();
            }
        }
    }
}
