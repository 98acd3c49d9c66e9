/*
 * Map object that adds point paths, as a list of lists, and a bounding box.
 */
#region

using shared.valderen.location;
using shared.valderen.util;

#endregion

namespace shared.valderen.mapobject {
    public class MapTrack : MapObject {
        public VectorNS<VectorNS<GeoPoint>> mPaths;

        public BoundingBox mBoundingBox;
    }
}
