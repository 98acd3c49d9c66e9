/*
 * Holds a vector of points and a bounding box; the constructor stores both references as passed
 * and does not compute the box from the points.
 */
using shared.valderen.location;
using shared.valderen.util;


namespace shared.valderen.mapobject
{
    public class GeoPath : GeoObject
    {
        public GeoPath(VectorNS<GeoPoint> points, BoundingBox boundingBox)
        {
            mPoints = points;
            mBoundingBox = boundingBox;
        }

        public VectorNS<GeoPoint> mPoints;
        public BoundingBox mBoundingBox;
    }
}
