using shared.valderen.util;
    using shared.valderen.microedition.lcdui;

namespace shared.valderen.mainmenu {
    /// <summary>
    /// Submenu that holds items and can rebuild its layout.
    /// </summary>
    public interface ISubMenu {

        /// <summary>
        /// Pass rebuild false when adding many items, then call rebuild once at the end.
        /// </summary>
        ISubMenuItem addItem(MenuItemDef item, bool rebuild);

        /// <summary>
        /// Removes every item from this submenu.
        /// </summary>
        void removeAll();

        /// <summary>
        /// Number of items currently in this submenu.
        /// </summary>
        int getItemCount();

        /** call this if the isHidden() from IHiddenChecker might have changed */
        void updateHiddenChecks();

        /// <summary>
        /// Live item list of this submenu.
        /// </summary>
        VectorNS<ISubMenuItem> getItems();

        /** rebuild all subitems of the menue */
        void rebuild();
    }

    /// <summary>
    /// One menu entry, tied to its definition and list row.
    /// </summary>
    public interface ISubMenuItem {

        /// <summary>
        /// Visibility changes are meant to go through the menu system rather than the item.
        /// </summary>
        void setHidden(bool f);

        /** we do not accept visibilty changes via the item but only the menue-system (to make it simpler)*/
        bool isHidden();

        /** add a command on a menu item which is a action on the view, like REfresh, Localise, Cancel , Edit ... */
        void addCommand(MenuItemDef command);

        /// <summary>
        /// Definition this item was created from.
        /// </summary>
        MenuItemDef getMenuItemDef();

        /// <summary>
        /// Attaches the list row that shows this item on screen.
        /// </summary>
        void setListItem(ListItem item);

        /// <summary>
        /// List row shown for this item.
        /// </summary>
        ListItem getListItem();
    }

    /// <summary>
    /// Hook that runs right after an item is added, for example to change its text.
    /// </summary>
    public interface ISubMenuItemPostProcessor {

        // called just after the wished item is added, especially a good place for
        // IPoiMaker to replace the MenuItemId by a newly generated text with name
        void onAfterItemAdded(MenuItemDef itemDef, ISubMenuItem subMenuItem);
    }
}
