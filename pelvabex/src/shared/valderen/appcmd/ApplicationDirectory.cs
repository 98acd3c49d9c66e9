/*
 * String constants naming directories as relative paths; four of them nest a subdirectory under
 * another with a forward slash. The class has no state or methods, so callers read these values
 * directly.
 */
using java.lang;

namespace shared.valderen.appcmd
{

    public class ApplicationDirectory : ObjectJava
    {
        public const string DIR_APP = "app";

        public const string DIR_MAPS = "maps";

        public const string DIR_ATLAS = "atlas";

        public const string DIR_TRACKS = "tracks";

        public const string DIR_TOUR = "touren";

        public const string DIR_NMS = "nms";

        public const string DIR_POIS = "pois";

        public const string DIR_SOUNDS = "sounds";

        public const string DIR_NET = "net";

        public const string DIR_DB = "db";

        public const string DIR_LOCATION_DB = "locationdb";

        /// <summary>
        /// Sits under the DIR_NET value, as do the elevation and map entries below, while
        /// DIR_ELEVATIONS_PK sits under DIR_MAPS.
        /// </summary>
        public const string DIR_NET_LOCATION_DB = "net/locationdb";

        public const string DIR_OVERLAY = "overlays";

        public const string DIR_MEDIA = "media";

        public const string DIR_ELEVATIONS = "net/elevations";

        public const string DIR_NET_MAPS = "net/512x512/maps";

        public const string DIR_ELEVATIONS_PK = "maps/elevations";

        public const string DIR_TMP = "temp";

        public const string DIR_RECYCLE = "recyle";
    }
}
