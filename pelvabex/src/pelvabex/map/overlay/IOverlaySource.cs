/*
 * Returns overlay sets for a cluster level within a latitude and longitude range, and for
 * debugging takes and returns a vector of all overlays.
 */
using valderen.location;
using pelvabex.map;
using pelvabex.map.overlay;
using pelvabex.license;
using pelvabex.util;

namespace pelvabex.map.overlay {

	public interface IOverlaySource {
		OverlaySet[] getOverlays(int clusterlevel, double latStart, double latEnd, double lonStart, double lonEnd);

		VectorNS<AOverlay> dbgGetAllOverlays(VectorNS<AOverlay> ret_overlays);
	}

}
