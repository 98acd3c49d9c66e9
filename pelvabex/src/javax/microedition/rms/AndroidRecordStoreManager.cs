using android.content;

namespace javax.microedition.rms {

  using android.app;
  using java.io;
  using System;
  using System.IO;
  using java.util;
  using Platform = valderen.platform.Platform;
  using RecordStoreMode = shared.valderen.microedition.lcdui.rms.RecordStoreMode;

    /// <summary>
    /// Keeps each record store in the activity's private files, named
    /// "&lt;package&gt;.&lt;store&gt;.rs". Stores opened in a keep mode go first to platform global
    /// storage.
    /// </summary>
    public class AndroidRecordStoreManager : java.lang.ObjectJava ,RecordStoreManager {
        /** Suffix for files containing record stores */
        public const string RECORD_STORE_SUFFIX = ".rs";
    public  Activity activity;

    /** Record stores that have been opened already */
    public  Hashtable openRecordStores;

    /** Listener for record stores */
    public  ExtendedRecordListener recordListener;
/** Initialize all members */
    internal void  initMembers() {
        // The open-store table is keyed by file name, not by store name.
        openRecordStores = new Hashtable();
        recordListener       = null;
    }


    public AndroidRecordStoreManager(Activity context) {
        initMembers ();

        activity = context;
    }

    /**
     * Return the name
     *
     * @return    the name of this record store manager
     */
    public virtual  string getName() {
        return "Android record store";
    }

    /**
     * Return the name of the suite that owns this record store
     *
     * @return   the suite name
     */
    public virtual  string getSuiteName() {
        return activity.getComponentName().getPackageName();
    }

    /**
     * Delete a named shared record store.
     *
     * @param  recordStoreName           the record store name
     * @exception  RecordStoreException   if the record store is open
     */
    public virtual  void  deleteRecordStore(string recordStoreName) {
        string           recordStoreFileName;
        RecordStoreImpl  recordStoreImpl;

        // Builds the same file name that openRecordStore uses, so that the lookup in the
        // open-store table matches.
        recordStoreFileName = getSuiteName() + "." + recordStoreName + RECORD_STORE_SUFFIX;

        // Obtain a reference to the RecordStoreImpl object
        recordStoreImpl = (RecordStoreImpl)openRecordStores.get(recordStoreFileName);

        // If the record store is open, we can't delete it
        if ((recordStoreImpl != null) &&
            recordStoreImpl.isOpen())
            throw new RecordStoreException();

        // Delete the record store if exists.
        try {
            // A missing file or a failed delete is swallowed, and the delete event still fires
            // afterwards.
            activity.deleteFile(recordStoreFileName);
        } catch (Exception e) {
        }
        ;

        // Notify the listeners
        fireRecordStoreListener(10,recordStoreName);
    }

    /// <summary>
    /// Both keep modes, plain and encrypted, are stored in global storage.
    /// </summary>
    bool keepDuringUninstall(RecordStoreMode mode) {
        return mode == RecordStoreMode.KEEP_DURING_UNINTSTALL ||
            mode == RecordStoreMode.KEEP_DURING_UNINTSTALL_ENCRYPTED;
    }

    private bool storeFileExists(string fileName) {
        string[] files = activity.fileList();
        if (files != null)
            foreach (string f in files)
                if (f == fileName) return true;
        return false;
    }

    /**
     * Open a named shared record store, optionally creating it if it does not
     * exist.
     *
     * @param  recordStoreName        the record store name
     * @param  createIfNecessary      create if it does not exist
     * @return                        a reference to the opened record store
     * @exception  RecordStoreNotFoundException  if it does not exist and may not be created
     */
    public virtual  RecordStore openRecordStore(string recordStoreName, bool createIfNecessary, RecordStoreMode mode) {
        string           recordStoreFileName;
        RecordStoreImpl  recordStoreImpl;
        RecordStore      recordStore;

        // The keep flag is passed on to the loader and stored on new stores, so that later saves
        // go to the same place.
        bool keepStore = keepDuringUninstall (mode);

        recordStoreFileName = getSuiteName() + 
            "." + recordStoreName + 
            RECORD_STORE_SUFFIX;

        try {

            // Load the record store from disk
            recordStoreImpl = loadFromDisk(recordStoreFileName,keepStore);
        }
        catch (Exception e) {

            // A store file that exists but cannot be read is reported, not replaced
            if (storeFileExists(recordStoreFileName))
                throw new RecordStoreException(e.getMessage ());

            // If the record store does not exist, see if it should be created
            if (createIfNecessary) {
                // Create a new record store
                recordStoreImpl = new RecordStoreImpl(this,recordStoreName);

                recordStoreImpl.KeepDuringUninstall = keepStore;

                // Write the record store to disk
                saveToDisk(getSuiteName () + 
                        "." + recordStoreName + 
                        RECORD_STORE_SUFFIX, recordStoreImpl);
            }
            else {
                throw new RecordStoreNotFoundException (recordStoreName);
            }
        }

        // Mark this object as open
        recordStoreImpl.setOpen(true);

        // If a recordListener is set, add it to the record store
        if (recordListener != null) recordStoreImpl.addRecordListener(recordListener);

        // Put this object in the list of "open" record stores
        openRecordStores.put(recordStoreFileName,recordStoreImpl);


        // Notify the listeners
        fireRecordStoreListener(8,recordStoreName);

        return recordStoreImpl;
    }


    /**
     * Return an array of record store names. Return <code>null</code> if there
     * are no record stores
     *
     * @return    the list
     */
    public virtual  string[] listRecordStores() {
        // Only files with the package prefix and the store suffix are treated as stores. Both are
        // cut off, so "pkg.a.rs" becomes "a".
        string[] files = activity.fileList();


        if (files != null) {
            // An empty list is returned as null, not as an empty array, following the MIDP
            // convention.
            if (files.Length == 0) {
                files = null;
            } else {
                string prefix = getSuiteName() + ".";
                System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
                foreach (string f in files)
                    if (f.Length > prefix.Length + RECORD_STORE_SUFFIX.Length &&
                        f.StartsWith(prefix, StringComparison.Ordinal) && f.EndsWith(RECORD_STORE_SUFFIX, StringComparison.Ordinal))
                        names.Add(f.Substring(prefix.Length, f.Length - prefix.Length - RECORD_STORE_SUFFIX.Length));
                files = names.Count == 0 ? null : names.ToArray();
            }
        }
        return files;
    }

    /**
     * Save record store to disk
     */
    public virtual  void  saveChanges(RecordStoreImpl recordStoreImpl) {
        // Write the record store to disk
        saveToDisk(getSuiteName() + 
                "." + recordStoreImpl.getName () + 
                RECORD_STORE_SUFFIX,recordStoreImpl);
    }
    public virtual void  init() {
    }
    /// <summary>
    /// Calls deleteRecordStore with the names that listRecordStores returns, without the
    /// package prefix.
    /// </summary>
    public virtual  void  deleteStores() {
        string[] stores = listRecordStores();
        if (stores != null)
            foreach (string s in stores)
                deleteRecordStore(s);
    }
    /**
     * Load the record store from the disk
     *
     * @param  recordStoreFileName     the name of the record store
     * @return                         the record store
     */
    public virtual  RecordStoreImpl loadFromDisk(string recordStoreFileName,bool keepDuringUninstall) {
        RecordStoreImpl  recordStoreImpl = null;
        DataInputStream  dataInputStream = null;

        try {
            // Global storage is tried first. If it holds no buffer, the store falls back to the
            // file.
            if (keepDuringUninstall) {
                byte[] buffer = Platform.getGlobalValueBuffer(Path.GetFileName (recordStoreFileName));
                if (buffer != null) {
                    dataInputStream = new DataInputStream(new ByteArrayInputStream(buffer));
                }
            }

            if (dataInputStream == null) {
                // Throws if the file does not exist, which openRecordStore relies on to detect a
                // missing store.
                dataInputStream = new DataInputStream(activity.openFileInput (recordStoreFileName));
            }

                // Constructor that handles version 1 format
            recordStoreImpl = new RecordStoreImpl(this,dataInputStream,keepDuringUninstall);
        } finally {
            if (dataInputStream != null) {
                try {
                    dataInputStream.close();
                } catch (Exception e) {
                }
                ;
            }
        }

        return recordStoreImpl;
    }


    /**
     * Save the record store to a file
     *
     * @param  recordStoreFileName          the filename of the record store to
     *      save
     * @param  recordStore                  the record store to save
     * @exception  RecordStoreException     if the record store could not be written
     */
    public virtual  void saveToDisk(string recordStoreFileName, RecordStoreImpl recordStore) {
        try {
            bool storeInGlobalVariables = recordStore.KeepDuringUninstall;
            // Serializes the whole store to memory and then tries global storage.
            if (storeInGlobalVariables) {

                ByteArrayOutputStream ms = new ByteArrayOutputStream ();
                DataOutputStream os2 = new DataOutputStream (ms);
                recordStore.write (os2);
                os2.flush ();
                byte[] buffer = ms.toByteArray ();
    
                // If the global write fails, storeInGlobalVariables is cleared, so the store is
                // written to the file instead.
                if (!Platform.setGlobalValueBuffer (Path.GetFileName (recordStoreFileName),buffer)) {
                    storeInGlobalVariables = false;
                }

            }
            if (!storeInGlobalVariables) {
                // The whole file is rewritten on every save. The value 0 is the private open mode
                // passed to openFileOutput.
                DataOutputStream os = new DataOutputStream(activity.openFileOutput(recordStoreFileName,0));
                recordStore.write(os);
                os.close();
            }
        }
        catch (Exception e) {
            // Any write error becomes a RecordStoreException that carries only the message.
            throw new RecordStoreException(e.getMessage ());
        }
    }

    /**
     * Gets the sizeAvailable attribute of the AndroidRecordStoreManager object
     *
     * @param   recordStoreImpl  the record store
     * @return               The sizeAvailable value
     */
    public virtual  int getSizeAvailable(RecordStoreImpl recordStoreImpl) {
        // Always reports 1 MiB free, no matter how large the store is.
        return 1024 * 1024;
    }

    /**
     * Sets the recordListener attribute of the AndroidRecordStoreManager object
     *
     * @param  recordListener  The new recordListener value
     */
    public virtual  void  setRecordListener(ExtendedRecordListener recordListener) {
        this.recordListener = recordListener;
    }

    /**
     * Fire a record store event
     *
     * @param  type             the type
     * @param  recordStoreName  the record store name
     */
    public virtual  void  fireRecordStoreListener(int type,string recordStoreName) {
        // Only fires if a listener has been set. Each event carries the current time in
        // milliseconds.
        if (recordListener != null) recordListener.recordStoreEvent(type,System.SystemJava.currentTimeMillis(),recordStoreName);
    }
    }
}
