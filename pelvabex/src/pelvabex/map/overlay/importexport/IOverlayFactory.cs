/*
 * Creates an overlay for a given originator object.
 */
using pelvabex.map.overlay;
using pelvabex.map.overlay.style;
using valderen.location;
using pelvabex.util;

namespace pelvabex.map.overlay.importexport {

	public interface IOverlayFactory {

		AOverlay createOverlay(object originator);

	}

}
