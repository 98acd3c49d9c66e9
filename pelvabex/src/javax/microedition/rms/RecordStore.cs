using System;
using java.lang;

namespace javax.microedition.rms
{
  using java.util;
  using shared.valderen.microedition.lcdui.rms;
  using java.io;
  /** 
 *	Represents a record store in the parent RecordManager.
 */
    public class RecordStore : ObjectJava
    {
        /**  Appication-mode authorization; allows private RecordStore access only within the MIDlet suite */
        public const int AUTHMODE_PRIVATE = 0;

        /**  Appication-mode authorization; allows RecordStore access for all MIDlet suites */
        public const int AUTHMODE_ANY = 1;

        /**
         * Delete a named shared record store.
         *
         * @param  recordStoreName                The name of the RecordStore to
         *      delete.
         * @exception  RecordStoreNotFoundEx      if the record store named does not
         *      exist.
         * @exception  RecordStoreException       if a general record store
         *      exception occurs.
         * @exception  SecurityException          if MIDlet does not have
         *      permission to delete the record store.
         * @exception  java.lang.RuntimeException if recordStoreName is null.
         */
        public static void deleteRecordStore(string recordStoreName)
        {
            // The manager throws RecordStoreException if the store is open in this process.
            javax.microedition.midlet.MIDlet.mRms.deleteRecordStore(recordStoreName);
        }
        /**
         * Return an array of record store names. Return null if there
         * are no record stores
         *
         * @return       the list
         */
        public static String[] listRecordStores()
        {
            // Returns null rather than an empty array when there are no stores.
            return javax.microedition.midlet.MIDlet.mRms.listRecordStores();
        }

        /**
         * Open a named shared record store, optionally creating it if it does not
         * exist.
         *
         * @param  recordStoreName                 the record store name
         * @param  createIfNecessary               create if it does not exist
         * @return                                 a reference to the opened
         *      record store.
         * @exception  RecordStoreNotFoundException	if the record store does not exist
         */
        public static RecordStore openRecordStore(String recordStoreName, bool createIfNecessary, RecordStoreMode mode)
        {
            // With createIfNecessary false, a missing store raises RecordStoreNotFoundException; a
            // store file that exists but cannot be read raises RecordStoreException.
            return javax.microedition.midlet.MIDlet.mRms.openRecordStore(recordStoreName, createIfNecessary, mode);
        }
        /**
         * Close the record store.
         *
         * @exception  RecordStoreNotOpenException  if the record store is not
         *      open.
         * @exception  RecordStoreException         if a general record store
         *      exception occurs.
         */
        public virtual void closeRecordStore()
        {
        }
        /**
         * Return the name of the record store.
         *
         * @return                                  the name, or null is
         *      returned if the record store is not open.
         */
        public virtual String getName()
        {
            // The base class always returns null, the value for a store that is not open.
            return null;
        }
        /**
         * Return the version number of the last change to the record store.
         *
         * @return    the version number, or -1 is returned if the record store is
         *      not open.
         */
        public virtual int getVersion()
        {
            // The -1 returns below all signal a store that is not open.
            return -1;
        }
        /**
         * Return the number of records in use in the record store.
         *
         * @return                            the number of records, or -1 is
         *      returned if the record store is not open.
         */
        public virtual int getNumRecords()
        {
            return -1;
        }
        /**
         * Return the size (in bytes) that the RecordStore consumes
         * in the nonvolatile storage.
         *
         * @return                                    the record size, or -1 is
         *      returned if the record store is not open.
         */
        public virtual int getSize()
        {
            return -1;
        }
        /**
         * Return an estimate of the amount of available space for a given
         * record store.  This is an estimate and may be inaccurate.
         *
         * @return                                    the available space in the
         *      record store, or -1 is returned if the record store is not open.
         */
        public virtual int getSizeAvailable()
        {
            return -1;
        }

        /**
         * Return the time that the record store was last modified.
         *
         * @return                                    the time, or -1 is returned if
         *      the record store is not open.
         */
        public virtual long getLastModified()
        {
            return -1;
        }

        /**
         * Add a record listener.
         *
         * @param  listener                    the object that listens for record
         *      events.
         * @exception  java.lang.RuntimeException  if the listener is null.
         * @see    RecordListener
         */
        public virtual void addRecordListener(RecordListener listener)
        {
        }

        /**
         * Remove a record listener.
         *
         * @param  listener  the object that listens for record events.
         * @see    RecordListener
         */
        public virtual void removeRecordListener(RecordListener listener)
        {
        }

        /**
         * Return the recordId of the next record to be added to the record store.
         *
         * @return    the next record ID, or -1 is returned if the record store is
         *      not open.
         */
        public virtual int getNextRecordID()
        {
            return -1;
        }

        /**
         * Add a new record to the record store.
         *
         * @return                                   the recordId for the new
         *      record.
         * @exception  RecordStoreNotOpenException   if the record store is not
         *      open.
         * @exception  RecordStoreException          if a general record store
         *      exception occurs.
         * @exception  RecordStoreFullException      if the operation cannot be
         *      completed because the record store has no more room.
         * @exception  SecurityException             if MIDlet does not have
         *      permission to write to the record store.
         * @exception  java.lang.NullPointerException            if data is null.
         * @exception  java.lang.IllegalArgumentException        if offset<0,
         *      numBytes <= 0, or numBytes + offset > data.length
         * @since      MIDP 1.0
         * @design
         * The based parameter data would be usually byte array.
         */
        public virtual int addRecord(byte[] data, int offset, int numBytes)
        {
            // The base class adds nothing and returns -1, which is not a valid record ID.
            return -1;
        }

        /**
         * Delete the specified record from the record store.
         *
         * @param  recordId                         the ID of the record to
         *      delete.
         * @exception  InvalidRecordIDException     if recordId is invalid.
         * @exception  RecordStoreNotOpenException  if the record store is not
         *      open.
         * @exception  RecordStoreException         if a general record store
         *      exception occurs.
         * @exception  SecurityException            if MIDlet does not have
         *      permission to write to the record store.
         */
        public virtual void deleteRecord(int recordId)
        {
        }

        /**
         * Return the size (in bytes) of the indicated record.
         *
         * @return                                  the size (in bytes) of the
         *      record
         * @param  recordId                         the ID of the record.
         * @exception  InvalidRecordIDException     if recordId is invalid.
         * @exception  RecordStoreNotOpenException  if the record store is not
         *      open.
         * @exception  RecordStoreException         if a general record store
         *      exception occurs.
         * @exception  SecurityException            if MIDlet does not have
         *      permission to read from the record store.
         */
        public virtual int getRecordSize(int recordId)
        {
            return -1;
        }

        /**
         * Get a copy of the data stored in the specified record. To determine
         * the size of the byte array pass null for the buffer parameter.
         *
         * @return                                   the size of the data copied
         * @param  recordId                          the ID of the record to use
         *      for the operation.
         * @param  buffer                            the byte array in which to
         *      copy the data.
         * @exception  InvalidRecordIDException      if recordId is invalid.
         * @exception  RecordStoreNotOpenException   if the record store is not
         *      open.
         * @exception  RecordStoreException          if a general record store
         *      exception occurs.
         * @exception  SecurityException             if MIDlet does not have
         *      permission to read from the record store.
         * @exception  java.lang.NullPointerException            if buffer is null.
         * @exception  java.lang.ArrayIndexOutOfBoundsException  if offset is > buffer.length
         * @since      MIDP 1.0
         */
        public virtual int getRecord(int recordId, byte[] buffer, int offset)
        {
            return -1;
        }

        /**
         * Returns a copy of the data stored in the given record.
         *
         * @param  recordId                          the ID of the record to use
         *      for the operation.
         * @exception  InvalidRecordIDException      if recordId is invalid.
         * @exception  RecordStoreNotOpenException   if the record store is not
         *      open.
         * @exception  RecordStoreException          if a general record store
         *      exception occurs.
         * @exception  SecurityException             if MIDlet does not have
         *      permission to read the record store.
         */
        public virtual byte[] getRecord(int recordId)
        {
            // The base class returns null for every recordId.
            return null;
        }

        /**
         * Sets the authorization mode for the RecordStore.
         *
         * @param  authmode                     one of AUTHMODE_PRIVATE or
         *      AUTHMODE_ANY
         * @param  writable                     true if the record store should
         *      allow write access.
         * @exception  RecordStoreException     if a general RecordStore
         *      exception occurs.
         * @exception  SecurityException        if authmode is an unrecognized
         *      value.
         * @since      MIDP 1.0
         */
        public virtual void setMode(int authmode, bool writable)
        {
        }

        /**
         * Set the data in a record.
         *
         * @param  recordId                          the ID of the record to set.
         * @param  newData                           the data to be copied into
         *      the record.
         * @param  offset                            the offset into the array.
         * @param  numBytes                          the number of bytes to copied
         *      from the array into the record.
         * @exception  InvalidRecordIDException      if recordId is invalid.
         * @exception  RecordStoreException          if a general record store
         *      exception occurs.
         * @exception  RecordStoreNotOpenException   if the record store is not
         *      open.
         * @exception  RecordStoreFullException      if the operation cannot be
         *      completed because the record store has no more room.
         * @exception  SecurityException             if MIDlet does not have
         *      permission to write to the record store.
         * @exception  java.lang.NullPointerException            if newData is null.
         * @exception  java.lang.IllegalArgumentException        if offset<0,
         *      numBytes < 0, or (numBytes+offset) > newData.length
         * @since      MIDP 1.0
         */
        public virtual void setRecord(int recordId, byte[] newData, int offset, int numBytes)
        {
        }

        /**
         * Get an enumeration for traversing a set of records in the record
         * store in an optionally specified sort order, and optionally
         * including only those records that match a given criterion
         *
         * @param  filter             If not null, a filter to examine each
         *      element of the record for their suitability for inclusion in the
         *      enumeration.
         * @param  comparator         if not equal null, an Object used to
         *      determine the order in which the elements are enumerated.
         *      compare(rec1,rec2) must return a value greater than zero if  rec1
         *      follows rec2, return zero if rec1 equal rec2 and less than zero if
         *      rec1 preceeds rec2.
         * @param  keepUpdated        true if the record store must keep the
         *      enumerator updates from changes to record store.
         * @return                    an Enumeration for traversing a set of
         *      records.
         */
        public virtual RecordEnumeration enumerateRecords(RecordFilter filter, RecordComparator comparator, bool keepUpdated)
        {
            // The base class returns null instead of an enumeration, so callers must check for it.
            return null;
        }
    }
}
