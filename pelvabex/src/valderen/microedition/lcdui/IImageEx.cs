/*
 * Extends an image with a gray copy, an alpha support check and recycling.
 */
using pelvabex.util;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {

	public interface IImageEx {

		Image getGrayImage();

		bool isAlphaSupported();

		void recycle(bool enforceGuiThread);

	}

}
