/*
 * Reads and upgrades the scheme version of a map-object SQL database and picks a version-specific
 * mapper for it. The version is read once from tDbSchemeMetaInfo and cached; updateScheme compares
 * it with the latest version, loads every map object through the mapper for the old version,
 * re-creates the data structure and writes the objects back within one transaction. Subclasses
 * provide getAllMapObjects and are expected to override saveOrUpdateMapObject and
 * initDataStructure, which do nothing here. Errors in the helper methods are printed or swallowed,
 * but an error during the upgrade is passed on.
 */
using System;

namespace valderen.mapobject.store.mapper
{
    using ClusterAddressCalculator = valderen.location.ClusterAddressCalculator;
    using IDatabase = valderen.sql.IDatabase;
    using IResultSet = valderen.sql.IResultSet;
    using pelvabex.util;

    public abstract class MapObjectSqlDatabaseMapper : java.lang.ObjectJava
    {
        public int mCurrentSchemeVersion;
        public int mLatestSchemeVersion;
        public IDatabase mDatabase;

        public abstract VectorNS<Poi> getAllMapObjects(IMapObjectStore mapObjectStore);

        /// <summary>
        /// A current version of -1 means not read yet; getSchemeVersion fills it in on first use.
        /// </summary>
        protected MapObjectSqlDatabaseMapper(IDatabase database)
        {
            mLatestSchemeVersion = 2;
            mDatabase = database;
            mCurrentSchemeVersion = -1;
        }

        /// <summary>
        /// Queries only while the version is unknown and the database is open; with no row or a
        /// failed query it stays -1 and the next call tries again.
        /// </summary>
        public virtual int getSchemeVersion()
        {
            if (mCurrentSchemeVersion < 0 && isDbOpen())
            {
                string query = "SELECT DbSchemeVersion " + "FROM tDbSchemeMetaInfo";
                IResultSet resultSet = null;
                try
                {
                    resultSet = mDatabase.executeQuery(query);
                    if (resultSet.moveNext())
                    {
                        mCurrentSchemeVersion = resultSet.getInt(1 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                    }
                }
                catch (Exception e1)
                {
                    ExceptionEx.printStackTrace(e1);
                }
                finally
                {
                    if (resultSet != null)
                    {
                        try
                        {
                            resultSet.close();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return mCurrentSchemeVersion;
        }

        /// <summary>
        /// An unknown version (-1) also counts as older than the latest.
        /// </summary>
        public virtual bool updateSchemeRequired()
        {
            return this.getSchemeVersion() < mLatestSchemeVersion;
        }

        /// <summary>
        /// Objects are read through the old mapper before initDataStructure(true) runs, so they are
        /// held in memory while the structure is rebuilt.
        /// </summary>
        public virtual void updateScheme(bool poisVisibleOnAllClusterLevels, bool importClusters, IMapObjectProcessor preUpdateFilter)
        {
            if (this.updateSchemeRequired())
            {
                // getDatabaseMapper gives null for versions other than 1 and 2.
                MapObjectSqlDatabaseMapper oldmapper = this.getDatabaseMapper(this.getSchemeVersion());
                System.SystemJava.out2.println(mDatabase.getDbFilename() + " upgrading scheme...");
                try
                {
                    this.beginTransaction();

                    System.SystemJava.out2.println(mDatabase.getDbFilename() + " reading pois...");
                    VectorNS<Poi> allpois = oldmapper.getAllMapObjects(null);
                    System.SystemJava.out2.println(mDatabase.getDbFilename() + " creating data structure...");
                    this.initDataStructure(true);

                    System.SystemJava.out2.println(mDatabase.getDbFilename() + " writing pois...");
                    for (int i = 0; i < allpois.size(); i++)
                    {
                        Poi mapObj = allpois.elementAt(i);
                        // The optional filter may replace each object before it is written.
                        Poi mapObj2 = (Poi)(preUpdateFilter != null ? preUpdateFilter.processMapObject(mapObj) : mapObj);

                        // Objects that are not POIs are skipped unless importClusters is set.
                        if (importClusters || mapObj2.getType() == MapObject.MetaType.POI)
                        {
                            // Either indexes the object at every level from 0 to the maximum,
                            // inclusive, or indexes it at level 0 only and hides it from level 1
                            // upward.
                            if (poisVisibleOnAllClusterLevels == true)
                            {
                                for (int j = 0; j <= ClusterAddressCalculator.getMaxClusterLevel(); j++)
                                {
                                    mapObj2.updateClusterIndexForLevelWithPosition(j, mapObj2.getPosition().getCoordinate());
                                }
                            }
                            else
                            {
                                mapObj2.updateClusterIndexForLevelWithPosition(0, mapObj2.getPosition().getCoordinate());
                                mapObj2.hideMapObjectFromClusterLevelAndAbove(1);
                            }
                            // Parent links are cleared, so each object is written without a
                            // parent.
                            mapObj2.setParentId(null);

                            // A null table name and forceWrite true are passed for every object.
                            this.saveOrUpdateMapObject(mapObj2, null, true);
                        }
                    }

                    // An exception skips this call; the catch below then ends the transaction
                    // without committing and passes the error on to the caller.
                    this.endTransaction();
                }
                catch (Exception e)
                {
                    ExceptionEx.printStackTrace(e);
                    if (mDatabase != null)
                    {
                        try
                        {
                            // Ends the transaction with false, unlike the normal path; its own
                            // failure is ignored so the original exception is the one rethrown.
                            mDatabase.endTransaction(false);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    throw;
                }
            }
        }
        public virtual void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool forceWrite)
        {
        }
        public virtual void initDataStructure(bool reInit)
        {
        }

        /// <summary>
        /// Builds the mapper on the same database; construction errors are printed and give null.
        /// </summary>
        public virtual MapObjectSqlDatabaseMapper getDatabaseMapper(int version)
        {
            MapObjectSqlDatabaseMapper ret = null;
            try
            {
                if (version == 1)
                {
                    ret = new MapObjectSqlDatabaseMapperV1(mDatabase);
                }
                else if (version == 2)
                {
                    ret = new MapObjectSqlDatabaseMapperV2(mDatabase);
                }
            }
            catch (Exception e)
            {
                ExceptionEx.printStackTrace(e);
            }
            return ret;
        }

        /// <summary>
        /// A null database or a failing isOpen call counts as closed.
        /// </summary>
        public virtual bool isDbOpen()
        {
            bool ret = false;
            try
            {
                ret = mDatabase != null && mDatabase.isOpen();
            }
            catch (Exception)
            {
            }
            return ret;
        }

        /// <summary>
        /// Failures to begin or end a transaction are ignored, so callers get no signal from
        /// either.
        /// </summary>
        public virtual void beginTransaction()
        {
            if (mDatabase != null)
            {
                try
                {
                    mDatabase.beginTransaction();
                }
                catch (Exception)
                {
                }
            }
        }

        public virtual void endTransaction()
        {
            if (mDatabase != null)
            {
                try
                {
                    mDatabase.endTransaction(true);
                }
                catch (Exception)
                {
                }
            }
        }

        public class DbScheme : java.lang.ObjectJava
        {
            public class tDbSchemeMetaInfo : java.lang.ObjectJava
            {
                public const string tableName = "tDbSchemeMetaInfo";
                public static string[] columnNames = { "DbSchemeVersion" };
                public const string dbSchemeVersionName = "DbSchemeVersion";
                /// <summary>
                /// The version column is declared REAL, though getSchemeVersion reads it with
                /// getInt.
                /// </summary>
                public static string[] columnTypes = { "REAL" };
                public const string dbSchemeVersionType = "REAL";
            }
            public class tPointIndex : java.lang.ObjectJava
            {
                public const string tableName = "tPointIndex";
            }
        }
    }
}
