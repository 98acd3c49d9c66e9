/*
 * Declares an overlay reader that returns overlays one at a time through readNext and is closed
 * after use. Overlay factories can be set for each overlay class, and a coordinate factory can be
 * set as well.
 */
using pelvabex.map.overlay;
using pelvabex.map.overlay.style;
using pelvabex.map.overlay.importexport;
using pelvabex.util;
using pelvabex.license;
using valderen.services;

namespace pelvabex.map.overlay.importexport {

	public interface IOverlayReader {

		AOverlay readNext();
		
		void close();

		void setOverlayFactory(java.lang.Class overlayType, IOverlayFactory factory);

		void setOverlayCoordinateFactory(IOverlayCoordinateFactory factory);
	}

}
