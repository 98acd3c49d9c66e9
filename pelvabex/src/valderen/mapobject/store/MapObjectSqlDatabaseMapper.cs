/*
 * Maps points of interest and clusters to and from rows of the tPointIndex table. Saving recurses
 * through a cluster's direct children before the cluster itself, and writes only the column groups
 * whose dirty flags are set. It inserts on the first store and updates by UUID afterwards; tracks
 * are accepted but nothing is written for them. Reading iterates a result set, builds a Poi or
 * PoiCluster from fixed column offsets, and marks it clean and stored. Deletion removes one POI or
 * cluster row by ID, or every row whose Type is "2".
 */
using System;
using valderen.sql;

using java.util;
using java.lang;
using java.io;

using pelvabex.location;
using pelvabex.util;


namespace valderen.mapobject.store
{
	public class MapObjectSqlDatabaseMapper : java.lang.ObjectJava, IMapObjectDatabaseMapper
	{

		public virtual void saveOrUpdateMapObject(MapObject mapObject, IDatabase database)
		{
			if (mapObject != null)
			{
				// Each child goes through this same method before the cluster row is written, so
				// nested clusters are saved depth first.
				if (mapObject.getType() == MapObject.MetaType.POICLUSTER)
				{
					PoiCluster cluster = (PoiCluster)mapObject;
					if (cluster.getDirectChilds() != null)
					{
						foreach (Poi child in cluster.getDirectChilds())
						{
							saveOrUpdateMapObject(child, database);
						}
					}
				}

				if (mapObject is Poi)
				{
					saveOrUpdatePoi((Poi) mapObject, database);
				}
				else if (mapObject is MapTrack)
				{
					saveOrUpdateTrack((MapTrack) mapObject, database);
				}
			}
		}

		public virtual void saveOrUpdateTrack(MapTrack track, IDatabase database)
		{
			if (track != null)
			{
				/*nothing todo because currently no track properties are stored in database */
				track.isDirty();
			}
		}

		public virtual void saveOrUpdatePoi(Poi poi, IDatabase database)
		{
			if (poi != null)
			{
				// Clean objects and objects without a position are skipped entirely and keep their
				// dirty flag.
				if (poi.isDirty() == true)
				{
					if (poi.getPosition() != null)
					{
						ContentValues cntntVlsPoi = new ContentValues();

                        if (poi.isClusterIndexDirty())
                        {
                            // The five cluster index columns are written together, one for each
                            // level from 0 to 4.
                            cntntVlsPoi.put("ClusterIndex0", poi.getClusterIndexForLevel(0));
                            cntntVlsPoi.put("ClusterIndex1", poi.getClusterIndexForLevel(1));
                            cntntVlsPoi.put("ClusterIndex2", poi.getClusterIndexForLevel(2));
                            cntntVlsPoi.put("ClusterIndex3", poi.getClusterIndexForLevel(3));
                            cntntVlsPoi.put("ClusterIndex4", poi.getClusterIndexForLevel(4));
                        }

                        if (poi.isPositionDirty())
                        {
                            Coordinate c = poi.getPosition().getCoordinate();
                            cntntVlsPoi.put("Latitude", c.getLatitude());
                            cntntVlsPoi.put("Longitude", c.getLongitude());
                            cntntVlsPoi.put("Altitude", (double)c.getAltitude());
                        }

						if (poi.isMapObjectDataDirty())
						{
							cntntVlsPoi.put("Type", poi.getType().value);
							cntntVlsPoi.put("Category", poi.getCategory());
						}

						if (poi.isPropertiesDirty())
						{
							cntntVlsPoi.put("Properties", poi.getPropertiesAsJsonString());
						}

                        if (poi.isParentIdDirty())
                        {
                            // A missing parent is written as an explicit null rather than being
                            // left out.
                            cntntVlsPoi.put("ParentID", poi.getParentId() != null ? poi.getParentId().ToString() : null);
                        }

						// For a cluster whose map object data is dirty, the overall child count
						// and the serialized direct child IDs are also written.
						if (poi.getType() == MapObject.MetaType.POICLUSTER)
						{
							PoiCluster cluster = (PoiCluster)poi;
							if (cluster.isMapObjectDataDirty())
							{
								cntntVlsPoi.put("ChildCount", cluster.getOverallChildCount());
								cntntVlsPoi.put("ChildIds", SqlHelper.uuidCollectionToBytes(cluster.getDirectChildIds()));
							}
						}

						// Name is written on every save, whatever flags are set.
						cntntVlsPoi.put("Name", poi.getName());

						// The ID column is added only on insert, while updates address the row by
						// UUID. Setting the stored flag after the insert makes the next save take
						// the update path.
						if (poi.isAlreadyStoredInDatabase() == false)
						{
							cntntVlsPoi.put("ID", poi.getUuid().ToString());
                            database.insert("tPointIndex", cntntVlsPoi);
							poi.setIsAlreadyStoredInDatabase(true);
						}
						else
						{
                            database.updateWithId("tPointIndex", cntntVlsPoi, poi.getUuid().ToString());
						}

						// Clearing the flag makes later calls skip this object until it is marked
						// dirty again.
						poi.setIsDirty(false);
					}
				}
			}
		}

		public virtual void deleteMapObject(MapObject mapObject, IDatabase database)
		{
			if (database != null && mapObject != null)
			{
                                   // Only objects already stored are deleted, and only POI and
                                   // POICLUSTER types get a table and an ID where clause.
                                   if (mapObject.isAlreadyStoredInDatabase() == true)
                                    {
                                        string tableName = null;
                                        string whereClause = null;
                         
                                        if (mapObject.getType() == MapObject.MetaType.POI || mapObject.getType() == MapObject.MetaType.POICLUSTER)
                                        {
                                            tableName = "tPointIndex";
                                            whereClause = SqlHelper.whereFragment("ID=?", mapObject.getUuid().ToString());
                                        }
                         
                                        database.executeSql(SqlHelper.deleteStatement(tableName, whereClause));
                                    }
			}
		}

		public virtual void deleteAllClusters(IDatabase database)
		{
			if (database != null)
			{
				string tableName = "tPointIndex";
				// Removes every row of this type in one statement, whatever the dirty or stored
				// flags of objects in memory.
				string whereClause = SqlHelper.whereFragment("Type=?", "2");

				database.executeSql(SqlHelper.deleteStatement(tableName, whereClause));
			}
		}

		public virtual VectorNS<Poi> getPoiObjects(IResultSet resultSet, IMapObjectStore mapObjectStore)
		{
			VectorNS<Poi> mapObjects = new VectorNS<Poi>();

			addPoiObjects(resultSet, mapObjects, mapObjectStore);

			return mapObjects;
		}

		public virtual void addPoiObjects(IResultSet resultSet, VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore)
		{
			// A null result set or target list adds nothing. Rows that fail to parse are skipped,
			// and each added POI records mapObjectStore as its source.
			if (resultSet != null && mapObjects != null)
			{
				while (resultSet.moveNext())
				{
					Poi mapObject = parsePoiObject(resultSet);

					if (mapObject != null)
					{
						mapObject.setSourceMapObjectStore(mapObjectStore);

						mapObjects.addElement(mapObject);
					}
				}
			}
		}

		public virtual VectorNS<MapObject> getTrackObjects(IResultSet resultSet)
		{
            VectorNS<MapObject> mapObjects = new VectorNS<MapObject>();

			addTrackObjects(resultSet, mapObjects);

			return mapObjects;
		}

		public virtual void addTrackObjects(IResultSet resultSet, VectorNS<MapObject> mapObjects)
		{
			if (resultSet != null && mapObjects != null)
			{
				while (resultSet.moveNext())
				{
					// parseTrackObject does not read the row, so each row yields an empty
					// MapTrack.
					MapTrack mapObject = parseTrackObject(resultSet);

					if (mapObject != null)
					{
						mapObjects.addElement(mapObject);
					}
				}
			}
		}

		public virtual Poi parsePoiObject(IResultSet resultSet)
		{
			Poi mapObject = null;

			try
			{
				// Columns are read at fixed offsets from Database.TABLE_INDEX_OFFSET: +1 is the
				// ID, +2 to +6 the five cluster indices, +7 to +9 latitude, longitude and
				// altitude, +10 type, +11 category, +12 name, +14 parent ID, +15 child count and
				// +16 properties.
				UUID uuid = UUID.fromString(resultSet.getString(Database.TABLE_INDEX_OFFSET + 1));
				UUID parentId = null;
				string strParentId = resultSet.getString(Database.TABLE_INDEX_OFFSET + 14);
				// A null or empty parent string leaves parentId null, the same form
				// saveOrUpdatePoi writes for a missing parent.
				if (strParentId != null && StringEx.Length(strParentId) > 0)
				{
					parentId = UUID.fromString(strParentId);
				}

				double lat = resultSet.getDouble(Database.TABLE_INDEX_OFFSET + 7);
				double lon = resultSet.getDouble(Database.TABLE_INDEX_OFFSET + 8);
				double alt = resultSet.getDouble(Database.TABLE_INDEX_OFFSET + 9);
				// The stored altitude is narrowed from double to float for the Coordinate.
				GeoPoint position = new GeoPoint(new Coordinate(lat, lon, (float) alt));

                long[] customClusterIndices = new long[] {resultSet.getLong(Database.TABLE_INDEX_OFFSET + 2),
                                                          resultSet.getLong(Database.TABLE_INDEX_OFFSET + 3),
                                                          resultSet.getLong(Database.TABLE_INDEX_OFFSET + 4),
                                                          resultSet.getLong(Database.TABLE_INDEX_OFFSET + 5),
                                                          resultSet.getLong(Database.TABLE_INDEX_OFFSET + 6)};

				//mapObject attributes  
				MapObject.MetaType type = MapObject.MetaType.fromInt(resultSet.getInt(Database.TABLE_INDEX_OFFSET + 10));
				int category = resultSet.getInt(Database.TABLE_INDEX_OFFSET + 11);
				string name = resultSet.getString(Database.TABLE_INDEX_OFFSET + 12);
				string properties = resultSet.getString(Database.TABLE_INDEX_OFFSET + 16);

				//poi attributes
				if (type == MapObject.MetaType.POI)
				{
                    mapObject = new Poi(uuid, parentId, customClusterIndices, type, category, name, properties, position);
				}
				else if (type == MapObject.MetaType.POICLUSTER)
				{
					int childCount = resultSet.getInt(Database.TABLE_INDEX_OFFSET + 15);
                    // A cluster is built with its stored child count and a null child list.
                    mapObject = new PoiCluster(uuid, parentId, customClusterIndices, type, category, name, properties, childCount, null, position);
				}

				// For a type other than POI or POICLUSTER, mapObject is still null here, so this
				// call throws and the catch leads to a null return. Parsed objects start clean and
				// stored, so a later save updates instead of inserting.
				mapObject.setIsDirty(false);
				mapObject.setIsAlreadyStoredInDatabase(true);
			}
			catch (System.Exception e)
			{
				// Any parse error, such as a malformed UUID, is printed and yields null, which the
				// add methods skip.
				e.printStackTrace();
			}

			return mapObject;
		}

		public virtual MapTrack parseTrackObject(IResultSet resultSet)
		{
			MapTrack track = null;
			try
			{
				track = new MapTrack();
			}
			catch (System.Exception e)
			{
				e.printStackTrace();
			}

			return track;
		}
	}
}
