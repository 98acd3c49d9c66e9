/*
 * Hands out submenus, one ISubMenu getter each for the home, property, search, track, Wp and start
 * menus.
 */
using shared.valderen.mainmenu;

namespace pelvabex.apps.common {
    public interface IMenuManager {
        ISubMenu getHomeMenu();

        ISubMenu getPropertyMenu();

        ISubMenu getSearchMenu();

        ISubMenu getTrackMenu();

        ISubMenu getWpMenu();

        ISubMenu getStartMenu();
    }
}
