using java.lang;
using valderen.mapobject;

namespace shared.valderen.mapobject.store {
    /** Provide all setters for an IMapObjectStore */
    public interface IMapObjectWriter {

        /**
        * This will save the MapObject in the Database (if not already existing the place and all its children
        * <b>and</b> the cluster place will be also saved.
        * Nonrecoursively, all 1st-level children will also be saved or updated.
        * If there is an uuid path and equal category describing an existing mapobject, it will be updated instead.
        * The uuid in the MapObject will be updated if places are not equal.
        * If a mapobject is ment to be updated but is read, ensure to keep the uuid !!!
        * uuids are kept generally in our system whenever a MapObject is moved to a new place.
        * A TrackPoint can have
        *
        * @param mapObject
        */
        void saveOrUpdateMapObject(Poi mapObject);

        /**
        * Save MapObjects and their direct children. Children that already exist will be <b>updated</b>
        * Does not delete children of direct children. See {@link #deleteMapObjects(Iterable)}
        *
        * @param mapObjects
        */
        void saveOrUpdateMapObjects(Iterable<Poi> mapObjects);

        /// <summary>
        /// Deletes one object.
        /// </summary>
        void deleteMapObject(MapObject mapObject);

        /**
        * Delete MapObjects. Returns iff all(!) MapObjects were successfully deleted.
        * If one could not be deleted for any reason, none is deleted and the method
        * return false.
        *
        * @param places
        */
        void deleteMapObjects(Iterable<Poi> mapObjects);

        /**
        * Clusters all MapObjects with the set ClusterLevel
        *
        */
        void performClustering();

        /**
        * Deletes all clusters and resets the MapObject visibility status.
        * Only to be used by ApemapPoi Update Server.
        *
        */
        void deletePoiClustersAndResetPoiVisibility();

        /// <summary>
        /// Runs the scheme update; preUpdateFilter may change each object or drop it by returning
        /// null.
        /// </summary>
        void updateScheme(IMapObjectProcessor preUpdateFilter);
    }
}
