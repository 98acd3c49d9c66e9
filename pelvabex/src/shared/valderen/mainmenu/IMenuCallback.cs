/*
 * Callback invoked when a menu item is selected, receiving an untyped context object.
 */
using java.lang;

namespace shared.valderen.mainmenu {
    public interface IMenuCallback {

        void onMenuItemSelected(object context);
    }
}
