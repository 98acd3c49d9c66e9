/*
 * Builds an overlay coordinate from an overlay, an index, a last-point flag and three coordinate
 * doubles.
 */
using pelvabex.map.overlay;

namespace pelvabex.map.overlay.importexport {

	public interface IOverlayCoordinateFactory {

		OverlayCoordinate createOverlayCoordinate(AOverlay overlay, int idx, bool last, double latOrY, double lonOrX, double altOrZ);

	}

}
