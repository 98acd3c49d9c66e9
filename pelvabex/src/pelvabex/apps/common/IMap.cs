using shared.valderen.location;
using shared.valderen.track;
using pelvabex.map.descriptor;

namespace pelvabex.apps.common {
    /// <summary>
    /// Map view as seen by the application: position, scale, reticle and repaint.
    /// </summary>
    public interface IMap {
        /**
     * May only be used for information about the open map.
     * Do not call methods like 'open()'.
     */
        MapDescriptorBase getOpenedMap();


        /// <summary>
        /// Returns the descriptor of the currently opened zoom level.
        /// </summary>
        MapDescriptor getOpenedMapZoom();

        MapDescriptorBase getOpenedSkinMap();

        void enableReticle(bool f);


        bool isReticleEnabled();


        /**
     * May return null
     */
        Coordinate getLocation();

        Coordinate getMapLocation();

        /// <summary>
        /// Pixel position of the location on screen, given as an x and y pair.
        /// </summary>
        int[] getLocationPixel();

        /// <summary>
        /// Conversion factor from pixels to meters at the current scale.
        /// </summary>
        float getPixe2MeterFactor();

        bool isDetailScale();

        void repaintApp();


        void refreshPois(bool allowNet);

        /**
     * Sync the application with the map for non-map related things.
     */
        void refreshApp();

        /// <summary>
        /// Same as refreshApp but limited to the tile at this column and row.
        /// </summary>
        void refreshApp(int col, int row);


        /// <summary>
        /// The reason lets the map handle the move differently depending on what caused it.
        /// </summary>
        void setLocationWithReason(SetLocationReason reason, Coordinate pos);


        /**
     * only used when the application is opened directly with a track
     */
        void setAirway(TrackPoint tp, bool always);


        /// <summary>
        /// Size of the map view in pixels.
        /// </summary>
        int getWidth();

        int getHeight();
    }
}
