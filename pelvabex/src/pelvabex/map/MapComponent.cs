using shared.valderen.location;
using pelvabex.gui;
using pelvabex.map.descriptor;

namespace pelvabex.map {
    /// <summary>
    /// A map component that can be set to a map descriptor, a location and a scale.
    /// </summary>
    public interface MapComponent : Component {
        /**
         * Determines if the map position is to be calculated
         * from a mapAnchor value (when used in WmApplication),
         * or from the track (for TrackDialog).
         */
        bool useMapAnchor();

        void setMap(MapDescriptor desc);


        /**
         * The center is moved to the point P.
         * The returned result contains the difference between
         * Result[0]=imgXpos_old-imgXpos_new
         * Result[1]=imgYpos_old-imgYpos_new
         */
        int[] setLocation(Coordinate point);

        /// <summary>
        /// Sets the position from pixel x and y; useId changes how the point is taken.
        /// </summary>
        bool setLocation(int x, int y, bool useId);

        int getXLocation();

        int getYLocation();

        void setScale(int scale);

        int getScale();


        // MUST be absolute
        Coordinate getLocation();

        /// <summary>
        /// Map data is still loading.
        /// </summary>
        bool isLoading();

        bool hasOffset();

        /// <summary>
        /// Whether the component is in blocking mode.
        /// </summary>
        bool isBlockingMode();

        void setMode(int mode, int value);

        int getMode(int mode);
    }
}
