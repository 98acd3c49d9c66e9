/*
 * Shows a Displayable at the top with an offset and animation parameters, and hides it with
 * animation.
 */
using javax.microedition.lcdui;
    using shared.valderen.util;

namespace shared.valderen.microedition.lcdui {
    public interface IOverlayDisplayable {
        void showTopAnimated(Displayable disp, int topOffset, AnimationParameters parameters);

        void hideAnimated();
    }
}
