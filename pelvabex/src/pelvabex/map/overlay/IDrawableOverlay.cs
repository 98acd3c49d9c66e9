/*
 * Overlay that draws itself into a Graphics at x, y and exposes its map descriptor.
 */
using pelvabex.gui;
using pelvabex.license;
using valderen.microedition.lcdui;
using javax.microedition.lcdui;

namespace pelvabex.map.overlay {

	public interface IDrawableOverlay {
		void drawToGraphics(Graphics gr, int x, int y);
		IMapDescriptor getMapDescriptor();
	}

}
