using shared.valderen.util;
using shared.valderen.location;
using java.lang;

namespace shared.valderen.map {
    /// <summary>
    /// Describes a map: its content id, kind, projection and zoom behaviour.
    /// </summary>
    public interface IMapDescriptor {

        /// <summary>
        /// Id of the content this map shows.
        /// </summary>
        ContentId getContentId();

        /**
        * @return true if this is the valderen osm map, or a osm based map with additional
        *         layers, but NOT a image map (2dmap).
        *         returns false for image maps (like provided by pocket-streets )
        *         May return false for 3d maps
        */
        bool isOsmMap();

        /** @return true if this is not a osm map */
        bool isContentIdMap();

        /** if the map is from a store item, which includes license information, ..
        * we may ask for internet connection to know this. Return true;
        *
        * @param retRelatedMaps  null or a list of store.item ids like "nmd9.cs.bgmb" as probably required for
        *            this map-id.
        * @return
        */
        bool requiresApemapPro(StringBuilder retRelatedMaps);

        /** osm map which can be zoomed twice as much to support high-resolution (retina display) */
        bool isOsmHd();

        /// <summary>
        /// Zoom level of this map in the OSM scheme.
        /// </summary>
        int getOsmZoomLevel();

        /// <summary>
        /// Reuses result when it is given, so no array is allocated on each call.
        /// </summary>
        int[] toXyPoint(Coordinate point, int[] result);

        /// <summary>
        /// Converts map pixels back to a coordinate.
        /// </summary>
        Coordinate toCoordinate(int x, int y);

        /// <summary>
        /// True when demo mode should be off while this map is shown.
        /// </summary>
        bool shouldDisableDemoMode();

        /** if we are on a map with a zoom-level above that level, we will block this overview map from being displayed,
        * and show the next details map ! FIX for BUG#2137
        *
        * Like on the 3d map, a smaller overview map before may be shown instead if this overview map.
        *
        * @return */
        bool shouldBlockOverviewMapLevels();

        /// <summary>
        /// True when this map may be shown in 3D.
        /// </summary>
        bool is3dAllowed();

        /** what is meters-x1 to pixels (do use it only for very close range pixel calculations,
        * because it is highly areal dependent from screen-position.
        * @return */
        double getPixel2MeterFactor();

        /// <summary>
        /// True when the coordinate lies within this map.
        /// </summary>
        bool containsLocation(Coordinate coordinate);
    }
}
