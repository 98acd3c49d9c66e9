/*
 * Reads map objects stored in the version 1 layout of the point table, so that the base class can
 * carry them into a newer scheme. getAllMapObjects builds a SELECT over the sixteen columns listed
 * in the nested DbScheme.tPointIndex, runs it and hands the result set to addPoiObjects.
 * addPoiObjects turns each row into a Poi or PoiCluster through parsePoiObject. parsePoiObject
 * reads columns by numeric index constants that follow the order of columnNames, so the array and
 * those constants must change together. The nested DbScheme hides the base class's one, so an
 * unqualified DbScheme here means this version's columns.
 */
using System;
using PoiCluster = valderen.mapobject.PoiCluster;

namespace shared.valderen.mapobject.store.mapper {

	public class MapObjectSqlDatabaseMapperV1 : MapObjectSqlDatabaseMapper {

		public MapObjectSqlDatabaseMapperV1(shared.valderen.sql.IDatabase database) : base (database) {
		}

		/// <summary>
		/// Uses this version's full column list, so the selected columns come back in the order
		/// that the index constants in parsePoiObject expect.
		/// </summary>
		public virtual void addSelectColumnNames(java.lang.StringBuilder sb, string tableName) {
			addSelectColumnNames(sb, tableName, DbScheme.tPointIndex.columnNames);
		}

		/// <summary>
		/// Appends "SELECT columns FROM table" to the builder with no WHERE clause; the caller owns
		/// the builder and turns it into the query text.
		/// </summary>
		public virtual void addSelectColumnNames(java.lang.StringBuilder sb, string tableName, string[] columns) {
			sb.append("SELECT ");
			shared.valderen.sql.SqlHelper.addCommaSeperatedStrings (sb, columns);
			sb.append(" FROM ");
			sb.append(tableName);
		}

		override
		public shared.valderen.util.VectorNS<Poi> getAllMapObjects(IMapObjectStore mapObjectStore) {
			shared.valderen.util.VectorNS<Poi> mapObjects = new shared.valderen.util.VectorNS<Poi>();
			java.lang.StringBuilder sb = new java.lang.StringBuilder();
			// No filter is applied, so the list receives the whole table, plain points and
			// clusters alike.
			addSelectColumnNames(sb, "tPointIndex", DbScheme.tPointIndex.columnNames);
			shared.valderen.sql.IResultSet resultSet = null;
			try {
				resultSet = mDatabase.executeQuery(sb.ToString());
				addPoiObjects(resultSet, mapObjects, mapObjectStore);
			} catch (System.Exception e) {
				System.ExceptionEx.printStackTrace(e);
				// Unlike the base class's version read, a failed query is logged and rethrown.
				// updateScheme then ends its transaction without committing, instead of rebuilding
				// the tables with nothing to write.
				throw;
			} finally {
				// The result set is closed whether or not reading succeeded, and a failure while
				// closing is ignored so the original exception still propagates.
				if (resultSet != null) {
					try {
						resultSet.close();
					} catch (System.Exception) {
					}
				}
			}
			return mapObjects;
		}

		/// <summary>
		/// Collects the remaining rows of a result set the caller already holds into a fresh list;
		/// the result set is not closed here.
		/// </summary>
		public virtual shared.valderen.util.VectorNS<Poi> getPoiObjects(shared.valderen.sql.IResultSet resultSet, IMapObjectStore mapObjectStore) {
			shared.valderen.util.VectorNS<Poi> mapObjects = new shared.valderen.util.VectorNS<Poi>();
			addPoiObjects(resultSet, mapObjects, mapObjectStore);
			return mapObjects;
		}

		/// <summary>
		/// Appends to the given list instead of replacing it, and does nothing if the result set or
		/// the list is null. Rows that parsePoiObject could not turn into an object come back as
		/// null and are skipped, so a bad row costs only that row.
		/// </summary>
		public virtual void addPoiObjects(shared.valderen.sql.IResultSet resultSet, shared.valderen.util.VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore) {
			if (resultSet != null && mapObjects != null) {
				long time1Sum = 0, time2Sum = 0;
				long t1, t2, t3;
				t1 = System.SystemJava.currentTimeMillis();
				while(resultSet.moveNext()) {
					t2 = System.SystemJava.currentTimeMillis();
					Poi mapObject = parsePoiObject(resultSet);
					t3 = System.SystemJava.currentTimeMillis();
					time1Sum += t3 - t2;
					if (mapObject != null) {
						// Each object records the store it came from; updateScheme passes null
						// here.
						mapObject.setSourceMapObjectStore(mapObjectStore);
						mapObjects.addElement(mapObject);
					}
					time2Sum += System.SystemJava.currentTimeMillis() - t3;
				}
				t2 = System.SystemJava.currentTimeMillis();
			}
		}

		public virtual Poi parsePoiObject(shared.valderen.sql.IResultSet resultSet) {
			Poi mapObject = null;
			try {
				// Column numbers are the 1-based index constants plus the database's offset; with
				// an offset of 0, ID is read from column 1 and Properties from column 16.
				java.util.UUID internalId = java.util.UUID.fromString(resultSet.getString(DbScheme.tPointIndex.idIndex + mDatabase.getTableIndexOffset()));
				java.util.UUID parentId = null;
				string parentIdString = resultSet.getString (DbScheme.tPointIndex.parentIdIndex + mDatabase.getTableIndexOffset ());
				// A null or empty parent column means the object has no parent.
				if (parentIdString != null && System.StringEx.Length(parentIdString) > 0) {
					parentId = java.util.UUID.fromString (parentIdString);
				}
				double latitude = resultSet.getDouble(DbScheme.tPointIndex.latitudeIndex + mDatabase.getTableIndexOffset());
				double longitude = resultSet.getDouble(DbScheme.tPointIndex.longitudeIndex + mDatabase.getTableIndexOffset());
				// Altitude is stored as REAL but is narrowed to float for the coordinate.
				float altitude = (float) resultSet.getDouble(DbScheme.tPointIndex.altitudeIndex + mDatabase.getTableIndexOffset());
				GeoPoint position = new GeoPoint(new shared.valderen.location.Coordinate(latitude, longitude, altitude));
				// The length is clusterIndex4Index - clusterIndex0Index + 1 = 6 - 2 + 1 = 5, and
				// entry i is read from column 2 + i, which covers ClusterIndex0 to ClusterIndex4.
				long[] clusterIndices = new long[DbScheme.tPointIndex.clusterIndex4Index - DbScheme.tPointIndex.clusterIndex0Index + 1];
				for (int i = 0; i < clusterIndices.Length; ++i) {
					clusterIndices[i] = resultSet.getLong(DbScheme.tPointIndex.clusterIndex0Index + i + mDatabase.getTableIndexOffset());
				}
				MapObject.MetaType type = MapObject.MetaType.fromInt(resultSet.getInt(DbScheme.tPointIndex.typeIndex + mDatabase.getTableIndexOffset()));
				int category = resultSet.getInt(DbScheme.tPointIndex.categoryIndex + mDatabase.getTableIndexOffset());
				string name = resultSet.getString(DbScheme.tPointIndex.nameIndex + mDatabase.getTableIndexOffset());
				string properties = resultSet.getString(DbScheme.tPointIndex.propertiesIndex + mDatabase.getTableIndexOffset());
				if (type == MapObject.MetaType.POI) {
					mapObject = new Poi(internalId, parentId, clusterIndices, type, category, name, properties, position, MapObject.DataSource.UNKNOWN, null);
				} else if (type == MapObject.MetaType.POICLUSTER) {
					// Only clusters read the child count and the child id bytes, which the helper
					// decodes into a set of UUIDs.
					int childCount = resultSet.getInt(DbScheme.tPointIndex.childCountIndex + mDatabase.getTableIndexOffset());
					java.util.HashSet<java.util.UUID> childPois = shared.valderen.sql.SqlHelper.bytesToUuidHashset(resultSet.getBytes(DbScheme.tPointIndex.childIdsIndex + mDatabase.getTableIndexOffset()));
					mapObject = new PoiCluster(internalId, parentId, clusterIndices, type, category, name, properties, childCount, childPois, position);
				}
				// An object read from the table is marked as clean, already stored and completely
				// loaded, because its state matches the row.
				mapObject.setIsDirty(false);
				mapObject.setIsAlreadyStoredInDatabase(true);
				mapObject.setCompletelyLoaded(true);
			} catch (System.Exception e) {
				System.ExceptionEx.printStackTrace(e);
			}
			return mapObject;
		}

		public class DbScheme : java.lang.ObjectJava {

			public class tDbSchemeMetaInfo : java.lang.ObjectJava {
				public const string tableName = "tDbSchemeMetaInfo";
				public static string[] columnNames = new string[] { "DbSchemeVersion" };
				public static string[] columnTypes = new string[] { "REAL" };
				public const string dbSchemeVersionName = "DbSchemeVersion";
				public const string dbSchemeVersionType = "REAL";
			}

			public class tPointIndex : java.lang.ObjectJava {
				public const string tableName = "tPointIndex";
				/// <summary>
				/// The order here defines the numbering used by the index constants below: position
				/// 0 is index 1, so ID is 1 and Properties is 16. columnTypes lines up with the
				/// same positions.
				/// </summary>
				public static string[] columnNames = new string[] { "ID", "ClusterIndex0", "ClusterIndex1", "ClusterIndex2", "ClusterIndex3", "ClusterIndex4", "Latitude", "Longitude", "Altitude", "Type", "Category", "Name", "ParentID", "ChildCount", "ChildIds", "Properties" };
				public static string[] columnTypes = new string[] { "TEXT PRIMARY KEY", "INTEGER", "INTEGER", "INTEGER", "INTEGER", "INTEGER", "REAL", "REAL", "REAL", "INTEGER", "INTEGER", "TEXT", "TEXT", "INTEGER", "INTEGER", "TEXT" };
				/// <summary>
				/// These are variants of the list without the ID column and without ChildIds, and
				/// they keep the remaining columns in the same order.
				/// </summary>
				public static string[] columnNamesWithoutId = new string[] { "ClusterIndex0", "ClusterIndex1", "ClusterIndex2", "ClusterIndex3", "ClusterIndex4", "Latitude", "Longitude", "Altitude", "Type", "Category", "Name", "ParentID", "ChildCount", "ChildIds", "Properties" };
				public static string[] columnNamesWithoutChildBlob = new string[] { "ID", "ClusterIndex0", "ClusterIndex1", "ClusterIndex2", "ClusterIndex3", "ClusterIndex4", "Latitude", "Longitude", "Altitude", "Type", "Category", "Name", "ParentID", "ChildCount", "Properties" };
				public const string idName = "ID";
				public const string idType = "TEXT PRIMARY KEY";
				public const int idIndex = 1;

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
				public const string parentIdName = "ParentID";
				public const string parentIdType = "TEXT";
				public const int parentIdIndex = 13;
				public const string childCountName = "ChildCount";
				public const string childCountType = "INTEGER";
				public const int childCountIndex = 14;
				public const string childIdsName = "ChildIds";
				public const string childIdsType = "INTEGER";
				public const int childIdsIndex = 15;
				public const string propertiesName = "Properties";
				public const string propertiesType = "TEXT";
				public const int propertiesIndex = 16;
			}

			/// <summary>
			/// Holds only the name of the path table.
			/// </summary>
			public class tPathIndex : java.lang.ObjectJava {
				public const string tableName = "tPathIndex";
			}
		}
	}
}
