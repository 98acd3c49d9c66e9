using shared.valderen.util;

namespace pelvabex.map {
    /**
     * Options that can be passed to MapLayer.
     * This interface currently only allows access to the operations that can be performed.
     */
    public interface IMapLayerOptions {
        /// <summary>
        /// Returns the operations offered on the map.
        /// </summary>
        IAppCommand[] getOperations();

        bool canSwitchCategories();

        void resetOperations();
    }
}
