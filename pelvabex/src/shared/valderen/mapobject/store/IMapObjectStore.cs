using shared.valderen.util;

namespace shared.valderen.mapobject.store {
    /// <summary>
    /// Store made of a reader and a writer; close releases both.
    /// </summary>
    public interface IMapObjectStore : ICloseable {
        /// <summary>
        /// Read side of the store.
        /// </summary>
        IMapObjectReader getMapObjectReader();

        /// <summary>
        /// Write side of the store.
        /// </summary>
        IMapObjectWriter getMapObjectWriter();

        /** returns true if the integrity of the mapobject store is verified */
        bool validateObjectStoreIntegrity();

        /** if the database has been opened with newer version of other objects , it will tell , so we can restore from a backup */
        bool updateSchemeRequired();
    }
}
