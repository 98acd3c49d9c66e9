using shared.valderen.location;
using valderen.mapobject;
using shared.valderen.location;
using shared.valderen.util;
using java.lang;
using java.util;
using Integer = java.lang.Integer;

namespace shared.valderen.mapobject.store {
    /** Provide all setters for an IMapObjectReader */
    public interface IMapObjectReader {

        /// <summary>
        /// keepAllObjectsInOverlappingClusters true keeps all objects of clusters that only partly
        /// overlap the box.
        /// </summary>
        VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, bool keepAllObjectsInOverlappingClusters);

        /**
        * Convenience method to retrieve all MapObjects within a given Bounding Box together with all their children, filtered my category.
        *
        * @param clusterLevel
        * @param boundingBox
        * @param categories
        *            the categories to limit results to or null for all categories
        * @return
        */

        VectorNS<MapObject> getMapObjects(int clusterLevel, BoundingBox boundingBox, VectorNS<Integer> categories);

        /// <summary>
        /// Text search ranked around searchPosition, with at most limit results.
        /// </summary>
        VectorNS<MapObject> getMapObjects(string searchPattern, Coordinate searchPosition, int limit);

        /// <summary>
        /// Finds one object by its uuid.
        /// </summary>
        MapObject getMapObject(UUID uuid);

        /**
        * Convenience method to retrieve the ids of all direct children of the MapObject with the given uuid.
        *
        * @param parentId
        * @return the ids of all child MapObjects
        */
        HashSet<UUID> getDirectChildIds(UUID uuid);

        /**
        * Loads a MapObject completely including all its children, loaded potentially lazy
        *
        * @param mapObject
        */
        void loadCompletely(MapObject mapObject);
    }
}
