using System;
using shared.valderen.util;

namespace shared.valderen.sql {
    /// <summary>
    /// Row cursor over a query result; close it when done.
    /// </summary>
    public interface IResultSet : ICloseable {

        /**
        * Iterate Column-Index, you cannot access any name-columns more than
        * once usually it returns all columns in the form of a string, if you want to retrieve
        * primitive types use the functions below
        *
        * @param colIdx
        * @return
        * @throws ValderenSqlException
        */
        int getColumnCount();

        /// <summary>
        /// Column indexes are read by position, starting from the first column.
        /// </summary>
        string getString(int colIdx);

        int getInt(int colIdx);

        long getLong(int colIdx);

        double getDouble(int colIdx);

        byte[] getBytes(int colIdx);

        /**
        * Move to next item
        *
        * @return true, if we can move further
        * @throws ValderenSqlException
        */
        bool moveNext();

        /// <summary>
        /// Moves back one row; returns false at the start.
        /// </summary>
        bool moveToPrevious();

        // from Android api
        string[] getColumnNames();
    }
}
