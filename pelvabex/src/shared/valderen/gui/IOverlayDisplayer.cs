/*
 * Contract for an object that shows an IOverlayDisplayable at the top of the screen with
 * animation.
 */
using shared.valderen.microedition.lcdui;

namespace shared.valderen.gui {

    public interface IOverlayDisplayer {
        void showTopAnimated(IOverlayDisplayable displayable);
    }
}
