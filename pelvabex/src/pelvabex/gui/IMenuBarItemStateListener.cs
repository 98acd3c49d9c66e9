/*
 * Notified when a menu bar item's pressed state changes; can cancel the last change.
 */
namespace pelvabex.gui {
    public interface IMenuBarItemStateListener {
        bool onPressedChanged(IMenuBarItem item, bool pressed);

        void cancelLastChange();
    }
}
