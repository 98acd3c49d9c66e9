/*
 * Serves points of interest found by name as a record enumeration that can move forward and
 * backward. getRecords runs the query and keeps its result cursor, the navigation methods move
 * that cursor, and createFileRecord turns the current row into a record whose bytes hold latitude
 * and longitude. The store is its own enumeration, so until getRecords has run the navigation
 * calls find no cursor and return false or null.
 */
using System;

using valderen.sql;
using shared.valderen.sql;

namespace pelvabex.db.sql
{
    public class SqlRecordStore : java.lang.ObjectJava, FileRecordEnumeration
    {

        /// <summary>
        /// One access object is shared by every store and is created by the first constructor call.
        /// </summary>
        public static SqlPoiAccess mPoi = null;
        public IResultSet mResult;

        public SqlRecordStore()
        {
            if (mPoi == null)
            {
                mPoi = new SqlPoiAccess();
            }
        }

        public virtual FileRecordEnumeration getRecords(string key)
        {
            // The cursor of the previous query is closed before it is replaced.
            if (mResult != null)
            {
                mResult.close();
            }

            mResult = mPoi.getPoisByName(key, false, 0);

            return this;
        }

        public virtual bool hasNextElement()
        {
            try
            {
                // Peeks by stepping forward and straight back, which leaves the cursor where it
                // was; any exception, including a missing cursor before getRecords, counts as no
                // next element.
                bool retVal = mResult.moveNext();
                mResult.moveToPrevious();

                return retVal;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual FileRecord getNextRecord()
        {
            try
            {
                bool ret = mResult.moveNext();

                if (!ret) return null;

                return createFileRecord();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public virtual FileRecord getPreviousRecord()
        {
            try
            {
                bool ret = mResult.moveToPrevious();

                if (!ret) return null;

                return createFileRecord();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public virtual bool hasPreviousElement()
        {
            try
            {
                bool ret = mResult.moveToPrevious();
                mResult.moveNext();

                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual FileRecord createFileRecord()
        {
            try
            {
                SqlPoi poi = mPoi.createPoifromResultSet(mResult);
                string latStr = java.lang.StringJava.valueOf(poi.getLatitude());
                string lonStr = java.lang.StringJava.valueOf(poi.getLongitude());
                string name = poi.mName;
                // The record content is latitude and longitude as text joined by a semicolon, such
                // as 48.1;11.5, stored as bytes under the point's name.
                string content = latStr + ";" + lonStr;

                return new FileRecordImpl(name, System.StringEx.getBytes(content), "");
            }
            catch (Exception)
            {
                return null;
            }


        }
    }
}
