/*
 * Declares an overlay writer that writes overlays one at a time, takes a default color and is
 * closed after use.
 */
using pelvabex.map.overlay;
using valderen.location;
using valderen.sql;
using pelvabex.license;
using valderen.services;

namespace pelvabex.map.overlay.importexport {

	public interface IOverlayWriter {

		void writeOverlay(AOverlay ovl);
		void close();

		void setDefaultColor(int color);

	}

}
