/*
 * Shows a displayable on top with an offset and animation parameters, and hides it with an
 * animation.
 */
using pelvabex.util;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {

	public interface IOverlayDisplayable {
		void showTopAnimated(Displayable disp, int topOffset, AnimationParameters parameters);
		void hideAnimated();
	}

}
