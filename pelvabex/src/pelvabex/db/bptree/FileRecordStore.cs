/*
 * B+ tree lookup over a directory or package of .bin files. The constructor picks a file mode from
 * the path and loads properties from X.bin; when the Mode property is 1 or 3, it also obtains a
 * decryptor for record values. getRecords walks index nodes from pointer 0 through getLeafPointer,
 * loads the matching leaf file with readAllRecords into a doubly linked list, and wraps that list
 * in FileRecordEnumerationImpl. The enumeration reaches neighbouring leaf files through
 * prevFilePointer and nextFilePointer, which live on the store, like numRecords and
 * currentRecordSet, and are overwritten by every leaf read, so all enumerations on one store share
 * that state.
 */
namespace pelvabex.db.bptree {
    using System;
    using java.lang;
    using java.util;
    using javax.microedition.io;
    using javax.microedition.io.@file;
    using shared.valderen.crypt;
    using shared.valderen.io;
    using shared.valderen.lang;
    using shared.valderen.util;
    using pelvabex.apps.common;
    using pelvabex.license;
using pelvabex.io;
    using IOException = java.io.IOException;

    public class FileRecordStore:ObjectJava {
        /// <summary>
        /// Cache of open stores keyed by the exact path string passed to open; initStatic empties
        /// it.
        /// </summary>
        public static Hashtable stores = new Hashtable();

        /// <summary>
        /// Record count from the header of the leaf file read last; it bounds the loop in
        /// readAllRecords.
        /// </summary>
        public int numRecords;

        public string storeRoot;

        /// <summary>
        /// 2 for a path ending in .pk or .PK, 1 for a directory whose listing shows a .bk file
        /// before any .bin, otherwise 0. It is OR-ed with 8 on every FileDB.getFile call and
        /// decides whether openFile drops the leading slash.
        /// </summary>
        public int mFileMode;

        /// <summary>
        /// Pointer to the preceding leaf file, read from the current leaf's header; -1 stops
        /// backward paging in previousRecordImpl.
        /// </summary>
        public int prevFilePointer;

        /// <summary>
        /// Pointer to the following leaf file, read after the last record of the current leaf; -1
        /// stops forward paging in nextRecordImpl.
        /// </summary>
        public int nextFilePointer;

        /// <summary>
        /// Head of the list built by the latest readAllRecords; unlinkRecordObjects detaches its
        /// links before the next read.
        /// </summary>
        public LinkedFileRecord currentRecordSet;

        /// <summary>
        /// Key/value pairs loaded from X.bin; the constructor reads "Mode" and "ContentId" from it.
        /// </summary>
        public MyHashtable mProperties;

        /// <summary>
        /// Called first in the constructor so the property table exists before readProperties loads
        /// into it.
        /// </summary>
        private void initMembers() {
            numRecords = 0;
            mProperties = new MyHashtable();
            mSeal = null;
            dNextRecord = 0;
        }

        /// <summary>
        /// Returns the cached store for this path, or builds and caches one. The lock on the type
        /// keeps two threads from building two stores for one path. If the constructor throws, the
        /// exception propagates and nothing is cached.
        /// </summary>
        public static FileRecordStore open(string pathToProperties) {
            lock (typeof(FileRecordStore)) {
                FileRecordStore store = (FileRecordStore)stores.get(pathToProperties);
                if (store == null) {
                    store = new FileRecordStore(pathToProperties);
                    stores.put(pathToProperties, store);
                }
                return store;
            }
        }

        /// <summary>
        /// After this, the next open for any path builds a new store.
        /// </summary>
        public static void initStatic() {
            if (stores != null) stores.clear();
        }

        public virtual string getProperty(string name) {
            return (string)mProperties.get(name);
        }

        /// <summary>
        /// Order matters: the file mode must be set before readProperties, because X.bin is opened
        /// with it, and the properties must be loaded before the Mode check picks a decryptor.
        /// </summary>
        internal FileRecordStore(string pathToProperties) {
            this.initMembers();

            // Open the properties file, and
            //	retrieve the recordSet file names from it
            var fc = (FileConnection)Connector.open(pathToProperties, Connector.READ);
            if (!fc.exists()) throw new Exception("FileRecordStore on " + pathToProperties + " does not exist");
            this.storeRoot = pathToProperties;

            // A .pk path is taken as a package by its name alone, checked before isDirectory, so
            // it never needs to be a directory.
            if (pathToProperties.EndsWith(".pk") || pathToProperties.EndsWith(".PK")) {
                mFileMode = 2;
            } else if (fc.isDirectory()) {
                // The first .bk or .bin name in the listing decides the mode; a listing with
                // neither leaves mode 0.
                var fileenum = fc.list();
                this.mFileMode = 0;
                while (fileenum.hasMoreElements()) {
                    string file = (string)fileenum.nextElement();
                    if (file.EndsWith(".bk") || file.EndsWith(".BK")) {
                        this.mFileMode = 1;
                        break;
                    } else if (file.EndsWith(".bin") || file.EndsWith(".BIN")) {
                        this.mFileMode = 0;
                        break;
                    }
                }
            } else {
                // A path that is neither .pk nor a directory gets the same message as a missing
                // path.
                throw new Exception("FileRecordStore on " + pathToProperties + " does not exist");
            }

            this.readProperties();
            int storeMode = this.mProperties.getInt("Mode");
            // Mode 3 gets a decryptor bound to the hex-decoded ContentId and mode 1 one requested
            // with no id. Any other value leaves mSeal null, and record values are used as stored.
            // Failing to obtain a decryptor aborts construction, so open caches nothing.
            if (storeMode == 3) {
                String contentId = this.getProperty("ContentId");
                this.mSeal = LicenseManager.me().getSealLight(StringHelper.hex2bytes(contentId));
                if (this.mSeal == null) throw new Exception(StringTable.mError_0134);
            } else if (storeMode == 1) {
                this.mSeal = LicenseManager.me().getSealLight(null);
                if (this.mSeal == null) throw new Exception(StringTable.mError_0134);
            }
        }

        /// <summary>
        /// Maps a few German letters before lookup: Ä and ä both become 'A', Ü becomes 'U', ü
        /// becomes 'u' and ß becomes 's', while Ö and ö are appended as they are. Every other
        /// character is copied, so "Müller" becomes "Muller".
        /// </summary>
        public static string replaceSpecialCharacter(string str) {
            StringBuffer buffer = new StringBuffer();
            int len = str.Length;
            for (int i = 0; i < len; i++) {
                char c = str.charAt(i);
                switch (c) {
                case 'Ä':
                    buffer.append('A');
                    break;

                case 'ä':
                    buffer.append('A');
                    break;

                case 'Ü':
                    buffer.append('U');
                    break;

                case 'ü':
                    buffer.append('u');
                    break;

                case 'Ö':
                    buffer.append('Ö');
                    break;

                case 'ö':
                    buffer.append('ö');
                    break;

                case 'ß':
                    buffer.append('s');
                    break;

                default:
                    buffer.append(c);
                    break;
                }
            }
            return buffer.ToString();
        }

        /// <summary>
        /// Normalises and trims the key, descends from root pointer 0 to a leaf, loads that leaf's
        /// records and lets the enumeration seek the first match. If no leaf is found, it returns
        /// the empty enumeration, which was built with the untrimmed normalised key.
        /// </summary>
        public virtual FileRecordEnumeration getRecords(string key) {

            key = replaceSpecialCharacter(key);
            FileRecordEnumeration retVal = getEmptyEnumeration(key);
            if (key == null) {
                throw new NullPointerException();
            }
            key = key.trim();
            int leafPointer = this.getLeafPointer(key, 0);
            if (leafPointer != -1) {
                retVal = new FileRecordEnumerationImpl(
                    this.readAllRecords(leafPointer), key, this);
            }

            return retVal;
        }

        public virtual void storeRecord(string key, byte[] value) {
        }

        public virtual int getSize() {
            return -1;
        }

        public virtual void close() {
        }

        /// <summary>
        /// An enumeration over no records: its constructor sees a null first record and reports no
        /// next and no previous element.
        /// </summary>
        public virtual FileRecordEnumeration getEmptyEnumeration(string key) {
            return new FileRecordEnumerationImpl(null, key, this);
        }

        /// <summary>
        /// Leaf files begin with two ints: the previous-leaf pointer, then the record count. On an
        /// IOException the trace is printed and the fields keep their earlier values, possibly from
        /// another leaf.
        /// </summary>
        public virtual void readFileHeaders(FileInputStream din) {
            try {
                this.prevFilePointer = din.readInt();
                this.numRecords = din.readInt();

            } catch (IOException e) {
                e.printStackTrace();

            }
        }

        /// <summary>
        /// Leaf layout read here: header ints, then numRecords records, then one int holding the
        /// next-leaf pointer. The returned head also becomes currentRecordSet, and from then on the
        /// store's header fields describe this leaf.
        /// </summary>
        public virtual LinkedFileRecord readAllRecords(int pointer) {
            // Detaches the previous list first, so records from the last leaf no longer point into
            // one another.
            this.unlinkRecordObjects();
            var din = this.openFile(pointer);
            int idx = 0;

            //	Read the file headers
            this.readFileHeaders(din);

            LinkedFileRecord tmp = null;
            LinkedFileRecord head = null;
            LinkedFileRecord last = null;
            try {
                //	Read each record from the file
                //		and link to the record set
                head = this.readRecord(din);
                // The first record is read even when the header count is 0, so idx is already 1
                // when the loop starts.
                idx++;
                this.currentRecordSet = head;
                last = head;
                // Stops at the header count or when readRecord returns null, linking each record
                // both ways; a leaf with count 3 reads three records and then the trailing
                // pointer.
                while (idx < this.numRecords && (tmp = this.readRecord(din)) != null) {
                    idx++;
                    last.nextRecord = tmp;
                    tmp.previousRecord = last;
                    last = tmp;
                }
                // The next-leaf pointer follows the records, so it is read only once all of them
                // were consumed.
                if (idx >= this.numRecords) {
                    this.nextFilePointer = din.readInt();
                }
            } catch (Exception e) {
                // Any failure, including one in readRecord, is logged with the record index and
                // rethrown as a RuntimeException; the finally block still closes the stream.
                Log.logErrorNoUi("FREI.readAllRecords() rec[" + idx + "]", e);
                throw new RuntimeException("error during read from din");
            } finally {
                if (din != null) {
                    try {
                        din.close();
                    } catch (IOException e) {
                        Log.logErrorNoUi("FREI.readAllRecords() rec[" + idx + "]", e);
                    }
                }
            }
            return head;
        }

        /// <summary>
        /// Walks the old list from its head, clearing each forward link and the backward link of
        /// the record after it. Record objects still held elsewhere, such as by an enumeration,
        /// then have no neighbours.
        /// </summary>
        public virtual void unlinkRecordObjects() {
            if (this.currentRecordSet != null) {
                LinkedFileRecord tmp = this.currentRecordSet;
                for (LinkedFileRecord rec = tmp.nextRecord; rec != null; rec = rec.nextRecord) {
                    tmp.nextRecord = null;
                    rec.previousRecord = null;
                    tmp = rec;
                }
            }
        }

        /// <summary>
        /// Record layout: a UTF key, an int byte length, then that many bytes. With a decryptor, it
        /// is reset before each record and the bytes are decrypted in place, so decryption starts
        /// afresh for every value. A null stream gives null, and any error is logged and rethrown.
        /// </summary>
        public virtual LinkedFileRecord readRecord(FileInputStream din) {
            LinkedFileRecord record = null;
            try {
                if (din != null) {
                    string tmpKey = din.readUTF();
                    int len = din.readInt();
                    byte[] tmpValue = new byte[len];
                    din.read(tmpValue);
                    if (this.mSeal != null) {
                        this.mSeal.seal_reset();
                        this.mSeal.seal_decrypt(tmpValue, 0, tmpValue.Length);
                    }

                    record = new LinkedFileRecord(tmpKey, tmpValue);
                }
            } catch (Exception e) {
                Log.logErrorNoUi("FREI.readRecord()", e);
                throw new RuntimeException("error during read from din " + e);
            }
            return record;
        }

        /**
         * return pointer to file containing records w/ searchKey if leaf node was found
         * -1 if bloody nothing was found
         */

        public virtual int getLeafPointer(string searchKey, int pointer) {
            // Index node layout: one int that is skipped, an entry count, that many pairs of UTF
            // key and int pointer, then one trailing pointer. A file that cannot be opened gives
            // -1.
            var din = this.openFile(pointer);
            if (din == null) return -1;


            try {
                din.readInt();

                int entries = din.readInt();
                string tmpKey = null;
                int tmpValue = 0;
                int i = 0;
                for (; i < entries; i++) {
                    tmpKey = din.readUTF();
                    tmpValue = din.readInt();
                    // Takes the first entry whose key starts with or sorts after the search key.
                    // With entries ("B",p1) and ("M",p2) and trailing p3, a search for "K" stops
                    // at "M" and follows p2, while "Z" passes every entry and follows p3.
                    if (Utils.matches(tmpKey, searchKey) >= 0) break;
                }
                if (i == entries) tmpValue = din.readInt();
                din.close();

                // A pointer with third-level bits set names a leaf file and ends the descent;
                // otherwise the next index node is read recursively, one level per call.
                if (Protocol.isLeafNodePointer(tmpValue)) return tmpValue;

                return this.getLeafPointer(searchKey, tmpValue);

            } catch (Exception) {
                // Any read error ends the descent with -1, which getRecords treats as no match.
                Log.logErrorNoUi("FREI.readRecord()");
            }
            return -1;

        }

        /// <summary>
        /// Loads X.bin from the store root into mProperties. A missing or unreadable file is only
        /// logged and does not stop construction.
        /// </summary>
        public virtual void readProperties() {
            string fileName = null;
            FileInputStream din = null;
            try {
                fileName = StringHelper.combinePath(this.storeRoot, "X.bin");
                din = FileDB.getFile(fileName, null, this.mFileMode | 8);
                if (din == null) {
                    Log.logErrorNoUi("0Property file not found \"" + fileName + "\"!");
                    return;
                }

                this.mProperties.load(din);
            } catch (Exception) {
                Log.logErrorNoUi("1Property file not found \"" + fileName + "\"!");
                return;
            } finally {
                if (din != null) {
                    try {
                        din.close();
                    } catch (Exception) {
                    }
                }
            }
        }

        /// <summary>
        /// Maps a pointer to a file under storeRoot. In modes 0 and 1 the leading slash of the
        /// Protocol path is dropped, and in mode 2 it is kept. Pointer 0 gives "/0.bin", so a
        /// directory store reads storeRoot + "0.bin". Errors are logged and null is returned.
        /// </summary>
        public virtual FileInputStream openFile(int pointer) {
            FileInputStream din = null;
            try {
                string pstr = Protocol.getFilePath(pointer);
                din = FileDB.getFile(this.storeRoot + (this.mFileMode != 2 && pstr.StartsWith("/") ? pstr.Substring(1) : pstr), null, this.mFileMode | 8);
                return din;
            } catch (Exception e) {
                Log.logErrorNoUi("openFile()", e);
            }
            return din;
        }

        #region Nested type: FileRecordEnumerationImpl

        /// <summary>
        /// Cursor over a run of consecutive records whose keys start with the search key, moving
        /// forward and backward across leaf files through the owning store.
        /// </summary>
        public class FileRecordEnumerationImpl:ObjectJava, FileRecordEnumeration {

            /// <param name="firstRecord">the very first record</param>
            /// <param name="searchKey">the key describing the enumeration</param>
            public FileRecordEnumerationImpl(LinkedFileRecord firstRecord, string searchKey, FileRecordStore This_xx_FileRecordStore_0) {
                this.This_xx_FileRecordStore_0 = This_xx_FileRecordStore_0;
                this.key = searchKey;
                this.nextRecord = firstRecord;
                if (this.nextRecord == null) {
                    this.nextElement = false;
                    this.previousElement = false;
                    return;
                }
                // Skips records that sort before the key, stops at the first prefix match, or
                // clears nextRecord at the first record sorting after it. Only the loaded leaf is
                // scanned, and previousElement stays false at the start.
                while (this.nextRecord != null) {
                    int comparation = Utils.matches(this.nextRecord.getKey(),
                        searchKey);
                    if (comparation == 0) {
                        this.nextElement = true;
                        break;
                    } else if (comparation > 0) {
                        // i.e. key not in list
                        this.nextRecord = null;
                        break;
                    }
                    this.nextRecord = this.nextRecord.nextRecord;
                }
            }

            /// <summary>
            /// Shifts the window one step forward: the old current becomes previous, next becomes
            /// current, and a new next is fetched, possibly by loading the following leaf. Both
            /// neighbours are then checked against the key.
            /// </summary>
            public virtual FileRecord getNextRecord() {

                if (!this.nextElement) {
                    throw new NoSuchElementException();
                }
                this.previousRecord = this.currentRecord;
                this.currentRecord = this.nextRecord;
                this.nextRecord = this.nextRecordImpl();
                this.matchNextAndPreviousRecords();
                return this.currentRecord;
            }

            public virtual bool hasNextElement() {
                return (this.nextElement);
            }

            /// <summary>
            /// Mirror of getNextRecord: the old current becomes next, and a new previous is
            /// fetched, possibly from the preceding leaf.
            /// </summary>
            public virtual FileRecord getPreviousRecord() {

                if (!this.previousElement) {
                    throw new NoSuchElementException();
                }
                this.nextRecord = this.currentRecord;
                this.currentRecord = this.previousRecord;
                this.previousRecord = this.previousRecordImpl();
                this.matchNextAndPreviousRecords();
                return (this.currentRecord);
            }

            public virtual bool hasPreviousElement() {
                return (this.previousElement);
            }

            /// <summary>
            /// Drops either neighbour whose key no longer starts with the search key and sets the
            /// matching flag, so enumeration stops at the edges of the matching run.
            /// </summary>
            public virtual void matchNextAndPreviousRecords() {
                if (this.nextRecord == null || Utils.matches(this.nextRecord.getKey(), this.key) != 0) {
                    this.nextRecord = null;
                    this.nextElement = false;
                } else {
                    this.nextElement = true;
                }
                if (this.previousRecord == null || Utils.matches(this.previousRecord.getKey(), this.key) != 0) {
                    this.previousRecord = null;
                    this.previousElement = false;
                } else {
                    this.previousElement = true;
                }
            }

            /// <summary>
            /// getPreviousRecord calls it only when previousElement was true, so previousRecord is
            /// set. At the start of a leaf it loads the preceding leaf, which also replaces the
            /// store's header fields, and walks to that leaf's last record.
            /// </summary>
            public virtual LinkedFileRecord previousRecordImpl() {
                var tmpPrevRecord = this.previousRecord.previousRecord;
                if (tmpPrevRecord == null && This_xx_FileRecordStore_0.prevFilePointer != -1) {
                    tmpPrevRecord = This_xx_FileRecordStore_0.readAllRecords(This_xx_FileRecordStore_0.prevFilePointer);
                    for (; tmpPrevRecord.nextRecord != null; tmpPrevRecord = tmpPrevRecord.nextRecord) ;
                }
                return tmpPrevRecord;
            }

            /// <summary>
            /// Returns the record after nextRecord. When the loaded list ends and nextFilePointer
            /// is not -1, it loads the following leaf, which replaces the store's list and
            /// pointers.
            /// </summary>
            public virtual LinkedFileRecord nextRecordImpl() {
                var tmpNextRecord = this.nextRecord.nextRecord;
                if (tmpNextRecord == null && This_xx_FileRecordStore_0.nextFilePointer != -1) {
                    tmpNextRecord = This_xx_FileRecordStore_0.readAllRecords(This_xx_FileRecordStore_0.nextFilePointer);
                }
                return tmpNextRecord;
            }

            public string key;

            /// <summary>
            /// True while nextRecord holds a record whose key starts with key.
            /// </summary>
            public bool nextElement;

            public bool previousElement;

            /// <summary>
            /// Together with currentRecord and previousRecord, a window of three records around the
            /// cursor; neighbours are null outside the matching run.
            /// </summary>
            public LinkedFileRecord nextRecord;

            public LinkedFileRecord currentRecord;

            public LinkedFileRecord previousRecord;

            private FileRecordStore This_xx_FileRecordStore_0;
        }
        #endregion

        public long dNextRecord;

        /// <summary>
        /// Decryptor for record values, set in the constructor for Mode 1 or 3; null means values
        /// are read as stored.
        /// </summary>
        public SealLight mSeal;
    }
}
