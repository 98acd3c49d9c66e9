/*
 * Maps map objects to and from a database. It saves or updates them, optionally into a named
 * cluster table with partial and forced writes, and it deletes them. It reads POI and track
 * objects from a result set, either into a new vector or into a given one. It also deletes all
 * clusters and completes a POI object from a result row.
 */
using valderen.sql;
using pelvabex.util;

namespace valderen.mapobject.store.mapper {
	public interface IMapObjectDatabaseMapper {

		void saveOrUpdateMapObject(MapObject mapObject);
		void saveOrUpdateMapObject(MapObject mapObject, string clusterTableName, bool savePartial, bool forceWrite);
		void deleteMapObject(MapObject mapObject);

		VectorNS<Poi> getPoiObjects(IResultSet resultSet, IMapObjectStore mapObjectStore);
		void addPoiObjects(IResultSet resultSet, VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore);

		VectorNS<MapObject> getTrackObjects(IResultSet resultSet);
		void addTrackObjects(IResultSet resultSet, VectorNS<MapObject> mapObjects);

		void deleteAllClusters();

		void parseCompletionPoiObject(IResultSet resultSet, MapObject mapObject);
	}
}
