/*
 * Maps point-of-interest rows between a SQL database and Poi and PoiCluster objects. The nested
 * DbScheme classes fix table and column names, SQL types and 1-based column positions. The query
 * methods build SQL text from them and hand each result set to parsePoiObject or
 * parsePartialPoiObject, depending on how many columns came back. Every row carries one cluster
 * index per zoom level (ClusterIndex0 to ClusterIndex9); level filters here exclude -1 with ">
 * -1", and setPoiVisibilityToLevel0 writes -1. Partially loaded objects are later filled by
 * loadCompletely. A second path packs a cluster's objects into binary blobs in per-level
 * tClusterBlobCacheN tables through writePoi and readPoi.
 */
using System;
using java.io;
using java.lang;
using java.util;

using valderen.location;
using valderen.sql;
using valderen.util;
using valderen.io;

using pelvabex.location;
using pelvabex.util;

using tDbSchemeMetaInfo = valderen.mapobject.store.mapper.MapObjectSqlDatabaseMapperV2.DbScheme.tDbSchemeMetaInfo;
using tPointIndex = valderen.mapobject.store.mapper.MapObjectSqlDatabaseMapperV2.DbScheme.tPointIndex;
using tClusterBlobCache = valderen.mapobject.store.mapper.MapObjectSqlDatabaseMapperV2.DbScheme.tClusterBlobCache;
using tPointIndexPhonemes = valderen.mapobject.store.mapper.MapObjectSqlDatabaseMapperV2.DbScheme.tPointIndexPhonemes;

namespace valderen.mapobject.store.mapper
{
	/// <summary>
	/// V2 DB Scheme:
	/// Only one table for all MapObjects rather than a table per MapObject type.
	/// Every MapObject is assigned to a cluster of every zoom-level up to a given maximum.
	/// This table contains the the basic data for building the map canvas in each view,
	/// e.g. id, coordinate, type.
	/// </summary>
	public class MapObjectSqlDatabaseMapperV2 : MapObjectSqlDatabaseMapper
	{
		/// <summary>
		/// The DB-scheme of the V2 MapObject table.
		/// </summary>
		public class DbScheme : ObjectJava
		{
			/// <summary>
			/// The DB-scheme of the meta information table.
			/// </summary>
			public class tDbSchemeMetaInfo : ObjectJava
			{
				/// <summary>
				/// Single REAL column; initDataStructure inserts one row holding the value 2 into
				/// it right after creating the table.
				/// </summary>
				public static string[] columnNames = {
                                                         dbSchemeVersionName
                                                     };
				public static string[] columnTypes = {
                                                         dbSchemeVersionType
                                                     };
				/// <summary>
				/// Dropped and recreated by initDataStructure when reInit is set, together with the
				/// point and phoneme tables.
				/// </summary>
				public const string tableName = "tDbSchemeMetaInfo";
				public const string dbSchemeVersionName = "DbSchemeVersion";
				public const string dbSchemeVersionType = "REAL";
			}

			/// <summary>
			/// The DB-scheme of the poi-index table.
			/// </summary>
			public class tPointIndex : ObjectJava
			{
				/// <summary>
				/// Full column list used to create the table. Its order must stay aligned with
				/// columnTypes and with the 1-based Index constants below (ID is 1, ClusterIndex0
				/// is 2, Synchronized is 25), so inserting or moving a name here shifts every
				/// positional read.
				/// </summary>
				public static string[] columnNames = {
                                                         idName,
                                                         clusterIndex0Name,
                                                         clusterIndex1Name,
                                                         clusterIndex2Name,
                                                         clusterIndex3Name,
                                                         clusterIndex4Name,
                                                         clusterIndex5Name,
                                                         clusterIndex6Name,
                                                         clusterIndex7Name,
                                                         clusterIndex8Name,
                                                         clusterIndex9Name,
                                                         latitudeName,
                                                         longitudeName,
                                                         altitudeName,
                                                         typeName,
                                                         categoryName,
                                                         nameName,
                                                         parentIdName,
                                                         childCountName,
                                                         propertiesName,
                                                         dataSourceName,
                                                         dataSourceIdName,
                                                         childIdsName,
                                                         modifiedName,
                                                         synchronizedName
                                                     };
				/// <summary>
				/// Parallel to columnNames: entry k is the SQL type of column k, so both arrays
				/// must keep the same length and order.
				/// </summary>
				public static string[] columnTypes = {
                                                         idType,
                                                         clusterIndex0Type,
                                                         clusterIndex1Type,
                                                         clusterIndex2Type,
                                                         clusterIndex3Type,
                                                         clusterIndex4Type,
                                                         clusterIndex5Type,
                                                         clusterIndex6Type,
                                                         clusterIndex7Type,
                                                         clusterIndex8Type,
                                                         clusterIndex9Type,
                                                         latitudeType,
                                                         longitudeType,
                                                         altitudeType,
                                                         typeType,
                                                         categoryType,
                                                         nameType,
                                                         parentIdType,
                                                         childCountType,
                                                         propertiesType,
                                                         dataSourceType,
                                                         dataSourceIdType,
                                                         childIdsType,
                                                         modifiedType,
                                                         synchronizedType
                                                     };
				
				/// <summary>
				/// Same as columnNames minus Modified and Synchronized. It is the SELECT list whose
				/// positions parsePoiObject reads, and because its 23 entries match the start of
				/// columnNames, the shared Index constants 1 to 23 fit both.
				/// </summary>
				public static string[] columnNamesQuery = {
                                                             idName,
                                                             clusterIndex0Name,
                                                             clusterIndex1Name,
                                                             clusterIndex2Name,
                                                             clusterIndex3Name,
                                                             clusterIndex4Name,
                                                             clusterIndex5Name,
                                                             clusterIndex6Name,
                                                             clusterIndex7Name,
                                                             clusterIndex8Name,
                                                             clusterIndex9Name,
                                                             latitudeName,
                                                             longitudeName,
                                                             altitudeName,
                                                             typeName,
                                                             categoryName,
                                                             nameName,
                                                             parentIdName,
                                                             childCountName,
                                                             propertiesName,
                                                             dataSourceName,
                                                             dataSourceIdName,
                                                             childIdsName
                                                         };
				public static string[] columnTypesQuery = {
                                                              idType,
                                                              clusterIndex0Type,
                                                              clusterIndex1Type,
                                                              clusterIndex2Type,
                                                              clusterIndex3Type,
                                                              clusterIndex4Type,
                                                              clusterIndex5Type,
                                                              clusterIndex6Type,
                                                              clusterIndex7Type,
                                                              clusterIndex8Type,
                                                              clusterIndex9Type,
                                                              latitudeType,
                                                              longitudeType,
                                                              altitudeType,
                                                              typeType,
                                                              categoryType,
                                                              nameType,
                                                              parentIdType,
                                                              childCountType,
                                                              propertiesType,
                                                              dataSourceType,
                                                              dataSourceIdType,
                                                              childIdsType
                                                          };
				
				/// <summary>
				/// Same list without the leading ID column, so every position here is one lower
				/// than the matching Index constant.
				/// </summary>
				public static string[] columnNamesQueryWithoutId = {
                                                                      clusterIndex0Name,
                                                                      clusterIndex1Name,
                                                                      clusterIndex2Name,
                                                                      clusterIndex3Name,
                                                                      clusterIndex4Name,
                                                                      clusterIndex5Name,
                                                                      clusterIndex6Name,
                                                                      clusterIndex7Name,
                                                                      clusterIndex8Name,
                                                                      clusterIndex9Name,
                                                                      latitudeName,
                                                                      longitudeName,
                                                                      altitudeName,
                                                                      typeName,
                                                                      categoryName,
                                                                      nameName,
                                                                      parentIdName,
                                                                      childCountName,
                                                                      propertiesName,
                                                                      dataSourceName,
                                                                      dataSourceIdName,
                                                                      childIdsName
                                                                  };
				/// <summary>
				/// Ends at DataSourceId, so of the query columns it leaves out only ChildIds, the
				/// column holding a cluster's packed child UUIDs.
				/// </summary>
				public static string[] columnNamesQueryWithoutChildBlob = {
                                                                          idName,
                                                                          clusterIndex0Name,
                                                                          clusterIndex1Name,
                                                                          clusterIndex2Name,
                                                                          clusterIndex3Name,
                                                                          clusterIndex4Name,
                                                                          clusterIndex5Name,
                                                                          clusterIndex6Name,
                                                                          clusterIndex7Name,
                                                                          clusterIndex8Name,
                                                                          clusterIndex9Name,
                                                                          latitudeName,
                                                                          longitudeName,
                                                                          altitudeName,
                                                                          typeName,
                                                                          categoryName,
                                                                          nameName,
                                                                          parentIdName,
                                                                          childCountName,
                                                                          propertiesName,
                                                                          dataSourceName,
                                                                          dataSourceIdName
                                                                      };
				
				/// <summary>
				/// rewritePoiTable builds a replacement table and renames it to this name, and the
				/// coordinate and name index names are built by prefixing it.
				/// </summary>
				public const string tableName = "tPointIndex";
				public const string idName = "ID";
				public const string idType = "TEXT PRIMARY KEY";
				
				/// <summary>
				/// Positions are 1-based as written and are always added to
				/// Database.TABLE_INDEX_OFFSET before reaching the result set getters.
				/// </summary>
				public const int idIndex = 1;
				/// <summary>
				/// Per-level column names are built by appending the level number, so level 4 gives
				/// ClusterIndex4. createIndices and dropIndices also use that same string as the
				/// index name.
				/// </summary>
				public const string clusterIndexBaseName = "ClusterIndex";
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
				public const string clusterIndex5Name = "ClusterIndex5";
				public const string clusterIndex5Type = "INTEGER";
				public const int clusterIndex5Index = 7;
				public const string clusterIndex6Name = "ClusterIndex6";
				public const string clusterIndex6Type = "INTEGER";
				public const int clusterIndex6Index = 8;
				public const string clusterIndex7Name = "ClusterIndex7";
				public const string clusterIndex7Type = "INTEGER";
				public const int clusterIndex7Index = 9;
				public const string clusterIndex8Name = "ClusterIndex8";
				public const string clusterIndex8Type = "INTEGER";
				public const int clusterIndex8Index = 10;
				public const string clusterIndex9Name = "ClusterIndex9";
				public const string clusterIndex9Type = "INTEGER";
				public const int clusterIndex9Index = 11;
				
				/// <summary>
				/// Coordinates are stored as REAL in this table, while the blob cache keeps them
				/// only as 4-byte floats.
				/// </summary>
				public const string latitudeName = "Latitude";
				public const string latitudeType = "REAL";
				public const int latitudeIndex = 12;
				public const string longitudeName = "Longitude";
				public const string longitudeType = "REAL";
				public const int longitudeIndex = 13;
				public const string altitudeName = "Altitude";
				public const string altitudeType = "REAL";
				public const int altitudeIndex = 14;
				public const string typeName = "Type";
				public const string typeType = "INTEGER";
				public const int typeIndex = 15;
				public const string categoryName = "Category";
				public const string categoryType = "INTEGER";
				public const int categoryIndex = 16;
				public const string nameName = "Name";
				public const string nameType = "TEXT";
				public const int nameIndex = 17;
				public const string parentIdName = "ParentID";
				public const string parentIdType = "TEXT";
				public const int parentIdIndex = 18;
				public const string childCountName = "ChildCount";
				public const string childCountType = "INTEGER";
				public const int childCountIndex = 19;
				public const string propertiesName = "Properties";
				public const string propertiesType = "TEXT";
				public const int propertiesIndex = 20;
				public const string dataSourceName = "DataSource";
				public const string dataSourceType = "INTEGER";
				public const int dataSourceIndex = 21;
				public const string dataSourceIdName = "DataSourceId";
				public const string dataSourceIdType = "TEXT";
				public const int dataSourceIdIndex = 22;
				public const string childIdsName = "ChildIds";
				public const string childIdsType = "INTEGER";
				public const int childIdsIndex = 23;
				/// <summary>
				/// saveOrUpdatePoi writes Modified with the current time in milliseconds on every
				/// save. Neither Modified nor Synchronized appears in any query list here, so the
				/// parsers never read them.
				/// </summary>
				public const string modifiedName = "Modified";
				public const string modifiedType = "INTEGER";
				public const int modifiedIndex = 24;
				public const string synchronizedName = "Synchronized";
				public const string synchronizedType = "INTEGER";
				public const int synchronizedIndex = 25;
				
				/// <summary>
				/// Helper class for parts of the scheme.
				/// </summary>
				public class Partial : ObjectJava
				{
					
					/// <summary>
					/// The eight columns needed to draw an object. A result set with fewer than 20
					/// columns goes to parsePartialPoiObject, so this list must stay below that
					/// threshold.
					/// </summary>
					public static string[] columnNamesPartial = {
                                                                   idName,
                                                                   latitudeName,
                                                                   longitudeName,
                                                                   altitudeName,
                                                                   typeName,
                                                                   categoryName,
                                                                   nameName,
                                                                   childCountName
                                                               };
					public static string[] columnTypesPartial = {
                                                                    idType,
                                                                    latitudeType,
                                                                    longitudeType,
                                                                    altitudeType,
                                                                    typeType,
                                                                    categoryType,
                                                                    nameType,
                                                                    childCountType
                                                                };
					
					/// <summary>
					/// Positions within columnNamesPartial, not within the full table.
					/// </summary>
					public const int idIndex = 1;
					public const int latitudeIndex = 2;
					public const int longitudeIndex = 3;
					public const int altitudeIndex = 4;
					public const int typeIndex = 5;
					public const int categoryIndex = 6;
					public const int nameIndex = 7;
					public const int childCountIndex = 8;
				}
				
				/// <summary>
				/// Helper class for parts of the scheme.
				/// </summary>
				public class Completion : ObjectJava
				{
					
					/// <summary>
					/// The fifteen columns a partial load leaves out. Together with the eight
					/// partial columns they make up exactly the 23 of columnNamesQuery, which lets
					/// loadCompletely finish an object without rereading what it already has.
					/// </summary>
					public static string[] columnNamesCompletion = {
                                                                       clusterIndex0Name,
                                                                       clusterIndex1Name,
                                                                       clusterIndex2Name,
                                                                       clusterIndex3Name,
                                                                       clusterIndex4Name,
                                                                       clusterIndex5Name,
                                                                       clusterIndex6Name,
                                                                       clusterIndex7Name,
                                                                       clusterIndex8Name,
                                                                       clusterIndex9Name,
                                                                       parentIdName,
                                                                       propertiesName,
                                                                       dataSourceName,
                                                                       dataSourceIdName,
                                                                       childIdsName
                                                                   };
					
					/// <summary>
					/// Positions within columnNamesCompletion. Cluster levels sit at positions 1 to
					/// 10, so level i is read at clusterIndex0Index + i.
					/// </summary>
					public const int clusterIndex0Index = 1;
					public const int clusterIndex1Index = 2;
					public const int clusterIndex2Index = 3;
					public const int clusterIndex3Index = 4;
					public const int clusterIndex4Index = 5;
					public const int clusterIndex5Index = 6;
					public const int clusterIndex6Index = 7;
					public const int clusterIndex7Index = 8;
					public const int clusterIndex8Index = 9;
					public const int clusterIndex9Index = 10;
					public const int parentIdIndex = 11;
					public const int propertiesIndex = 12;
					public const int dataSourceIndex = 13;
					public const int dataSourceIdIndex = 14;
					public const int childIdsIndex = 15;
				}
			}

			/// <summary>
			/// Describes the single cluster poi blob table.
			/// </summary>
			public class tClusterBlobCache : ObjectJava
			{
				/// <summary>
				/// Each row holds one packed blob for a cluster address and category. There is one
				/// such table per level, named tableName plus the level, such as
				/// tClusterBlobCache3.
				/// </summary>
				public static string[] columnNames = {
                                                         clusterIndexName,
                                                         categoryName,
                                                         blobName
                                                     };
				public static string[] columnTypes = {
                                                         clusterIndexType,
                                                         categoryType,
                                                         blobType
                                                     };
				public const string tableName = "tClusterBlobCache";
				public const string clusterIndexName = "ClusterIndex";
				public const string clusterIndexType = "INTEGER";
				public const string categoryName = "Category";
				public const string categoryType = "INTEGER";
				public const string blobName = "Blob";
				public const string blobType = "BLOB";
			}

			/// <summary>
			/// Describes the poi phonemes table.
			/// </summary>
			public class tPointIndexPhonemes : ObjectJava
			{
				/// <summary>
				/// ID matches tPointIndex.ID, so the name search can join both tables with
				/// USING(ID), and deleteMapObject reuses one ID filter for both.
				/// </summary>
				public static string[] columnNames = {
                                                         idName,
                                                         phonemeName
                                                     };
				public static string[] columnTypes = {
                                                         idType,
                                                         phonemeType
                                                     };
				public const string tableName = "tPointIndexPhonemes";
				public const string idName = "ID";
				public const string idType = "TEXT PRIMARY KEY";
				public const int idIndex = 1;
				public const string phonemeName = "Phoneme";
				public const string phonemeType = "TEXT";
				public const int phonemeIndex = 2;
			}

			/// <summary>
			/// Describes the path saving table. Not implemented yet!
			/// </summary>
			public class tPathIndex : ObjectJava
			{
				public const string tableName = "tPathIndex";
			}
		}

		/// <summary>
		/// Empty selection-argument array passed to update in dropChildIds.
		/// </summary>
		public static string[] EmptyStringArray = new string[0];
		public const int Zero = 0;

        /// <summary>
        /// Set only by checkClusterCache, which resets it to false before each probe.
        /// </summary>
        public bool mHasClusterCache = false;
        /// <summary>
        /// Running statistics updated by saveDbBlobClusterCache: the number of blobs inserted, the
        /// total objects written into them, and the largest object count in one blob. This class
        /// only ever adds to them and never resets them.
        /// </summary>
        public int clusterCount = 0;
        public int clusterPoiCount = 0;
		public int clusterPoiCountMax = 0;

		#region Construction

		/// <summary>
		/// Creates the tables and indices when the database is already open, then records whether
		/// the blob cache exists. With a closed database, both steps leave only the cleared cache
		/// flag.
		/// </summary>
		public MapObjectSqlDatabaseMapperV2(IDatabase database) : base(database)
		{
			initDataStructure(false);
			checkClusterCache();
		}

		#endregion

		#region Database Open/Create/Init

		/// <summary>
		/// Checks if the DB is open.
		/// </summary>
		/// <returns>true if DB is open, otherwise false.</returns>
		public override bool isDbOpen()
		{
			// Any exception from isOpen is swallowed and reported as closed, so callers can use
			// this as a guard without their own try.
			bool isDbOpenRes = false;
			try
			{
				isDbOpenRes = mDatabase != null && mDatabase.isOpen();
			}
			catch (Exception) { }
			return isDbOpenRes;
		}

		/// <summary>
		/// Checks whether the cluster map objects cache has been written.
		/// </summary>
		public virtual void checkClusterCache()
		{
			// The flag becomes true only when the probe statement runs without throwing. A missing
			// table, a closed database or any other failure leaves it false.
			mHasClusterCache = false;
			try
			{
				if (isDbOpen())
				{
					// Probes the level-0 blob table that createDbBlobTables makes. Only whether
					// the statement succeeds matters, not the rows it would match.
					mDatabase.executeSql("SELECT Category FROM tClusterBlobCache0 WHERE ClusterIndex = -2");
					mHasClusterCache = true;
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Indicates whether the cluster map objects cache has been written.
		/// </summary>
		/// <returns><c>true</c> if is ok; otherwise, <c>false</c>.</returns>
		public virtual bool hasClusterCache()
		{
			return mHasClusterCache;
		}

		#endregion

		#region Query

		/// <summary>
		/// Reads the packed ChildIds column of one row and unpacks it into a set. A missing row or
		/// any failure while reading or unpacking gives an empty set instead of null.
		/// </summary>
		public virtual HashSet<UUID> getDirectChildIds(UUID uuid)
		{
			HashSet<UUID> mapObjects = null;
			string sql = "SELECT ChildIds FROM tPointIndex WHERE ID='" + uuid + "'";
			IResultSet rs = null;
			try
			{
				rs = mDatabase.executeQuery(sql);
				rs.moveNext();
				mapObjects = SqlHelper.bytesToUuidHashset(rs.getBytes(1 + Database.TABLE_INDEX_OFFSET));
			}
			catch (Exception)
			{
				mapObjects = new HashSet<UUID>();
			}
			finally
			{
				if (rs != null) try { rs.close(); }
					catch (Exception) { }
			}
			
			return mapObjects;
		}
		
		/// <summary>
		/// Loads one object by UUID with the full query columns, so the result is completely
		/// loaded. If no row comes back or any step throws, the error path leaves null as the
		/// result; a null UUID or closed database also gives null.
		/// </summary>
		public virtual MapObject getMapObject(UUID uuid, IMapObjectStore mapObjectStore)
		{
			Poi res = null;
			if (uuid != null && isDbOpen())
			{
				StringBuilder sb = new StringBuilder();
				addSelectColumnNamesWithoutChildBlob(sb);
				sb.append(" WHERE ");
                sb.append("ID = '"+uuid.ToString()+"';");
				IResultSet rs = null;
				try
				{
					rs = mDatabase.executeQuery(sb.ToString());
					// getPoiObjects picks the full parser here because the full query list returns
					// 23 columns.
					res = getPoiObjects(rs, mapObjectStore).elementAt(0);
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
				finally
				{
					if (rs != null) try { rs.close(); }
						catch (Exception) { }
				}
			}
			return res;
		}

		/// <summary>
		/// Starts a statement "SELECT &lt;columnNamesQuery&gt; FROM tPointIndex"; callers append
		/// their own WHERE clause.
		/// </summary>
		public virtual void addSelectColumnNamesWithoutChildBlob(StringBuilder sb)
		{
			addSelectColumnNamesWithoutChildBlob(sb, tPointIndex.tableName);
		}
		
		public virtual void addSelectColumnNamesWithoutChildBlob(StringBuilder sb, string tableName)
		{
			addSelectColumnNames(sb, tableName, tPointIndex.columnNamesQuery);
		}
		
		public virtual void addSelectColumnNamesPartial(StringBuilder sb)
		{
			addSelectColumnNames(sb, tPointIndex.tableName, tPointIndex.Partial.columnNamesPartial);
		}
		
		/// <summary>
		/// Writes SELECT, the column list joined by SqlHelper.addCommaSeperatedStrings, FROM and
		/// the table, with no trailing space. tableName may be any FROM expression, such as the
		/// phoneme join used by the name search.
		/// </summary>
		public virtual void addSelectColumnNames(StringBuilder sb, string tableName, string[] columns)
		{
			sb.append("SELECT ");
			SqlHelper.addCommaSeperatedStrings(sb, columns);
			sb.append(" FROM ");
			sb.append(tableName);
		}

		/// <summary>
		/// Name search without a result limit: target 0 also discards the search center, so one
		/// query over all matches runs.
		/// </summary>
		public virtual VectorNS<MapObject> getMapObjects(string searchPattern, Coordinate searchCenter, IMapObjectStore mapObjectStore)
		{
			return getMapObjects(searchPattern, 0, searchCenter, mapObjectStore);
		}
		
		/// <summary>
		/// Searches names by phoneme. With a positive target and a center, it narrows the area
		/// around the center until a pass returns fewer than target matches, then tops up from the
		/// previous wider pass. The box size starts unused at 360 and then runs 45, 5.625,
		/// 0.703125, 0.087890625 and 0.010986328125. After that pass it drops to about 0.0014,
		/// below 0.01, and the loop ends. Each query is capped at target rows.
		/// </summary>
		public virtual VectorNS<MapObject> getMapObjects(string searchPattern, int target, Coordinate searchCenter, IMapObjectStore mapObjectStore)
		{
			var res = new VectorNS<MapObject>();
			// Without a positive target there is no stopping size, so narrowing the area is
			// switched off by dropping the center.
			if (target <= 0)
			{
				searchCenter = null;
			}
			if (isDbOpen())
			{
				try
				{
					VectorNS<MapObject> backupVec = new VectorNS<MapObject>();
					BoundingBox searchRange = null;
					// 360 marks the first pass: no bounding box is added until the value has been
					// divided at least once.
					double deltaDeg = 360.0;
					do
					{
						StringBuilder sb = new StringBuilder();
						// Selects the eight partial columns from the phoneme table joined to
						// tPointIndex on ID, so only objects that have a phoneme row can be found.
						addSelectColumnNames(sb, tPointIndexPhonemes.tableName + " JOIN " + tPointIndex.tableName + " USING(" + tPointIndex.idName + ")", tPointIndex.Partial.columnNamesPartial);
						sb.append(" WHERE ");

						// The pattern goes through the same Phonemes.fromString conversion that
						// saveOrUpdatePoi applies to names before storing them.
						string phoneme = Phonemes.fromString(searchPattern);
						sb.append(SqlHelper.matchFragment(tPointIndexPhonemes.tableName, phoneme));
											
						// The box is centered on searchCenter with the current deltaDeg as its
						// size argument, and it is ANDed onto the phoneme match.
						if (searchCenter != null && deltaDeg < 360.0)
						{
							searchRange = new BoundingBox(searchCenter, deltaDeg);
							sb.append(" AND ");
							sb.append(SqlHelper.inBoundingBoxFragment(tPointIndex.latitudeName, tPointIndex.longitudeName, searchRange));
						}
						
						// With LIMIT target, a pass returns at most target rows. A pass with
						// res.size() >= target therefore hit the cap, and the loop shrinks the
						// area again.
						if (target > 0)
						{
							sb.append(" LIMIT " + target);
						}
						sb.append(";");
						System.SystemJava.out2.println("Search query: " + sb.ToString());
						
						// The previous pass's results are kept, so after the loop backupVec holds
						// the last wider search that filled the limit.
						backupVec = (VectorNS<MapObject>)res.clone();
						res.clear();
						IResultSet rs = mDatabase.executeQuery(sb.ToString());
						addPoiObjects(rs, res.toType<Poi>(), mapObjectStore);
						rs.close();
						// Each pass divides the box size by 8, e.g. 45 becomes 5.625.
						deltaDeg = deltaDeg / 8;
					}
					while (res.size() >= target && searchCenter != null && deltaDeg > 0.01);

					// do we have less results than requested? Then add some from the
					// previous, bigger search
					if (res.size() < target)
					{
						// Example with target 10: if the 0.703125 pass returned 10 rows and the
						// 0.087890625 pass only 4, the loop stops. Up to 6 objects not already
						// contained in res are then copied from the wider pass, in its order.
						foreach (MapObject mapObject in backupVec)
						{
							if (!res.contains(mapObject))
							{
								res.addElement(mapObject);

								if (res.size() >= target)
								{
									break;
								}
							}
						}
					}
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
			}
			return res;
		}

		/// <summary>
		/// Loads every row of tPointIndex with the full query columns. Read errors are printed, and
		/// whatever was added before the failure is returned.
		/// </summary>
		public override VectorNS<Poi> getAllMapObjects(IMapObjectStore mapObjectStore)
		{
			var res = new VectorNS<Poi>();
			StringBuilder sb = new StringBuilder();
			addSelectColumnNames(sb, tPointIndex.tableName, tPointIndex.columnNamesQuery);
			IResultSet rs = null;
			try
			{
				rs = mDatabase.executeQuery(sb.ToString());
				addPoiObjects(rs, res, mapObjectStore);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
			finally
			{
				if (rs != null) try { rs.close(); }
					catch (Exception) { }
			}
			return res;
		}
		
		/// <summary>
		/// Returns a new list filled by addMapObjects for one cluster id.
		/// </summary>
		public virtual VectorNS<Poi> getMapObjects(int clusterLevel, long clusterId, IMapObjectStore mapObjectStore)
		{
			var res = new VectorNS<Poi>();
			addMapObjects(res, clusterLevel, clusterId, mapObjectStore);
			return res;
		}
		
		/// <summary>
		/// Appends partially loaded objects whose column for this level equals clusterId. An id of
		/// -1 runs no query; -1 is the value setPoiVisibilityToLevel0 writes and that the other
		/// level filters exclude with &gt; -1.
		/// </summary>
		public virtual void addMapObjects(VectorNS<Poi> mapObjects, int clusterLevel, long clusterId, IMapObjectStore mapObjectStore)
		{
			if (clusterId != -1)
			{
				StringBuilder sb = new StringBuilder();
				addSelectColumnNamesPartial(sb);
				sb.append(" WHERE ");
				sb.append(SqlHelper.whereFragment(tPointIndex.clusterIndexBaseName + clusterLevel + " = ?", clusterId));
				IResultSet rs = null;
				try
				{
					rs = mDatabase.executeQuery(sb.ToString());
					addPoiObjects(rs, mapObjects, mapObjectStore);
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
				finally
				{
					if (rs != null) try { rs.close(); }
						catch (Exception) { }
				}
			}
		}
		
		/// <summary>
		/// Appends fully queried objects whose column for this level lies in the inclusive range
		/// clusterAddressStart to clusterAddressStart + range. For example, start 1000 and range 15
		/// matches 1000 through 1015.
		/// </summary>
		public virtual void addMapObjects(VectorNS<Poi> mapObjects, int clusterLevel, long clusterAddressStart, long range, IMapObjectStore mapObjectStore)
		{
			StringBuilder sb = new StringBuilder();
			addSelectColumnNamesWithoutChildBlob(sb);
			sb.append(" WHERE ");
			sb.append(SqlHelper.whereFragment(tPointIndex.clusterIndexBaseName + clusterLevel + " >= ?", clusterAddressStart));
			sb.append(" AND ");
			sb.append(SqlHelper.whereFragment(tPointIndex.clusterIndexBaseName + clusterLevel + " <= ?", clusterAddressStart + range));
			// Sorting by cluster index and then category places all objects of one cluster and
			// category next to each other. saveDbBlobClusterCache needs that input order to build
			// one blob per pair.
			sb.append(" ORDER BY ClusterIndex" + clusterLevel + " ASC, Category ASC");
			IResultSet rs = null;
			try
			{
				rs = mDatabase.executeQuery(sb.ToString());
				addPoiObjects(rs, mapObjects, mapObjectStore);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
			finally
			{
				if (rs != null) try { rs.close(); }
					catch (Exception) { }
			}
		}
		
		/// <summary>
		/// Writes a Poi to a data-output-stream.
		/// </summary>
		/// <param name="poi">POI.</param>
		/// <param name="out2">Out2.</param>
		public virtual void writePoi(Poi poi, DataOutputStream out2)
		{
			// Record layout, which readPoi must read in the same order: the UUID as two longs (16
			// bytes), then latitude, longitude and altitude as 4-byte floats (12 bytes). Next come
			// one type byte, a 4-byte category, a 4-byte child count only for clusters, and the
			// name as a two-byte length plus modified UTF-8 bytes. A POI named Cafe takes 16 + 12
			// + 1 + 4 + 2 + 4 = 39 bytes.
			try
			{
				out2.writeLong(poi.getUuid().getMostSignificantBits());
				out2.writeLong(poi.getUuid().getLeastSignificantBits());
				// Coordinates are narrowed from double to float, so values read back from a blob
				// carry float precision, unlike the REAL columns of tPointIndex.
				out2.writeFloat((float)poi.getPosition().getCoordinate().getLatitude());
				out2.writeFloat((float)poi.getPosition().getCoordinate().getLongitude());
				out2.writeFloat((float)poi.getPosition().getCoordinate().getAltitude());
				// Only the low 8 bits of the type value are written, and readPoi gets it back
				// through the signed readByte. Values 0 to 127 round-trip unchanged.
				out2.writeByte(poi.getType().value);
				out2.writeInt(poi.getCategory());
				// The child count field exists only for clusters. readPoi decides from the type
				// byte whether to read it, so this branch and the one in readPoi must match.
				if (poi.getType() == MapObject.MetaType.POICLUSTER)
				{
					out2.writeInt(poi.getOverallChildCount());
				}
				string name = poi.getName();
				if (name != null)
				{
					out2.writeUTF(name);
				}
				else
				{
					// A zero length is written in place of the name so readPoi can still call
					// readUTF; writeUTF prefixes the text with a two-byte length, so a null name
					// is encoded like an empty name.
					out2.writeShort(0); // dummy, because UTF string always starts
					// with a two-byte length
				}
			}
			catch (IOException err)
			{
				err.printStackTrace();
			}
		}

		/// <summary>
		/// Reads a POI from a data-input-stream.
		/// </summary>
		/// <returns>The POI read.</returns>
		/// <param name="in2">The data-input-stream.</param>
		/// <param name="mapObjectStore">Map object store.</param>
		public virtual Poi readPoi(DataInputStream in2, IMapObjectStore mapObjectStore)
		{
			// Reads one record in writePoi's layout and builds a partially loaded POI or cluster
			// with no parent, cluster indices or properties, marked clean and already stored. A
			// null name, written as a zero length, comes back as an empty string. An I/O error,
			// including a record cut short, is printed and gives null.
			Poi res = null;
			try
			{
				long start = System.SystemJava.currentTimeMillis();
				long uuidMSB = in2.readLong();
				long uuidLSB = in2.readLong();
				float latitude = in2.readFloat();
				float longitude = in2.readFloat();
				float altitude = in2.readFloat();
				MapObject.MetaType type = MapObject.MetaType.fromInt(in2.readByte());
				int category = in2.readInt();
				int overallChildCount = 0;
				if (type == MapObject.MetaType.POICLUSTER)
				{
					overallChildCount = in2.readInt();
				}
				string name = in2.readUTF();
				long time = System.SystemJava.currentTimeMillis() - start;
				
				Coordinate coord = new Coordinate(latitude, longitude, altitude);
				GeoPoint gp = new GeoPoint(coord);
				UUID uuid = new UUID(uuidMSB, uuidLSB);
				if (type == MapObject.MetaType.POI)
				{
					res = new Poi(uuid, null, null, type, category, name, null, gp, MapObject.DataSource.UNKNOWN, null);
				}
				else
					if (type == MapObject.MetaType.POICLUSTER)
					{
						res = new PoiCluster(uuid, null, null, type, category, name, null, overallChildCount, null, gp);
					}
				res.setIsDirty(false);
				res.setIsAlreadyStoredInDatabase(true);
				res.setCompletelyLoaded(false);
				res.setSourceMapObjectStore(mapObjectStore);
				
				time = System.SystemJava.currentTimeMillis() - start;
			}
			catch (IOException err)
			{
				err.printStackTrace();
			}
			return res;
		}
		
		/// <summary>
		/// Adds the MapObjects from point index blobs.
		/// </summary>
		/// <param name="mapObjects">Map objects.</param>
		/// <param name="clusterLevel">Cluster level.</param>
		/// <param name="clusterAddresses">Cluster addresses.</param>
		/// <param name="loadPartially">If set to <c>true</c> load partially.</param>
		/// <param name="mapObjectStore">Map object store.</param>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects,
		                                                 int clusterLevel, VectorNS<ClusterAddressSet> clusterAddresses, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			// Same query without a category filter.
			addMapObjectsFromPointIndex(mapObjects, clusterLevel, clusterAddresses, null, loadPartially, mapObjectStore);
		}
		
		/// <summary>
		/// Appends objects whose column for this level falls within any of the given address sets,
		/// optionally limited to the listed categories. It has no try block, so a failing query or
		/// parse setup propagates to the caller.
		/// </summary>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects,
		                                                 int clusterLevel, VectorNS<ClusterAddressSet> clusterAddresses, VectorNS<Integer> categories, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			StringBuilder sb = new StringBuilder();
			loadPartially = false;
			if (loadPartially)
			{
				addSelectColumnNamesPartial(sb);
			}
			else
			{
				addSelectColumnNamesWithoutChildBlob(sb);
			}
			sb.append(" WHERE ");
			// The range condition for all address sets comes from
			// SqlHelper.betweenClusterAddressFragment applied to the level's column, such as
			// ClusterIndex5 for level 5.
			sb.append(SqlHelper.betweenClusterAddressFragment(tPointIndex.clusterIndexBaseName + clusterLevel, clusterAddresses));
			if (categories != null)
			{
				sb.append(" AND ");
				sb.append(SqlHelper.inFragment(tPointIndex.categoryName, categories));
			}
			sb.append(";");
			string sql = sb.ToString();
			IResultSet rs = mDatabase.executeQuery(sql);
			addPoiObjects(rs, mapObjects, mapObjectStore);
			rs.close();
		}
		
		/// <summary>
		/// Appends objects of this level inside the box, optionally restricted to categories.
		/// loadPartially selects the eight partial columns instead of the full list, and
		/// addPoiObjects picks the matching parser by column count. Query errors propagate to the
		/// caller.
		/// </summary>
		public virtual void addMapObjectsFromPointIndex(VectorNS<Poi> mapObjects,
		                                                 int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories, bool loadPartially, IMapObjectStore mapObjectStore)
		{
			StringBuilder sb = new StringBuilder();
			if (loadPartially)
			{
				addSelectColumnNamesPartial(sb);
			}
			else
			{
				addSelectColumnNamesWithoutChildBlob(sb);
			}
			sb.append(" WHERE ");
			// Keeps only rows present at this level, e.g. "(ClusterIndex3>-1) AND " for level 3,
			// before the bounding box condition.
			sb.append("(" + tPointIndex.clusterIndexBaseName + clusterLevel + ">" + -1 + ") AND ");
			
			sb.append(SqlHelper.inBoundingBoxFragment(tPointIndex.latitudeName, tPointIndex.longitudeName, boundingBox));
			if (categories != null)
			{
				sb.append(" AND ");
				sb.append(SqlHelper.inFragment(tPointIndex.categoryName, categories));
			}
			sb.append(";");
			string sql = sb.ToString();
			IResultSet rs = mDatabase.executeQuery(sql);
			addPoiObjects(rs, mapObjects, mapObjectStore);
			rs.close();
		}
		
		/// <summary>
		/// Reads from the blob cache without a category filter.
		/// </summary>
		public virtual void addMapObjectsFromDbBlobCache(VectorNS<Poi> pois, int clusterLevel, long clusterAddress, IMapObjectStore mapObjectStore)
		{
			addMapObjectsFromDbBlobCache(pois, clusterLevel, clusterAddress, null, mapObjectStore);
		}
		
		/// <summary>
		/// Decodes every blob stored for one cluster address at one level and appends the objects
		/// to pois. Each blob is a back-to-back sequence of writePoi records, read until the stream
		/// has no bytes left. Objects from blobs are partially loaded, so loadCompletely must fill
		/// them before their cluster indices, properties or parent IDs are used. An error is
		/// printed and keeps the objects added so far.
		/// </summary>
		public virtual void addMapObjectsFromDbBlobCache(VectorNS<Poi> pois, int clusterLevel, long clusterAddress, VectorNS<Integer> categories, IMapObjectStore mapObjectStore)
		{
			if (pois != null && isDbOpen())
			{
				// The level picks the table, so level 3 reads tClusterBlobCache3.
				string table = tClusterBlobCache.tableName + clusterLevel;
				try
				{
					StringBuilder sb = new StringBuilder();
					sb.append("SELECT ");
					sb.append(tClusterBlobCache.blobName);
					sb.append(" FROM ");
					sb.append(table);
					sb.append(" WHERE ");
					// The address is written straight into the statement as a number, giving e.g.
					// "ClusterIndex = 4711".
					sb.append(tClusterBlobCache.clusterIndexName + " = " + clusterAddress);
					if (categories != null)
					{
						sb.append(" AND ");
						sb.append(tClusterBlobCache.categoryName);
						// Builds "Category IN (3,7)" for categories 3 and 7: each value is
						// followed by a comma, and the last comma is then removed.
						sb.append(" IN (");
						foreach (Integer category in categories)
						{
							int c = (int)category;
							sb.append(c + ",");
						}
						sb.deleteCharAt(sb.Length() - 1);
						sb.append(")");
					}
					long start = System.SystemJava.currentTimeMillis();
					IResultSet rs1 = mDatabase.executeQuery(sb.ToString());
					// Each matching row, one per stored category of the address, contributes its
					// blob, and objects from all rows are appended in result order.
					while (rs1.moveNext())
					{
						byte[] buf = rs1.getBytes(1 + Database.TABLE_INDEX_OFFSET);
						long time = System.SystemJava.currentTimeMillis() - start;
						DataInputStream in2 = new DataInputStream(new ByteArrayInputStream(buf));
						// Records are read one after another from the same stream; null results
						// are not appended.
						while (in2.available() > 0)
						{
							Poi mapObject = readPoi(in2, mapObjectStore);
							if (mapObject != null)
							{
								pois.addElement(mapObject);
							}
						}
					}
					rs1.close();
					long time2 = System.SystemJava.currentTimeMillis() - start;
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
			}
		}
		
		/// <summary>
		/// Packs a list of objects into blobs, one per run of consecutive objects sharing the same
		/// cluster index for this level and the same category, and inserts each blob into the
		/// level's tClusterBlobCacheN table. The list must already be ordered by cluster index and
		/// category, as the range overload of addMapObjects returns it; otherwise one pair is split
		/// over several rows.
		/// </summary>
		public virtual void saveDbBlobClusterCache(int clusterLevel, long clusterId, VectorNS<Poi> pois)
		{
			string tableName = tClusterBlobCache.tableName + clusterLevel;
			long clusterIndex = -1;
			int category = -1;
			int poiCount = 0;
			ByteArrayOutputStream arrOut = null;
			DataOutputStream out2 = null;
			try
			{
				foreach (Poi poi in pois)
				{
					if (category == -1)
					{
						category = poi.getCategory();
					}
					// A change of cluster index or category closes the current run. Example with
					// pairs (5,3), (5,3), (5,4), (7,4): the third object closes (5,3) as a blob of
					// 2 and the fourth closes (5,4) with 1. (7,4) is written after the loop with
					// 1. The counters grow by 3 blobs and 4 objects, with a maximum of 2.
					if (poi.getClusterIndexForLevel(clusterLevel) != clusterIndex || poi.getCategory() != category)
					{
						// Nothing is buffered before the first object, so only a run with at least
						// one object becomes a row.
						if (poiCount > 0)
						{
							out2.flush();
							out2.close();
							arrOut.flush();
							arrOut.close();
							ContentValues cv = new ContentValues();
							cv.put(tClusterBlobCache.clusterIndexName, clusterIndex);
							cv.put(tClusterBlobCache.categoryName, category);
							cv.put(tClusterBlobCache.blobName, arrOut.toByteArray());
							mDatabase.insert(tableName, cv);
							clusterCount = clusterCount+1;
							clusterPoiCount = clusterPoiCount+poiCount;
							clusterPoiCountMax = System.MathJava.max(poiCount, clusterPoiCountMax);
							poiCount = 0;
						}
						// Each run gets a fresh buffer. toByteArray above is called after close,
						// which a ByteArrayOutputStream still allows.
						arrOut = new ByteArrayOutputStream();
						out2 = new DataOutputStream(arrOut);
						clusterIndex = poi.getClusterIndexForLevel(clusterLevel);
						category = poi.getCategory();
					}
					writePoi(poi, out2);
					poiCount++;
				}
				// The last run has no following change to close it, so it is flushed here. With an
				// empty list, out2 is still null at this point, the exception is printed, and no
				// row is inserted.
				out2.flush();
				out2.close();
				arrOut.flush();
				arrOut.close();
				ContentValues cvLast = new ContentValues();
				cvLast.put(tClusterBlobCache.clusterIndexName, clusterIndex);
				cvLast.put(tClusterBlobCache.categoryName, category);
				cvLast.put(tClusterBlobCache.blobName, arrOut.toByteArray());
				mDatabase.insert(tableName, cvLast);
				clusterCount = clusterCount+1;
				clusterPoiCount = clusterPoiCount+poiCount;
				clusterPoiCountMax = System.MathJava.max(poiCount, clusterPoiCountMax);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}

		/// <summary>
		/// Sets ChildIds to null through update with an empty selection string and no arguments.
		/// </summary>
		public virtual void dropChildIds()
		{
			ContentValues cv = new ContentValues();
			cv.put(tPointIndex.childIdsName, (byte[]) null);
			try
			{
				mDatabase.update(tPointIndex.tableName, cv, "", EmptyStringArray);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}

		public virtual void dropDataSourceInfo()
		{
			ContentValues cv = new ContentValues();
			cv.put(tPointIndex.dataSourceName, "");
			cv.put(tPointIndex.dataSourceIdName, "");
			try
			{
				// Sets DataSource and DataSourceId to NULL on every row of tPointIndex; the
				// statement has no WHERE clause.
				string sql = "UPDATE tPointIndex SET DataSource=NULL, DataSourceId=NULL";
				mDatabase.executeSql(sql);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}

		/// <summary>
		/// Loads the completely.
		/// </summary>
		/// <param name="mapObject">Map object.</param>
		public virtual void loadCompletely(MapObject mapObject)
		{
			// Fills a partially loaded object in place: parent ID, cluster indices, properties,
			// and the data source or child IDs are read from the completion columns by ID. When no
			// row matches, moveNext is false and the object is left as it was.
			if (mapObject != null && isDbOpen())
			{
				StringBuilder sb = new StringBuilder();
				addSelectColumnNames(sb, tPointIndex.tableName, tPointIndex.Completion.columnNamesCompletion);
				sb.append(" WHERE ");
				sb.append(SqlHelper.whereFragment("ID = ?", mapObject.getUuid().ToString()));
				IResultSet rs = null;
				try
				{
					rs = mDatabase.executeQuery(sb.ToString());
					if (rs.moveNext())
					{
						parseCompletionPoiObject(rs, mapObject);
					}
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
				finally
				{
					if (rs != null) try { rs.close(); }
						catch (Exception) { }
				}
			}
		}

		#endregion

		#region Insert/Update

		/// <summary>
		/// Saves or updates the given MapObject.
		/// </summary>
		/// <param name="mapObject">MapObject to save or update.</param>
		public virtual void saveOrUpdateMapObject(MapObject mapObject)
		{
			// Full save to tPointIndex without forcing, so only dirty column groups are written.
			saveOrUpdateMapObject(mapObject, null, false, false);
		}

		/// <summary>
		/// Full save into the given table; a null table name means tPointIndex.
		/// </summary>
		public override void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool forceWrite)
		{
			saveOrUpdateMapObject(mapObject, tableName, false, forceWrite);
		}

		/// <summary>
		/// Saves or updates the given MapObject.
		/// </summary>
		/// <param name="mapObject">MapObject to save or update.</param>
		public virtual void saveOrUpdateMapObject(MapObject mapObject, string tableName, bool savePartial, bool forceWrite)
		{
			// For a cluster, its direct children are saved first, recursively, so nested clusters
			// store their whole subtree before the cluster row itself.
			if (mapObject != null)
			{
				if (mapObject.getType() == MapObject.MetaType.POICLUSTER)
				{
					PoiCluster cluster = (PoiCluster)mapObject;
					if (cluster.getDirectChilds() != null)
					{
						foreach (MapObject child in cluster.getDirectChilds())
						{
							saveOrUpdateMapObject(child, tableName, savePartial, forceWrite);
						}
					}
				}
				// PoiCluster is a Poi too, so clusters also reach saveOrUpdatePoi here after their
				// children.
				if (mapObject is Poi)
				{
					saveOrUpdatePoi((Poi)mapObject, tableName, savePartial, forceWrite);
				}
			}
		}

		#endregion

		#region Index

		/// <summary>
		/// Drops the per-level cluster indices (named like their columns),
		/// tPointIndexLatitudeLongitudeIndex and tPointIndexNameIndex inside one transaction. The
		/// first failure skips the remaining drops without a message, and the transaction is ended
		/// with true in every case.
		/// </summary>
		public virtual void dropIndices()
		{
			if (mDatabase != null)
			{
				string tableName = tPointIndex.tableName;
				string latLonIndexName = tableName + "LatitudeLongitudeIndex";
				string nameIndexName = tableName + "NameIndex";
				try
				{
					mDatabase.beginTransaction();
					
					// The level loop includes getMaxClusterLevel, so a maximum of 9 covers ten
					// indices, ClusterIndex0 to ClusterIndex9.
					for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						mDatabase.executeSql(SqlHelper.dropIndexStatement(tPointIndex.clusterIndexBaseName + i, true));
					}
					mDatabase.executeSql(SqlHelper.dropIndexStatement(latLonIndexName, true));
					mDatabase.executeSql(SqlHelper.dropIndexStatement(nameIndexName, true));
				}
				catch (Exception)
				{
				}
				finally
				{
					try
					{
						mDatabase.endTransaction(true);
					}
					catch (Exception) { }
				}
			}
		}

		/// <summary>
		/// Creates one index per level column (index ClusterIndex2 on column ClusterIndex2),
		/// tPointIndexLatitudeLongitudeIndex on the coordinate pair, and an index named ParentID on
		/// ParentID. A failure silently ends the sequence, and the transaction is ended with true
		/// either way.
		/// </summary>
		public virtual void createIndices()
		{
			if (mDatabase != null)
			{
				string tableName = tPointIndex.tableName;
				string latLonIndexName = tableName + "LatitudeLongitudeIndex";
				try
				{
					mDatabase.beginTransaction();
					for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						mDatabase.executeSql(SqlHelper.createIndexStatement(tableName, new string[]{tPointIndex.clusterIndexBaseName + i}, tPointIndex.clusterIndexBaseName + i, true));
					}
					mDatabase.executeSql(SqlHelper.createIndexStatement(tableName, new string[]{tPointIndex.latitudeName, tPointIndex.longitudeName}, latLonIndexName, true));
					mDatabase.executeSql(SqlHelper.createIndexStatement(tableName, new string[]{tPointIndex.parentIdName}, tPointIndex.parentIdName, true));
				}
				catch (Exception)
				{
				}
				finally
				{
					try
					{
						mDatabase.endTransaction(true);
					}
					catch (Exception) { }
				}
			}
		}

		#endregion

		#region to get rid of

		/// <summary>
		/// Creates the meta table, the point table, the phoneme table and the indices inside one
		/// transaction; with reInit, the three tables and the indices are dropped first. Once the
		/// version row is inserted, any later failure in this block closes the database and deletes
		/// its file. A failure before that point is ignored.
		/// </summary>
		public override void initDataStructure(bool reInit)
		{
			if (isDbOpen())
			{
				mDatabase.beginTransaction();
				
				string poiIndexTableName = tPointIndex.tableName;
				
				bool deleteOnExc = false;
				if (reInit)
				{
					try
					{
						mDatabase.executeSql(SqlHelper.dropTableStatement(tDbSchemeMetaInfo.tableName, true));
						mDatabase.executeSql(SqlHelper.dropTableStatement(tPointIndexPhonemes.tableName, true));
						mDatabase.executeSql(SqlHelper.dropTableStatement(tPointIndex.tableName, true));
						dropIndices();
					}
					catch (Exception err)
					{
						err.printStackTrace();
					}
				}
				try
				{
					mDatabase.executeSql(SqlHelper.createTableStatement(tDbSchemeMetaInfo.tableName, tDbSchemeMetaInfo.columnNames, tDbSchemeMetaInfo.columnTypes, false));
					// Stores 2 as the scheme version in the meta table's single column.
					mDatabase.executeSql(SqlHelper.insertStatement(tDbSchemeMetaInfo.tableName, tDbSchemeMetaInfo.columnNames, new object[]{2}));
					// From here on, an exception means the meta row exists but the rest of the
					// schema may not, which leads to the file deletion below.
					deleteOnExc = true;
					
					mDatabase.executeSql(SqlHelper.createTableStatement(poiIndexTableName, tPointIndex.columnNames, tPointIndex.columnTypes, true));
					string sql4 = SqlHelper.createTableStatement(tPointIndexPhonemes.tableName, tPointIndexPhonemes.columnNames, tPointIndexPhonemes.columnTypes, false, true);
					mDatabase.executeSql(sql4);
					createIndices();
				}
				catch (Exception)
				{
					if (deleteOnExc)
					{
						mDatabase.close();
						File file = new File(mDatabase.getDbFilename());
						file.delete();
					}
				}
		        
				mDatabase.endTransaction(true);
			}
		}

		public virtual void deleteAllClusterMapObjects()
		{
			deleteAllClusterMapObjects(null, -1);
		}

		/// <summary>
		/// Deletes rows of tPointIndex, optionally only inside a bounding box. A positive level
		/// removes rows with ClusterIndexN &gt; -1, and level 0 or below removes rows with
		/// ClusterIndex0 = -1. The no-argument overload gives: DELETE FROM tPointIndex WHERE ID IN
		/// (SELECT ID FROM tPointIndex WHERE ClusterIndex0=-1);
		/// </summary>
		public virtual void deleteAllClusterMapObjects(BoundingBox boundingBox, int clusterLevel)
		{
			StringBuilder sb = new StringBuilder();
			sb.append("DELETE FROM ");
			sb.append(tPointIndex.tableName);
			sb.append(" WHERE ID IN (SELECT ID FROM ");
			sb.append(tPointIndex.tableName);
			sb.append(" WHERE ");
			if (boundingBox != null)
			{
				sb.append(SqlHelper.inBoundingBoxFragment(tPointIndex.latitudeName, tPointIndex.longitudeName, boundingBox));
				sb.append(" AND ");
			}
			if (clusterLevel > 0)
			{
				sb.append(tPointIndex.clusterIndexBaseName);
				sb.append(clusterLevel);
				sb.append(">" + -1 +");");
			}
			else
			{
				sb.append( tPointIndex.clusterIndexBaseName+"0");
				sb.append("=" + -1 +");");
			}
			try
			{
				mDatabase.executeSql(sb.ToString());
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}

		/// <summary>
		/// Sets every level column from 1 up to the maximum to -1 on all rows, leaving
		/// ClusterIndex0 as it is. With a maximum level of 2, the statement is UPDATE tPointIndex
		/// SET ClusterIndex1 = -1, ClusterIndex2 = -1.
		/// </summary>
		public virtual void setPoiVisibilityToLevel0()
		{
			StringBuilder sb = new StringBuilder();
			sb.append("UPDATE ");
			sb.append(tPointIndex.tableName);
			sb.append(" SET ");
			for (int i = 1; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
				sb.append(tPointIndex.clusterIndexBaseName + i + " = " + -1 + ", ");

			// Cuts off the two trailing characters ", " left by the loop.
			sb.delete(sb.Length() - 2, sb.Length());
			try
			{
				mDatabase.executeSql(sb.ToString());
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}
		
		/// <summary>
		/// In one transaction, deletes every row whose Type is 2, reloads every row whose Type is
		/// 1, recomputes each object's index for every level from its position, and saves it back
		/// to tPointIndex. Any failure is printed and the transaction is ended with false.
		/// </summary>
		public virtual void deletePoiClustersAndResetPoiVisibility(IMapObjectStore mapObjectStore)
		{
			IResultSet rs = null;
			try
			{
				mDatabase.beginTransaction();
				deleteAllClusters();
				string where = SqlHelper.whereFragment(tPointIndex.typeName + "=?", "1");
				StringBuilder sb = new StringBuilder();
				addSelectColumnNamesWithoutChildBlob(sb);
				sb.append(" WHERE " + where);
				rs = mDatabase.executeQuery(sb.ToString());
				VectorNS<Poi> mapObjects = new VectorNS<Poi>();
				addPoiObjects(rs, mapObjects, mapObjectStore);
				foreach (Poi poi in mapObjects)
				{
					// Levels run from 0 through getMaxClusterLevel inclusive, matching the columns
					// saveOrUpdatePoi writes.
					for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
					{
						poi.updateClusterIndexForLevelWithPosition(i);
					}
					saveOrUpdateMapObject(poi);
				}
				mDatabase.endTransaction(true);
			}
			catch (Exception err)
			{
				err.printStackTrace();
				try { mDatabase.endTransaction(false); }
				catch (Exception) { }
			}
			finally
			{
				if (rs != null) try { rs.close(); }
					catch (Exception) { }
			}
		}
		
		/// <summary>
		/// Deletes rows inside the box that have Type 2 and a non-negative index at the given
		/// level, in its own transaction. On error the transaction is ended with false.
		/// </summary>
		public virtual void deletePoiClusters(BoundingBox bb, int clusterLevel)
		{
			try
			{
				mDatabase.beginTransaction();
				
				string tableName = tPointIndex.tableName;
				string where = SqlHelper.inBoundingBoxFragment(tPointIndex.latitudeName, tPointIndex.longitudeName, bb)
					+ " AND "
						+ SqlHelper.whereFragment(tPointIndex.clusterIndexBaseName + clusterLevel + " >= ?", "0")
						+ " AND "
						+ SqlHelper.whereFragment(tPointIndex.typeName + " = ?", "2");
					mDatabase.executeSql(SqlHelper.deleteStatement(tableName, where));
				mDatabase.endTransaction(true);
			}
			catch (Exception err)
			{
				err.printStackTrace();
				try { mDatabase.endTransaction(false); }
				catch (Exception) { }
			}
		}
		
		/// <summary>
		/// Counts non-null ID values in the named table, so the table needs an ID column, as
		/// tPointIndex and tPointIndexPhonemes have. A null name, a missing database or a query
		/// error gives 0.
		/// </summary>
		public virtual int getRowCount(string tableName)
		{
			int res = 0;
			if (tableName != null && mDatabase != null)
			{
				IResultSet rs = null;
				try
				{
					rs = mDatabase.executeQuery("SELECT Count(" + tPointIndex.idName + ") FROM " + tableName);
					rs.moveNext();
					res = rs.getInt(1 + Database.TABLE_INDEX_OFFSET);
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
				finally
				{
					if (rs != null) try { rs.close(); }
							catch (Exception) { }
					}
			}
			return res;
		}
		
		/// <summary>
		/// Number of rows in tPointIndex, counted by getRowCount.
		/// </summary>
		public virtual int getPoiCount()
		{
			return getRowCount(tPointIndex.tableName);
		}
		
		public virtual void saveOrUpdateTrack(MapTrack track)
		{
			if (track != null)
			{
				track.isDirty();
			}
		}
		
		/// <summary>
		/// Writes one object to tableName (tPointIndex when null) only if it is dirty or forceWrite
		/// is set. Only column groups whose dirty flag is set are written, while forceWrite
		/// includes every group. savePartial skips cluster indices, properties, parent, data source
		/// and child IDs. An object not yet stored, or any forced write, is inserted; otherwise the
		/// row with its UUID is updated. Objects without a position are ignored.
		/// </summary>
		public virtual void saveOrUpdatePoi(Poi poi, string tableName, bool savePartial, bool forceWrite)
		{
			if (poi != null && poi.getPosition() != null)
			{
				if (poi.isDirty() || forceWrite)
				{
					if (tableName == null)
					{
						tableName = tPointIndex.tableName;
					}
					ContentValues cv = new ContentValues();
					// Cluster indices are written only in full saves, and then only when their
					// dirty flag or forceWrite is set.
					if (!savePartial)
					{
						if (poi.isClusterIndexDirty() || forceWrite)
						{
							// One value per level, 0 through the maximum, into ClusterIndex0
							// upward; the schema defines columns only up to ClusterIndex9.
							for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
							{
								cv.put(tPointIndex.clusterIndexBaseName + i, poi.getClusterIndexForLevel(i));
							}
						}
					}
					// savePartial writes position, type, category and name whatever their dirty
					// flags say.
					if (savePartial || poi.isPositionDirty() || forceWrite)
					{
						Coordinate coord = poi.getPosition().getCoordinate();
						cv.put(tPointIndex.latitudeName, coord.getLatitude());
						cv.put(tPointIndex.longitudeName, coord.getLongitude());
						cv.put(tPointIndex.altitudeName, (double)coord.getAltitude());
				}
				if (savePartial || poi.isMapObjectDataDirty() || forceWrite)
				{
					cv.put(tPointIndex.typeName, poi.getType().value);
					cv.put(tPointIndex.categoryName, poi.getCategory());
				}
				if (!savePartial)
				{
					if (poi.isPropertiesDirty() || forceWrite)
					{
						cv.put(tPointIndex.propertiesName, poi.getPropertiesAsJsonString());
					}
				}
				if (!savePartial)
				{
					if (poi.isParentIdDirty() || forceWrite)
					{
						cv.put(tPointIndex.parentIdName, poi.getParentId() != null ? poi.getParentId().ToString() : (string) null);
					}
				}
				if (!savePartial)
				{
					if (poi.isDataSourceDirty() || forceWrite)
					{
						cv.put(tPointIndex.dataSourceName, poi.getDataSource().value);
						cv.put(tPointIndex.dataSourceIdName, poi.getDataSourceId());
					}
				}
				// Clusters also store their overall child count. A full save adds their direct
				// child UUIDs packed into bytes, which getDirectChildIds and
				// parseCompletionPoiObject unpack.
				if (poi.getType() == MapObject.MetaType.POICLUSTER)
				{
					PoiCluster cluster = (PoiCluster)poi;
					if (savePartial || cluster.isMapObjectDataDirty() || forceWrite)
					{
						cv.put(tPointIndex.childCountName, cluster.getOverallChildCount());
						if (!savePartial)
						{
							cv.put(tPointIndex.childIdsName, SqlHelper.uuidCollectionToBytes(cluster.getDirectChildIds()));
						}
					}
				}
				// Phoneme data goes to the separate tPointIndexPhonemes table, so it is collected
				// in its own ContentValues.
				ContentValues cv2 = new ContentValues();
				if (savePartial || poi.isNameDirty() || forceWrite)
				{
					cv.put(tPointIndex.nameName, poi.getName());
				}
				// A phoneme is computed only when the name changed, for non-cluster objects with a
				// non-null name that contains no '{'. forceWrite alone does not produce one.
				if (poi.isNameDirty() && poi.getType() != MapObject.MetaType.POICLUSTER
						&& poi.getName() != null && poi.getName().IndexOf('{') < 0)
				{
					string phoneme = Phonemes.fromString(poi.getName());
					cv2.put(tPointIndexPhonemes.phonemeName, phoneme);
				}
				// Every write, partial or not, refreshes Modified with the current time in
				// milliseconds.
				cv.put(tPointIndex.modifiedName, System.SystemJava.currentTimeMillis());
				// forceWrite inserts even for stored objects, as rewritePoiTable does when copying
				// objects into its temporary table.
				if (!poi.isAlreadyStoredInDatabase() || forceWrite)
				{
					cv.put(tPointIndex.idName, poi.getUuid().ToString());
					mDatabase.insert(tableName, cv);
					if (cv2.size() > 0)
					{
						cv2.put(tPointIndexPhonemes.idName, poi.getUuid().ToString());
						mDatabase.insert(tPointIndexPhonemes.tableName, cv2);
					}
					poi.setIsAlreadyStoredInDatabase(true);
				}
				else
				{
					// Updates address the row by UUID, so the ID column is not part of cv in this
					// branch.
					mDatabase.updateWithId(tableName, cv, poi.getUuid().ToString());
					if (cv2.size() > 0)
					{
						try
						{
							mDatabase.updateWithId(tPointIndexPhonemes.tableName, cv2, poi.getUuid().ToString());
						}
						catch (Exception)
						{
							// If updating the phoneme row throws, the row is inserted instead with
							// its ID added.
							cv2.put(tPointIndexPhonemes.idName, poi.getUuid().ToString());
							mDatabase.insert(tPointIndexPhonemes.tableName, cv2);
						}
					}
				}
					// The dirty flag is cleared only after a full save into tPointIndex. A partial
					// save or a write into another table leaves it set, so a later normal save
					// still writes the object.
					if (!savePartial && tableName.Equals(tPointIndex.tableName))
					{
						poi.setIsDirty(false);
					}
				}
			}
		}
		
		/// <summary>
		/// Removes a stored POI or cluster by ID from tPointIndex, and rows with the same ID from
		/// tPointIndexPhonemes. Objects not yet stored are left alone.
		/// </summary>
		public virtual void deleteMapObject(MapObject mapObject)
		{
			if (mDatabase != null && mapObject != null && mapObject.isAlreadyStoredInDatabase())
			{
				string tableName = null;
				string where = null;
				if (mapObject.getType() == MapObject.MetaType.POI || mapObject.getType() == MapObject.MetaType.POICLUSTER)
				{
					tableName = tPointIndex.tableName;
					where = SqlHelper.whereFragment("ID=?", mapObject.getUuid().ToString());
				}
				mDatabase.executeSql(SqlHelper.deleteStatement(tableName, where));
				mDatabase.executeSql(SqlHelper.deleteStatement(tPointIndexPhonemes.tableName, where));
			}
		}
		
		/// <summary>
		/// Deletes every tPointIndex row whose Type is 2.
		/// </summary>
		public virtual void deleteAllClusters()
		{
			if (mDatabase != null)
			{
				string tableName = tPointIndex.tableName;
				string where = SqlHelper.whereFragment(tPointIndex.typeName + "=?", "2");
				mDatabase.executeSql(SqlHelper.deleteStatement(tableName, where));
			}
		}

		/// <summary>
		/// Returns a new list filled by addPoiObjects from the given result set.
		/// </summary>
		public virtual VectorNS<Poi> getPoiObjects(IResultSet resultSet, IMapObjectStore mapObjectStore)
		{
			VectorNS<Poi> res = new VectorNS<Poi>();
			addPoiObjects(resultSet, res, mapObjectStore);
			return res;
		}
		
		/// <summary>
		/// Parses each row, sets its source store and appends it; rows that parse to null are
		/// skipped. A null result set or list does nothing.
		/// </summary>
		public virtual void addPoiObjects(IResultSet resultSet, VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore)
		{
			if (resultSet != null && mapObjects != null)
			{
				long count = 0;
				long readTime = 0;
				long time = System.SystemJava.currentTimeMillis();
				// The column count picks the parser: the partial list yields 8 columns and the
				// full query list 23, and 20 separates them. A new SELECT list must fall clearly
				// on one side.
				bool partialRes = resultSet.getColumnCount() < 20;
				while (resultSet.moveNext())
				{
					long then = System.SystemJava.currentTimeMillis();
					Poi poi = null;
					if (partialRes)
					{
						poi = parsePartialPoiObject(resultSet);
					}
					else
					{
						poi = parsePoiObject(resultSet);
					}
					long now = System.SystemJava.currentTimeMillis();
					count += now - then;
					if (poi != null)
					{
						poi.setSourceMapObjectStore(mapObjectStore);
						mapObjects.addElement(poi);
					}
					readTime += System.SystemJava.currentTimeMillis() - now;
				}
				long currentTime = System.SystemJava.currentTimeMillis() - time;
			}
		}
		
		public virtual VectorNS<MapObject> getTrackObjects(IResultSet resultSet)
		{
			VectorNS<MapObject> res = new VectorNS<MapObject>();
			addTrackObjects(resultSet, res);
			return res;
		}
		
		public virtual void addTrackObjects(IResultSet resultSet, VectorNS<MapObject> mapObjects)
		{
			if (resultSet != null && mapObjects != null)
			{
				while (resultSet.moveNext())
				{
					MapTrack track = parseTrackObject(resultSet);
					if (track != null)
					{
						mapObjects.addElement(track);
					}
				}
			}
		}
		
		/// <summary>
		/// Builds a completely loaded object from a columnNamesQuery row, reading by the shared
		/// 1-based positions. Only POI and cluster rows produce an object: POIs get their data
		/// source and its ID, clusters get their child count and child UUIDs. Errors are printed
		/// and give null.
		/// </summary>
		public virtual Poi parsePoiObject(IResultSet resultSet)
		{
			Poi res = null;
			try
			{
				UUID id = UUID.fromString(resultSet.getString(1 + Database.TABLE_INDEX_OFFSET));

				UUID parentId = null;
				// A null or empty ParentID means no parent.
				string parentIdStr = resultSet.getString(tPointIndex.parentIdIndex + Database.TABLE_INDEX_OFFSET);
				if (parentIdStr != null && parentIdStr.Length() > 0)
				{
					parentId = UUID.fromString(parentIdStr);
				}

				double latitude = resultSet.getDouble(tPointIndex.latitudeIndex + Database.TABLE_INDEX_OFFSET);
				double longitude = resultSet.getDouble(tPointIndex.longitudeIndex + Database.TABLE_INDEX_OFFSET);
				float altitude = (float)resultSet.getDouble(tPointIndex.altitudeIndex + Database.TABLE_INDEX_OFFSET);
				GeoPoint gp = new GeoPoint(new Coordinate(latitude, longitude, altitude));
				// One index per level from 0 to the maximum, read from consecutive columns
				// starting at ClusterIndex0 (position 2), so level 3 comes from position 5.
				long[] clusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
				int i;
				for (i = 0; i < clusterIndices.Length; i++)
				{
					clusterIndices[i] = resultSet.getLong(tPointIndex.clusterIndex0Index + i + Database.TABLE_INDEX_OFFSET);
				}
				MapObject.MetaType type = MapObject.MetaType.fromInt(resultSet.getInt(tPointIndex.typeIndex + Database.TABLE_INDEX_OFFSET));
				int category = resultSet.getInt(tPointIndex.categoryIndex + Database.TABLE_INDEX_OFFSET);
				string name = resultSet.getString(tPointIndex.nameIndex + Database.TABLE_INDEX_OFFSET);
				string properties = resultSet.getString(tPointIndex.propertiesIndex + Database.TABLE_INDEX_OFFSET);
				if (type == MapObject.MetaType.POI)
				{
					MapObject.DataSource dataSource = MapObject.DataSource.fromInt(resultSet.getInt(tPointIndex.dataSourceIndex + Database.TABLE_INDEX_OFFSET));
					string dataSourceId = resultSet.getString(tPointIndex.dataSourceIdIndex + Database.TABLE_INDEX_OFFSET);
					res = new Poi(id, parentId, clusterIndices, type, category, name, properties, gp, dataSource, dataSourceId);
				}
				else
				{
					if (type == MapObject.MetaType.POICLUSTER)
					{
						int childCount = resultSet.getInt(tPointIndex.childCountIndex + Database.TABLE_INDEX_OFFSET);
						HashSet<UUID> childIds = SqlHelper.bytesToUuidHashset(resultSet.getBytes(tPointIndex.childIdsIndex + Database.TABLE_INDEX_OFFSET));
						res = new PoiCluster(id, parentId, clusterIndices, type, category, name, properties, childCount, childIds, gp);
					}
				}
				res.setIsDirty(false);
				res.setIsAlreadyStoredInDatabase(true);
				res.setCompletelyLoaded(true);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
			return res;
		}
		
		/// <summary>
		/// Builds an object from the eight partial columns with no parent, cluster indices or
		/// properties and an UNKNOWN data source. completelyLoaded is false so that loadCompletely
		/// can fill it later. Rows of other types yield null, which addPoiObjects skips.
		/// </summary>
		public virtual Poi parsePartialPoiObject(IResultSet resultSet)
		{
			Poi res = null;
			try
			{
				UUID id = UUID.fromString(resultSet.getString(tPointIndex.Partial.idIndex + Database.TABLE_INDEX_OFFSET));
				double latitude = resultSet.getDouble(tPointIndex.Partial.latitudeIndex + Database.TABLE_INDEX_OFFSET);
				double longitude = resultSet.getDouble(tPointIndex.Partial.longitudeIndex + Database.TABLE_INDEX_OFFSET);
				float altitude = (float)resultSet.getDouble(tPointIndex.Partial.altitudeIndex + Database.TABLE_INDEX_OFFSET);
				GeoPoint gp = new GeoPoint(new Coordinate(latitude, longitude, altitude));
				MapObject.MetaType type = MapObject.MetaType.fromInt(resultSet.getInt(tPointIndex.Partial.typeIndex + Database.TABLE_INDEX_OFFSET));
				int category = resultSet.getInt(tPointIndex.Partial.categoryIndex + Database.TABLE_INDEX_OFFSET);
				string name = resultSet.getString(tPointIndex.Partial.nameIndex + Database.TABLE_INDEX_OFFSET);
				if (type == MapObject.MetaType.POI)
				{
					res = new Poi(id, null, null, type, category, name, null, gp, MapObject.DataSource.UNKNOWN, null);
				}
				else
					if (type == MapObject.MetaType.POICLUSTER)
					{
						int childCount = resultSet.getInt(tPointIndex.Partial.childCountIndex + Database.TABLE_INDEX_OFFSET);
						res = new PoiCluster(id, null, null, type, category, name, null, childCount, null, gp);
					}
				res.setIsDirty(false);
				res.setIsAlreadyStoredInDatabase(true);
				res.setCompletelyLoaded(false);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
			return res;
		}

		/// <summary>
		/// Copies the completion columns onto an existing object by the positions of
		/// columnNamesCompletion, with level i of the cluster indices at position 1 + i. POIs get
		/// data source fields and clusters get child UUIDs. The object ends clean and completely
		/// loaded, though an error is printed and may leave it partly updated.
		/// </summary>
		public virtual void parseCompletionPoiObject(IResultSet resultSet, MapObject mapObject)
		{
			try
			{
				UUID parentId = null;
				string parentIdStr = resultSet.getString(tPointIndex.Completion.parentIdIndex + Database.TABLE_INDEX_OFFSET);
				if (parentIdStr != null && parentIdStr.Length() > 0)
				{
					parentId = UUID.fromString(parentIdStr);
				}
				mapObject.setParentId(parentId);

				long[] clusterIndices = new long[ClusterAddressCalculator.getMaxClusterLevel() + 1];
				int i;
				for (i = 0; i < clusterIndices.Length; i++)
				{
					clusterIndices[i] = resultSet.getLong(tPointIndex.Completion.clusterIndex0Index + i + Database.TABLE_INDEX_OFFSET);
				}
				mapObject.setClusterIndices(clusterIndices);

				string properties = resultSet.getString(tPointIndex.Completion.propertiesIndex + Database.TABLE_INDEX_OFFSET);

				mapObject.setPropertiesAsJsonString(properties);
				if (mapObject.getType() == MapObject.MetaType.POI)
				{
					MapObject.DataSource dataSource = MapObject.DataSource.fromInt(resultSet.getInt(tPointIndex.Completion.dataSourceIndex + Database.TABLE_INDEX_OFFSET));
					mapObject.setDataSource(dataSource);
					string dataSourceId = resultSet.getString(tPointIndex.Completion.dataSourceIdIndex + Database.TABLE_INDEX_OFFSET);
					mapObject.setDataSourceId(dataSourceId);
				}
				else
					if( mapObject.getType() == MapObject.MetaType.POICLUSTER)
					{
						HashSet<UUID> childIds = SqlHelper.bytesToUuidHashset(resultSet.getBytes(tPointIndex.Completion.childIdsIndex + Database.TABLE_INDEX_OFFSET));
						((PoiCluster)mapObject).setDirectChildIds(childIds);
					}
				mapObject.setIsDirty(false);
				mapObject.setCompletelyLoaded(true);
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
		}
		
		public virtual MapTrack parseTrackObject(IResultSet resultSet)
		{
			MapTrack res = null;
			try
			{
				res = new MapTrack();
			}
			catch (Exception err)
			{
				err.printStackTrace();
			}
			return res;
		}
		
		/// <summary>
		/// Runs EXPLAIN QUERY PLAN on the given statement and prints the column names, then every
		/// row with tab-separated values, to the console.
		/// </summary>
		public virtual void explainQueryPlan(string sql)
		{
			if (mDatabase != null)
			{
				IResultSet rs = null;
				try
				{
					rs = mDatabase.executeQuery("EXPLAIN QUERY PLAN " + sql);
					foreach (string columnName in rs.getColumnNames())
					{
						System.SystemJava.out2.print(columnName + "\t");
					}
					System.SystemJava.out2.println();
					System.SystemJava.out2.println();
					{
						int cols = rs.getColumnCount();
						while (rs.moveNext())
						{
							for (int i = 0; i < cols; i++)
							{
								System.SystemJava.out2.print(rs.getString(i) + "\t");
							}
							System.SystemJava.out2.println();
						}
					}
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
				finally
				{
					if (rs != null) try { rs.close(); }
						catch (Exception) { }
				}
			}
		}
		
		/// <summary>
		/// Creates one blob table per level, from tClusterBlobCache0 up to the maximum level, each
		/// with an index on ClusterIndex named like tClusterBlobCache0_ClusterIndex. A failure on
		/// one level is printed, and the next level is still tried.
		/// </summary>
		public virtual void createDbBlobTables()
		{
			for (int i = 0; i <= ClusterAddressCalculator.getMaxClusterLevel(); i++)
			{
				try
				{
					string tableName = tClusterBlobCache.tableName + i;
					mDatabase.executeSql(SqlHelper.createTableStatement(tableName, tClusterBlobCache.columnNames, tClusterBlobCache.columnTypes, true));
					mDatabase.executeSql(SqlHelper.createIndexStatement(tableName, tClusterBlobCache.clusterIndexName, tableName + "_" + tClusterBlobCache.clusterIndexName, true));
				}
				catch (Exception err)
				{
					err.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Rebuilds tPointIndex into a temporary table and swaps it in. For each level from 0 up,
		/// every cluster address range computed for the box is read, and an object is copied only
		/// at the lowest level where its index is non-negative, so each object is written once.
		/// Rows not returned for any computed range are not copied and disappear with the old
		/// table.
		/// </summary>
		public virtual void rewritePoiTable(BoundingBox boundingBox, IMapObjectStore mapObjectStore)
		{
			try
			{
				beginTransaction();
				string tmpName = "tPointIndexTmp";
				// The temporary table uses the full tPointIndex column list, so after the rename
				// the schema is unchanged.
				mDatabase.executeSql(SqlHelper.createTableStatement(tmpName, tPointIndex.columnNames, tPointIndex.columnTypes, true));
				for (int clusterLevel = 0; clusterLevel <= ClusterAddressCalculator.getMaxClusterLevel(); clusterLevel++)
				{
					int count = 0;
					// Address sets for the box at this level. Each set holds start values and one
					// shared range, and each start value is queried as an inclusive range through
					// addMapObjects.
					VectorNS<ClusterAddressSet> caSets = ClusterAddressCalculator.calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox);
					VectorNS<Poi> pois = new VectorNS<Poi>();
					foreach (ClusterAddressSet caSet in caSets)
					{
						foreach (long clusterAddress in caSet.mAddressStartValues)
						{
							pois.clear();
							addMapObjects(pois, clusterLevel, clusterAddress, caSet.mAddressRange, mapObjectStore);
							if (pois.size() > 0)
							{
								foreach (Poi poi in pois)
								{
									bool write = true;
									// A non-negative index at any lower level means an earlier
									// level's pass handles the object. For example, an object with
									// indices -1, -1, 812 at levels 0 to 2 is written during the
									// level-2 pass only.
									for (int j = clusterLevel - 1; j >=0; j--)
									{
										if (poi.getClusterIndexForLevel(j) >= 0)
										{
											write = false;
											break;
										}
									}
									if (write)
									{
										// forceWrite makes saveOrUpdatePoi insert every column
										// group into the temporary table. Because the target is
										// not tPointIndex, the objects keep their dirty flags.
										saveOrUpdateMapObject(poi, tmpName, false, true);
										count++;
									}
								}
							}
						}
					}
					System.SystemJava.out2.println("Cluster level " + clusterLevel + ": re-wrote " + count + " pois");
				}
				System.SystemJava.out2.println("dropping indices...");
				// The old table's indices are dropped, the table is dropped and the temporary one
				// renamed, and then createIndices builds the same index names on the renamed
				// table.
				dropIndices();
				System.SystemJava.out2.println("dropping old table...");
				mDatabase.executeSql(SqlHelper.dropTableStatement(tPointIndex.tableName, true));
				System.SystemJava.out2.println("renaming table...");
				mDatabase.executeSql(SqlHelper.renameTableStatement(tmpName, tPointIndex.tableName));
				System.SystemJava.out2.println("re-create indices...");
				createIndices();
				System.SystemJava.out2.println("end transaction...");
				endTransaction();
			}
			catch (Exception err)
			{
				err.printStackTrace();
				try { mDatabase.endTransaction(false); }
				catch (Exception) { }
			}
		}
		#endregion
	}
}
