using System;
using valderen.mapobject;
using shared.valderen.util;
using shared.valderen.sql;

namespace shared.valderen.mapobject.store {

    /** this class is used with java instances, or alternatively with C++ objects and and a filehandle
    * and RDF vtables. The abstraction layer here takes the C++ objects to sql-callbacks like setString(), setInt(), getColumn()
    *
    * In C++ we will implement a Glue-like thing...they must accept a SQL Exception instance , and C++ must 
    * emulate java-exceptions
    */
    public interface IMapObjectDatabaseMapper {

        /// <summary>
        /// Same as the longer overload, using defaults for cluster table and flags.
        /// </summary>
        void saveOrUpdateMapObject(MapObject mapObject, IDatabase database);

        /// <summary>
        /// savePartial and forceWrite control how much is written and whether unchanged data is
        /// written anyway.
        /// </summary>
        void saveOrUpdateMapObject(MapObject mapObject, IDatabase mDatabase, String clusterTableName,
            bool savePartial, bool forceWrite);

        /// <summary>
        /// Removes the object through the given database.
        /// </summary>
        void deleteMapObject(MapObject mapObject, IDatabase database);

        /// <summary>
        /// Builds new POIs from the rows of the result set.
        /// </summary>
        VectorNS<Poi> getPoiObjects(IResultSet resultSet, IMapObjectStore mapObjectStore);

        /// <summary>
        /// Adds POIs to a list the caller supplies instead of creating a new one.
        /// </summary>
        void addPoiObjects(IResultSet resultSet, VectorNS<Poi> mapObjects, IMapObjectStore mapObjectStore);

        /// <summary>
        /// Builds track objects from the result set.
        /// </summary>
        VectorNS<MapObject> getTrackObjects(IResultSet resultSet);

        /// <summary>
        /// Adds track objects to a list the caller supplies.
        /// </summary>
        void addTrackObjects(IResultSet resultSet, VectorNS<MapObject> mapObjects);

        /// <summary>
        /// Deletes all cluster data; POIs must be clustered again afterwards.
        /// </summary>
        void deleteAllClusters(IDatabase database);

        /**
        * this equals a MapObject#loadCompletely() call, but should happen during super.resultSEt is still valid
        * @param resultSet
        * @param mapObject
        */
        void parseCompletionPoiObject(IResultSet resultSet, MapObject mapObject);
    }
}
