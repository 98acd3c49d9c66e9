/*
 * Serializable map object made of an ordered vector of geo points and a bounding box; the
 * constructor stores both references as given, without checking them.
 */
using java.lang;
using java.util;
using valderen.location;
using valderen.mapobject.store;
using pelvabex.location;
using pelvabex.util;
using System;

namespace valderen.mapobject
{
    [Serializable()]
    public class GeoPath : GeoObject
    {
        public VectorNS<GeoPoint> mPoints;
        public valderen.location.BoundingBox mBoundingBox;

        public GeoPath(VectorNS<GeoPoint> points, valderen.location.BoundingBox boundingBox)
	    {
            mPoints = points;
            mBoundingBox = boundingBox;
	    }
    }
}
