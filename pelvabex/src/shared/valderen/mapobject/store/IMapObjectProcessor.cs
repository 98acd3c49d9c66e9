using valderen.mapobject;

namespace shared.valderen.mapobject.store {
    /// <summary>
    /// Hook that runs on each object before it is stored.
    /// </summary>
    public interface IMapObjectProcessor {

        /** called on a MapObject before its stored and transaction succeeded
        *
        * @return a new instance of a modified MapObject or null, if we don't want it to be saved in the db
        */
        MapObject processMapObject(MapObject mapObject);
    }

}
