using javax.microedition.lcdui;

namespace shared.valderen.mainmenu {
    /// <summary>
    /// Main menu that is owner-drawn and holds item trees.
    /// </summary>
    public interface IMainMenu : IMainMenuOwnerdraw {
        bool isEnabled();

        /// <summary>
        /// True when navigation items should be left out of the menu.
        /// </summary>
        bool shouldHideNavItems();

        /// <summary>
        /// Turns the whole menu on or off.
        /// </summary>
        void setEnabled(bool f);

        /// <summary>
        /// Adds an item at top level and returns its submenu.
        /// </summary>
        ISubMenu addItem(MenuItemDef item);

        /**
        * returns the item tree (maintained by {@link IMainMenu}) which may be filled or not and may
        * be currently visible or not. The requested item is created if not existing.
        * @param item
        * @return
        */
        ISubMenu getItem(MenuItemDef item);

        /// <summary>
        /// Text shown on the menu border.
        /// </summary>
        void setBorderText(string txt);
    }
}
