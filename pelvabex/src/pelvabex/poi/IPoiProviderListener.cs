using shared.valderen.mapobject;

namespace pelvabex.poi {
    /**
     * classes may implement this interface and registers itself as listener
     * with IPoiProvider.addListener().
     */
    public interface IPoiProviderListener {
        /// <summary>
        /// Called with the full POI collection after it changes.
        /// </summary>
        void onPoisChanged(PoiCollection pois);
    }
}
