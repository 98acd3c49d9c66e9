using shared.valderen.util;
using java.lang;



namespace shared.valderen.sql {
    /// <summary>
    /// Database with SQL access, transactions and helper methods; close it when done.
    /// </summary>
    public interface IDatabase : ICloseable {
        bool isOpen();

        string getDbFilename();

        /// <summary>
        /// Close the returned result set when done.
        /// </summary>
        IResultSet executeQuery(string sqlStatement);

        void executeSql(string sqlStatement);

        /// <summary>
        /// Returns an int, which may be the new row id.
        /// </summary>
        int insert(string table, IContentValues values);

        /// <summary>
        /// Returns the number of updated rows.
        /// </summary>
        int update(string table, IContentValues values, string whereClause, string[] whereArgs);


        /// <summary>
        /// Updates the row with the given _id.
        /// </summary>
        int updateWithId(string table, IContentValues values, string _id);


        /// <summary>
        /// Deletes the rows that match whereClause.
        /// </summary>
        void delete(string table, string whereClause, string[] whereArgs);

        /**
        * Begins a transaction in EXCLUSIVE mode.
        * <p>
        * Transactions can be nested.
        * When the outer transaction is ended all of
        * the work done in that transaction and all of the nested transactions will be committed or
        * rolled back. The changes will be rolled back if any transaction is ended without being
        * marked as clean (by calling setTransactionSuccessful). Otherwise they will be committed.
        * </p><p>
        * Here is the standard idiom for transactions:
        *
        * <pre>
        *   db.beginTransaction();
        *   try {
        *     ...
        *     db.setTransactionSuccessful();
        *   } finally {
        *     db.endTransaction();
        *   }
        * </pre>
        */
        void beginTransaction();

        /**
        * End a transaction. See beginTransaction for notes about how to use this and when transactions
        * are committed and rolled back.
        */
        void endTransaction(bool success);

        /**
        * The offset between a stored mapobject table-index and its real index. Some stores start with index 1 as first row,
        * and others start with 0
        */
        int getTableIndexOffset();
    }


}
