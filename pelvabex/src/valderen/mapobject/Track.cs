/*
 * Map object holding a list of GeoPoint paths and an optional bounding box.
 */
using valderen;
using valderen.mapobject;
using valderen.location;
using pelvabex.statistic.values;
using pelvabex.util;
using valderen.util;


namespace valderen.mapobject
{
	public class Track : MapObject
	{
		public VectorNS<VectorNS<GeoPoint>> mPaths = new VectorNS<VectorNS<GeoPoint>>();
		public BoundingBox mBoundingBox = null;
	}
}
