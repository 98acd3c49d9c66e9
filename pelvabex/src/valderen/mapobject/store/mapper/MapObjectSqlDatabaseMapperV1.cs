/*
 * Reads map objects back from the SQL table tPointIndex for version 1 of the database scheme.
 * DbScheme holds each table's name and, for tPointIndex, each column's name, SQL type and 1-based
 * position; the select builders turn a column list into a SELECT statement. getAllMapObjects runs
 * that query over all columns, addPoiObjects walks the result set row by row, and parsePoiObject
 * turns each row into a Poi or PoiCluster by fixed column positions. Because of this, the column
 * order of the query must match those positions. Rows that can't be parsed are logged and skipped,
 * while a failing query is passed on to the caller.
 */
using System;

namespace valderen.mapobject.store.mapper
{
    [Serializable()]
    public class MapObjectSqlDatabaseMapperV1 : valderen.mapobject.store.mapper.MapObjectSqlDatabaseMapper
    {

        public MapObjectSqlDatabaseMapperV1(valderen.sql.IDatabase database) : base(database)
        {
        }

        /// <summary>
        /// Constant names and SQL types for the version 1 tables; the query code below reads the
        /// tPointIndex column lists from here.
        /// </summary>
        [Serializable()]
        public class DbScheme : java.lang.ObjectJava
        {
            /// <summary>
            /// Single-column table holding the scheme version as REAL. columnNames and columnTypes
            /// repeat the two constants as literals, so a renamed column has to be changed in both
            /// places.
            /// </summary>
            [Serializable()]
            public class tDbSchemeMetaInfo : java.lang.ObjectJava
            {
                public const string tableName = "tDbSchemeMetaInfo";
                public const string dbSchemeVersionName = "DbSchemeVersion";
                public const string dbSchemeVersionType = "REAL";
                public static string[] columnNames = new string[] { "DbSchemeVersion" };
                public static string[] columnTypes = new string[] { "REAL" };
            }

            /// <summary>
            /// One row per POI or POI cluster; the Type column decides which of the two
            /// parsePoiObject builds.
            /// </summary>
            [Serializable()]
            public class tPointIndex : java.lang.ObjectJava
            {
                public const string tableName = "tPointIndex";

                public const string idName = "ID";
                /// <summary>
                /// The ID is stored as text and read back with UUID.fromString, so it must be a
                /// valid UUID string or the row is dropped.
                /// </summary>
                public const string idType = "TEXT PRIMARY KEY";
                /// <summary>
                /// Index constants are the 1-based positions of the columns in columnNames, e.g. ID
                /// is 1 and Latitude is 7; parsePoiObject uses the same numbers as literals.
                /// </summary>
                public const int idIndex = 1;

                public const string clusterIndexBaseName = "ClusterIndex";

                /// <summary>
                /// The five cluster index columns sit at positions 2 to 6 and are read into one
                /// long array of length five.
                /// </summary>
                public const string clusterIndex0Name = "ClusterIndex0";
                public const string clusterIndex0Type = "INTEGER";
                public const int clusterIndex0Index = 2;

                public const string clusterIndex1Name = "ClusterIndex1";
                public const string clusterIndex1Type = "INTEGER";
                public const int clusterIndex1Index = 3;

                public const string clusterIndex2Name = "ClusterIndex2";
                public const string clusterIndex2Type = "INTEGER";
                public const int clusterIndex2Index = 4;

                public const string clusterIndex3Name = "ClusterIndex3";
                public const string clusterIndex3Type = "INTEGER";
                public const int clusterIndex3Index = 5;

                public const string clusterIndex4Name = "ClusterIndex4";
                public const string clusterIndex4Type = "INTEGER";
                public const int clusterIndex4Index = 6;

                public const string latitudeName = "Latitude";
                public const string latitudeType = "REAL";
                public const int latitudeIndex = 7;

                public const string longitudeName = "Longitude";
                public const string longitudeType = "REAL";
                public const int longitudeIndex = 8;

                public const string altitudeName = "Altitude";
                public const string altitudeType = "REAL";
                public const int altitudeIndex = 9;

                public const string typeName = "Type";
                public const string typeType = "INTEGER";
                public const int typeIndex = 10;

                public const string categoryName = "Category";
                public const string categoryType = "INTEGER";
                public const int categoryIndex = 11;

                public const string nameName = "Name";
                public const string nameType = "TEXT";
                public const int nameIndex = 12;

                /// <summary>
                /// A NULL or empty ParentID means the object has no parent.
                /// </summary>
                public const string parentIdName = "ParentID";
                public const string parentIdType = "TEXT";
                public const int parentIdIndex = 13;

                /// <summary>
                /// Read only for POICLUSTER rows.
                /// </summary>
                public const string childCountName = "ChildCount";
                public const string childCountType = "INTEGER";
                public const int childCountIndex = 14;


                /// <summary>
                /// Read only for POICLUSTER rows, as bytes that SqlHelper.bytesToUuidHashset turns
                /// into the set of child IDs.
                /// </summary>
                public const string childIdsName = "ChildIds";
                public const string childIdsType = "INTEGER";
                public const int childIdsIndex = 15;

                public const string propertiesName = "Properties";
                public const string propertiesType = "TEXT";
                public const int propertiesIndex = 16;

                /// <summary>
                /// The order here sets the 1-based positions above. Reordering or inserting a name
                /// shifts every position parsePoiObject reads, and columnTypes must keep the same
                /// order.
                /// </summary>
                public static string[] columnNames = new string[] { idName, clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, childIdsName, propertiesName };
                public static string[] columnTypes = new string[] { idType, clusterIndex0Type, clusterIndex1Type, clusterIndex2Type, clusterIndex3Type, clusterIndex4Type, latitudeType, longitudeType, altitudeType, typeType, categoryType, nameType, parentIdType, childCountType, childIdsType, propertiesType };

                /// <summary>
                /// The same list without ID, so each position is one less than its Index constant,
                /// e.g. Latitude is 6 here.
                /// </summary>
                public static string[] columnNamesWithoutId = new string[] { clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, childIdsName, propertiesName };
                /// <summary>
                /// Leaves out ChildIds, so Properties moves to position 15; a result selected with
                /// this list does not fit parsePoiObject's positions past 14.
                /// </summary>
                public static string[] columnNamesWithoutChildBlob = new string[] { idName, clusterIndex0Name, clusterIndex1Name, clusterIndex2Name, clusterIndex3Name, clusterIndex4Name, latitudeName, longitudeName, altitudeName, typeName, categoryName, nameName, parentIdName, childCountName, propertiesName };
            }
            [Serializable()]
            public class tPathIndex : java.lang.ObjectJava
            {
                public const string tableName = "tPathIndex";
            }
        }

        /// <summary>
        /// Selects every tPointIndex column from the given table.
        /// </summary>
        public virtual void addSelectColumnNames(java.lang.StringBuilder sb, string tableName)
        {
            addSelectColumnNames(sb, tableName, DbScheme.tPointIndex.columnNames);
        }

        /// <summary>
        /// Appends to whatever sb already holds, so callers pass an empty builder. For columns ID
        /// and Name with table tPointIndex, the output is SELECT, the names comma separated by
        /// SqlHelper, then FROM tPointIndex. There is no WHERE clause, and names are not quoted.
        /// </summary>
        public virtual void addSelectColumnNames(java.lang.StringBuilder sb, string tableName, string[] columns)
        {
            sb.append("SELECT ");
            valderen.sql.SqlHelper.addCommaSeperatedStrings(sb, columns);
            sb.append(" FROM ");
            sb.append(tableName);
        }

        /// <summary>
        /// Loads every row of tPointIndex. A failing query is logged and passed on, so the caller
        /// does not take an empty or partly filled list for all rows.
        /// </summary>
        public override pelvabex.util.VectorNS<Poi> getAllMapObjects(valderen.mapobject.store.IMapObjectStore mapObjectStore)
        {
            pelvabex.util.VectorNS<Poi> mapObjects = new pelvabex.util.VectorNS<Poi>();
            java.lang.StringBuilder sb = new java.lang.StringBuilder();
            addSelectColumnNames(sb, DbScheme.tPointIndex.tableName, DbScheme.tPointIndex.columnNames);
            valderen.sql.IResultSet result = null;
            try
            {
                // The statement is built only from constants, so nothing from the caller reaches
                // the SQL text.
                result = mDatabase.executeQuery(sb.ToString());
                addPoiObjects(result, mapObjects, mapObjectStore);
            }
            catch (System.Exception e)
            {
                System.ExceptionEx.printStackTrace(e);
                throw;
            }
            finally
            {
                // result stays null if executeQuery threw, so only an opened result set is closed.
                // An error while closing is swallowed so that it can't replace the exception being
                // passed on or discard the return value.
                if (result != null)
                {
                    try
                    {
                        result.close();
                    }
                    catch (System.Exception)
                    {
                        //nop
                    }
                }
            }
            return mapObjects;
        }

        /// <summary>
        /// Fills a fresh list from the rows of resultSet. The result set is neither opened nor
        /// closed here, so closing it stays with the caller.
        /// </summary>
        public virtual pelvabex.util.VectorNS<Poi> getPoiObjects(valderen.sql.IResultSet resultSet, valderen.mapobject.store.IMapObjectStore mapObjectStore)
        {
            pelvabex.util.VectorNS<Poi> ret = new pelvabex.util.VectorNS<Poi>();
            addPoiObjects(resultSet, ret, mapObjectStore);
            return ret;
        }

        /// <summary>
        /// A null resultSet or list adds nothing. Reading moves the cursor to the end of the result
        /// set, so a second call on the same result set finds no rows.
        /// </summary>
        public virtual void addPoiObjects(valderen.sql.IResultSet resultSet, pelvabex.util.VectorNS<Poi> mapObjects, valderen.mapobject.store.IMapObjectStore mapObjectStore)
        {
            if (resultSet != null && mapObjects != null)
            {
                long parseTime = 0;
                long addTime = 0;
                long start = System.SystemJava.currentTimeMillis();
                while (resultSet.moveNext())
                {
                    long parseStart = System.SystemJava.currentTimeMillis();
                    Poi poi = parsePoiObject(resultSet);
                    long parseEnd = System.SystemJava.currentTimeMillis();
                    parseTime += parseEnd - parseStart;
                    // A null here means the row could not be parsed or had a type that is neither
                    // POI nor POICLUSTER. The row is skipped, so the list can be shorter than the
                    // row count.
                    if (poi != null)
                    {
                        // Each loaded object is tied to the store passed in by the caller.
                        poi.setSourceMapObjectStore(mapObjectStore);
                        mapObjects.addElement(poi);
                    }
                    addTime += System.SystemJava.currentTimeMillis() - parseEnd;
                }
                long end = System.SystemJava.currentTimeMillis();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when a row can't be read, e.g. an ID that is not a
        /// valid UUID.
        /// </summary>
        public virtual Poi parsePoiObject(valderen.sql.IResultSet resultSet)
        {
            Poi mapObject = null;
            try
            {
                // Each position adds Database.TABLE_INDEX_OFFSET to the 1-based column number,
                // e.g. ID is read at 1 + offset and ParentID at 13 + offset.
                java.util.UUID id = java.util.UUID.fromString(resultSet.getString(1 + valderen.sql.Database.TABLE_INDEX_OFFSET));
                java.util.UUID parentId = null;

                // Any non-empty ParentID must parse as a UUID, or the whole row is dropped.
                string parentIdString = resultSet.getString(13 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                if (parentIdString != null && System.StringEx.Length(parentIdString) > 0)
                {
                    parentId = java.util.UUID.fromString(parentIdString);
                }
                double latitude = resultSet.getDouble(7 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                double longitude = resultSet.getDouble(8 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                // The stored altitude is narrowed from double to float.
                float altitude = (float)resultSet.getDouble(9 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                GeoPoint point = new GeoPoint(new pelvabex.location.Coordinate(latitude, longitude, altitude));

                // numClusters + 1 gives five entries, ClusterIndex0 to ClusterIndex4: i = 0 reads
                // position 2 + offset and i = 4 reads position 6 + offset.
                int numClusters = 4;
                long[] clusterIndices = new long[numClusters + 1];
                for (int i = 0; i < clusterIndices.Length; i++)
                {
                    clusterIndices[i] = resultSet.getLong(2 + i + valderen.sql.Database.TABLE_INDEX_OFFSET);
                }

                // The type read here selects which object is built below.
                valderen.mapobject.MapObject.MetaType type = valderen.mapobject.MapObject.MetaType.fromInt(resultSet.getInt(10 + valderen.sql.Database.TABLE_INDEX_OFFSET));
                int category = resultSet.getInt(11 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                string name = resultSet.getString(12 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                string properties = resultSet.getString(16 + valderen.sql.Database.TABLE_INDEX_OFFSET);

                if (type == valderen.mapobject.MapObject.MetaType.POI)
                {
                    // Plain POIs get DataSource.UNKNOWN and null for the last argument.
                    mapObject = new Poi(id, parentId, clusterIndices, type, category, name, properties, point, valderen.mapobject.MapObject.DataSource.UNKNOWN,null);
                }
                else if (type == Poi.MetaType.POICLUSTER)
                {
                    // Child count and child IDs are read only for clusters.
                    int childPoiCount = resultSet.getInt(14 + valderen.sql.Database.TABLE_INDEX_OFFSET);
                    java.util.HashSet<java.util.UUID> childIds = valderen.sql.SqlHelper.bytesToUuidHashset(resultSet.getBytes(15 + valderen.sql.Database.TABLE_INDEX_OFFSET));
                    mapObject = new PoiCluster(id, parentId, clusterIndices, type, category, name, properties, childPoiCount, childIds, point);
                }
                // POIs and clusters both come back marked as not dirty, already stored and
                // completely loaded. Any other type leaves mapObject null, and the row is then
                // returned as null.
                mapObject.setIsDirty(false);
                mapObject.setIsAlreadyStoredInDatabase(true);
                mapObject.setCompletelyLoaded(true);
            }
            catch (System.Exception e)
            {
                System.ExceptionEx.printStackTrace(e);
            }

            return mapObject;
        }
    }
}
