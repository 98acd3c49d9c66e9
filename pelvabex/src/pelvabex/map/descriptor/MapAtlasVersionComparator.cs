/*
 * Orders atlases by ascending mMapVersion. If either argument is not a MapAtlas, the two compare
 * as equal.
 */
using java.lang;
using shared.valderen.util;

namespace pelvabex.map.descriptor{
	public class MapAtlasVersionComparator : ObjectJava, IComparator {
		public virtual int compare(object o1, object o2) {
			if(o1 is MapAtlas && o2 is MapAtlas) {
				var first = (MapAtlas) o1;
				var second = (MapAtlas) o2;
				return first.mMapVersion - second.mMapVersion;
			}
			return 0;
		}
	}
}
