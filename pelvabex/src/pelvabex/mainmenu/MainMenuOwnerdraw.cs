/*
 * Implements the main menu as an owner-drawn menu bar whose buttons each open a WmMenuList
 * submenu. addItem creates and records one submenu per definition in insertion order.
 * getMenuBarItems turns that order into bar buttons, so the bar shows the items present when
 * initButtonsSizeDependent last ran, as it does on construction and in initSize. The pointer
 * handlers decide when a touch closes the menu by disabling it. Selected list entries reach their
 * definition's callback through WmMenuList__1.
 */
using System;
using java.util;
using shared.valderen.mainmenu;
using shared.valderen.util;
using pelvabex.gui;

#region Using Directives

#endregion

namespace pelvabex.mainmenu
{
    using shared.valderen.util;

    public class MainMenuOwnerdraw : MenuBarPane, IMainMenu, IMainMenuOwnerdraw
    {
        /// <summary>
        /// Insertion order here sets each button's index; itemLookup maps each definition to its
        /// submenu.
        /// </summary>
        public VectorNS<MenuItemDef> items;
        public Hashtable<MenuItemDef, ISubMenu> itemLookup;

        /// <summary>
        /// Set when a press is handled while no submenu is visible; pointerReleasedChecked and
        /// unhandled drags clear it.
        /// </summary>
        public bool mRequestDisableMenu;

        public String borderText;

        /// <summary>
        /// Construction.
        /// </summary>
        private void InitInstanceFields()
        {
            items = new VectorNS<MenuItemDef>();
            itemLookup = new Hashtable<MenuItemDef, ISubMenu>();
        }

        /// <summary>
        /// The item list is still empty here, so this first initButtonsSizeDependent call creates
        /// zero buttons.
        /// </summary>
        public MainMenuOwnerdraw(MainMenuInitData init) : base(null, init.getWidth(), init.getHeight())
        {
            InitInstanceFields();
            initButtonsSizeDependent(init.getWidth(), init.getHeight());
        }

        public override void initSize(int width, int height)
        {
            base.initSize(width, height);
            try
            {
                initButtonsSizeDependent(width, height);
            }
            catch (Exception t)
            {
                Log.logErrorNoUi("MenuBarPane_Main.initSize: " + t.ToString());
            }
        }

        public override void setEnabled(bool en)
        {
            if (en)
            {
                mIsNewVisible = false;
            }
            base.setEnabled(en);
        }

        public override bool contains(int x, int y)
        {
            // While a submenu is active the pane claims every point, so touches outside the bar
            // still arrive here.
            return isSubMenuActive() ? true : base.contains(x, y);
        }

        public override bool pointerPressed(int x, int y)
        {
            // A handled press while a submenu is already visible closes the menu at once;
            // otherwise closing waits for the release.
            bool result = base.pointerPressed(x, y);
            if (result)
            {
                if (isSubMenuVisible())
                {
                    setEnabled(false);
                    return result;
                }
                else
                {
                    mRequestDisableMenu = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true whenever the menu is enabled, consuming the release. With a pending close
        /// request, a release less than 200 from the press point (as MathUtil.calcDis measures it)
        /// closes the menu, and a farther one is passed on as a normal release. Without a pending
        /// request, the menu closes only if the release was handled.
        /// </summary>
        public virtual bool pointerReleasedChecked(int x, int y, int lastPressedX, int lastPressedY)
        {
            if (isEnabled())
            {
                if (mRequestDisableMenu)
                {
                    mRequestDisableMenu = false;

                    if (200 > MathUtil.calcDis(x, y, lastPressedX, lastPressedY))
                    {
                        setEnabled(false);
                    }
                    else
                    {
                        pointerReleased(x, y);
                    }
                }
                else
                {
                    if (pointerReleased(x, y))
                    {
                        setEnabled(false);
                    }
                }
                return true;
            }
            return false;
        }

        public override bool pointerDragged(int x, int y)
        {
            bool result = base.pointerDragged(x, y);
            if (!result)
            {
                // An unhandled drag closes the menu unless an animation is running, and it always
                // drops a pending close request.
                if (!mInAnimation)
                {
                    setEnabled(false);
                }
                mRequestDisableMenu = false;
            }
            return result;
        }

        /// <summary>
        /// Returns 0 and does nothing; item actions run through the list callbacks in
        /// WmMenuList__1.
        /// </summary>
        public override int onMenuItemSelected(MenuBarItem item)
        {
            return 0;
        }

        public virtual ISubMenu addItem(MenuItemDef item)
        {
            ISubMenu subMenu = createSubmenu(item);
            items.add(item);
            itemLookup.put(item, subMenu);
            return subMenu;
        }

        public virtual ISubMenu getItem(MenuItemDef item)
        {
            return (itemLookup.get(item));
        }

        public virtual ISubMenu createSubmenu(MenuItemDef item)
        {
            WmMenuList menu = new WmMenuList__1();
            // The count is checked before addItem adds the definition, so only the first submenu
            // created gets the border text.
            if (items.size() == 0 && borderText != null)
            {
                menu.setBorder(true, borderText);
            }

            return menu;
        }

        public virtual void initButtonsSizeDependent(int width, int height)
        {
            MenuBarItem[] menuBarItems = getMenuBarItems();
            setMenuItems(menuBarItems, menuBarItems.Length);
        }

        public virtual MenuBarItem[] getMenuBarItems()
        {
            MenuBarItem[] targetMenu = new MenuBarItem[items.size()];

            for (int j = 0; j < targetMenu.Length; j++)
            {
                MenuItemDef def = items.elementAt(j);
                targetMenu[j] = new MenuBarItem(j, def.getIcon(), def.getText(), 9, true);
                // Each list refreshes its items before it is attached to its button.
                if (getItem(def) != null)
                {
                    ((WmMenuList)getItem(def)).updateItems();
                    targetMenu[j].setMenu(getItem(def));
                }
            }

            return targetMenu;
        }

        public virtual bool shouldHideNavItems()
        {
            return true;
        }

        /// <summary>
        /// The text is stored for submenus created later and applied at once to the first existing
        /// one.
        /// </summary>
        public virtual void setBorderText(String txt)
        {
            borderText = txt;
            if (items.size() > 0)
            {
                ISubMenu subMenu = itemLookup.get(items.elementAt(0));
                if (subMenu != null)
                {
                    ((WmMenuList)subMenu).setBorder(true, txt);
                }
            }
        }

        public class WmMenuList__1 : WmMenuList
        {
            public WmMenuList__1()
                : base()
            {
            }

            /// <summary>
            /// Any entry the base list does not handle is passed, when executed, to its
            /// MenuItemDef's callback, with the definition itself as argument. The method returns
            /// true in every case.
            /// </summary>
            public override bool onItemSelected(bool execute, Object item, int selected_item)
            {
                if (!base.onItemSelected(execute, item, selected_item))
                {
                    if (execute && item is WmImageItem)
                    {
                        WmImageItem wmImageItem = (WmImageItem)item;
                        if (wmImageItem.mContext is MenuItemDef)
                        {
                            MenuItemDef item3 = ((MenuItemDef)wmImageItem.mContext);
                            if (item3.getCallback() != null)
                            {
                                item3.getCallback().onMenuItemSelected(item3);
                            }
                        }
                    }
                }
                return true;
            }
        }
    }
}
