/*
 * Touch listener for the widget system that receives pointer presses and returns a bool result.
 */
namespace shared.valderen.microedition.lcdui {
    public interface IWidgetSystemTouchListener {
        bool onPointerPressed(int x, int y);
    }
}
