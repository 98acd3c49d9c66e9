/*
 * A single icon item of a menu bar. It loads its icon variants at construction and keeps its state
 * as bit flags in mFlags. Its layout comes from a set position and a lazily measured size, and it
 * answers hits through a click region set by initClickRegion. When flags are managed, pointer
 * presses toggle the active-alive flag, and drawing picks among the normal, disabled and active
 * icons by selection and by those flags. An attached submenu that is a WmMenuList takes this
 * item's style and resizes its items.
 */
using System;
using java.lang;

using valderen.microedition.lcdui;
using javax.microedition.lcdui;
using pelvabex.gui;
using pelvabex.location;
using pelvabex.map.overlay;
using pelvabex.map.overlay.importexport;
using pelvabex.util;

namespace pelvabex.map
{
    //=====================================================================
    public class MenuBarItem : ObjectJava, IMenuBarItem
    {
        //.........................................
        public const int MENU_STATE_ACTIVE = 1;
        /// <summary>
        /// Each state constant is a separate bit (1, 2, 4, 8, 16, 32, 64), so several can be
        /// combined in mFlags and tested with a mask.
        /// </summary>
        public const int MENU_STATE_ACTIVE_ALIVE = MENU_STATE_ACTIVE * 2;
        public const int MENU_STATE_ACTIVE_SUPMENU = MENU_STATE_ACTIVE * 4;
        public const int MENU_STATE_AUTO_SUPMENU_INVOKE = 8;
        public const int MENU_STATE_ALIVE_ITEM = 16;
        public const int MENU_STATE_ANCHOR_RIGHT_ITEM = 32;
        public const int MENU_STATE_ACTIVE_ALIVE_2 = 64;

        /// <summary>
        /// Values for mAnchor: true means anchored right, false means left. isRightAligned compares
        /// against the first.
        /// </summary>
        public static bool ANCHOR_RIGHT_OR_BUTTON = true;
        public static bool ANCHOR_LEFT_OR_TOP = false;

        public int mId;
        public int mFlags;
        public Style mStyle;
        public string mTxt;
        public Image mIcon;
        public Image mIconDisabled;
        public Image mIconActiveDisabled;
        public Image mIconActiveEnabled;
        /// <summary>
        /// Null until initClickRegion runs, so contains reports false for every point before that.
        /// </summary>
        public Region mClickRegion;
        /// <summary>
        /// Starts false, so a new item reports disabled until setEnabled(true) is called.
        /// </summary>
        public bool mEnabled;
        public bool mManagedFlags;
        public bool mAnchor;
        public int mPosX;
        public int mPosY;
        public int mWidth;
        public int mHeight;
        /// <summary>
        /// Submenu object attached by setMenu; its type is checked only when it is set.
        /// </summary>
        public object mSubMenu;
        public object mSubMenuAnimator;

        //.........................................
        void initMembers()
        {
            mClickRegion = null;
        }

        /// <summary>
        /// Defaults the anchor to right.
        /// </summary>
        public MenuBarItem(int id, string icon, string txt, int flags, bool managedFlags)
            : this(id, icon, txt, flags, managedFlags, ANCHOR_RIGHT_OR_BUTTON)
        {
        }

        /// <summary>
        /// mFlags is assigned before the icons are loaded because isAliveItem reads it to decide
        /// whether the active variants are needed. The name pos.svg gets the hot icon style, with
        /// its small disabled variant used as both the normal and the disabled icon. Every other
        /// name uses the menu bar style with separate disabled and default icons. Alive items also
        /// load active-enabled and active-disabled icons, which for pos.svg come from two separate
        /// files.
        /// </summary>
        public MenuBarItem(int id, string icon, string txt, int flags, bool managedFlags, bool anchor)
        {
            initMembers();
            this.mId = id;
            this.mTxt = txt;
            this.mFlags = flags;
            this.mManagedFlags = managedFlags;
            this.mAnchor = anchor;

            IconStyle iconStyleSet = null;

            if (icon == "pos.svg")
            {
                iconStyleSet = Icons.mIconStyleSet.HotIconStyle;
            }
            else
            {
                iconStyleSet = Icons.mIconStyleSet.MenuBarStyle;
            }

            if (icon != null)
            {
                if (icon == "pos.svg")
                {
                    this.mIconDisabled = Icons.getIcon(iconStyleSet, IconState.SmallDisabled, icon);
                    this.mIcon = mIconDisabled;
                }
                else
                {
                    this.mIconDisabled = Icons.getIcon(iconStyleSet, IconState.Disabled, icon);
                    this.mIcon = Icons.getIcon(iconStyleSet, IconState.Default, icon);
                }
                if (isAliveItem())
                {
                if (icon == "pos.svg")
                {
                    this.mIconActiveEnabled = Icons.getIcon(iconStyleSet, IconState.SmallDisabled, "pos_dir_active.svg");	
                    this.mIconActiveDisabled = Icons.getIcon(iconStyleSet, IconState.SmallDisabled, "pos_active.svg");
                    return;
                }
                else
                {
                    this.mIconActiveEnabled = Icons.getIcon(iconStyleSet, IconState.Active, icon);
                    this.mIconActiveDisabled = Icons.getIcon(iconStyleSet, IconState.DisabledActive, icon);
                    return;
                }
                }
            }
            else
            {
                if (icon == "pos.svg")
                {
                    this.mIconDisabled = Icons.getIcon(iconStyleSet, IconState.SmallDisabled, icon);
                    this.mIcon = mIconDisabled;
                    return;
                }
                this.mIconDisabled = Icons.getIcon(iconStyleSet, IconState.Disabled, icon);
                this.mIcon = Icons.getIcon(iconStyleSet, IconState.Default, icon);
                return;
            }

        }

        /// <summary>
        /// Flags are managed by default, so presses toggle the active-alive state.
        /// </summary>
        public MenuBarItem(int id, string icon, string txt, int flags)
            : this(id, icon, txt, flags, true)
        {
        }

        public virtual void setItemPos(int x, int y)
        {
            this.mPosX = x;
            this.mPosY = y;
        }

        /// <returns>int</returns>
        public virtual int getWidth()
        {
            // A zero width means not measured yet. It is taken from the icon once and cached, so a
            // later icon change keeps the old size.
            if (this.mWidth == 0 && this.mIcon != null && this.mIcon != null)
            {
                this.mWidth = this.mIcon.getWidth();
            }
            return this.mWidth;
        }

        /// <returns>int</returns>
        public virtual int getHeight()
        {
            if (this.mHeight == 0 && this.mIcon != null && this.mIcon != null)
            {
                this.mHeight = this.mIcon.getHeight();
            }
            return this.mHeight;
        }

        public virtual void draw(bool selected, Graphics g, IGraphicsEx gex, int dx, int dy)
        {
            Image icon = this.getIcon(selected);
            if (icon != null)
            {
                if (gex != null)
                {
                    // Selected items draw fully opaque; others draw at alpha 208, about 82
                    // percent.
                    gex.setAlpha(selected ? 255 : 208);
                }
                g.drawImage(icon, this.mPosX + dx, this.mPosY + dy, 5);
            }
        }

        /// <summary>
        /// With managed flags, each press toggles MENU_STATE_ACTIVE_ALIVE; items without managed
        /// flags ignore presses here.
        /// </summary>
        public virtual void onPointerPressed(int x, int y)
        {
            if (this.mManagedFlags)
            {
                if (isAlive())
                {
                    clearFlag(MENU_STATE_ACTIVE_ALIVE);
                }
                else
                {
                    setFlag(MENU_STATE_ACTIVE_ALIVE);
                }
            }
        }

        /// <summary>
        /// A release outside the click region cancels the active-alive state set by the press,
        /// while a release inside keeps it. Always returns false.
        /// </summary>
        public virtual bool onPointerReleased(int x, int y)
        {
            if (!contains(x, y) && this.mManagedFlags)
            {
                clearFlag(MENU_STATE_ACTIVE_ALIVE);
            }
            return false;
        }

        /// <returns>boolean</returns>
        public virtual bool isSeparator()
        {
            // An item without a loaded icon counts as a separator.
            return this.mIcon == null;
        }

        /// <returns>String</returns>
        public virtual string getTxt()
        {
            return this.mTxt;
        }

        /// <returns>boolean</returns>
        public virtual bool isEnabled()
        {
            return this.mEnabled;
        }

        /// <returns>int</returns>
        public virtual int getId()
        {
            return this.mId;
        }
        /// <returns>Object</returns>
        public virtual object getTag()
        {
            // Items carry no tag; this always returns null.
            return null;
        }
        public virtual void setMenu(object sub_menu)
        {
            this.mSubMenu = sub_menu;
            // Only a WmMenuList gets the style and auto-size calls; any other object is stored as
            // is.
            if (this.mSubMenu is WmMenuList)
            {
                ((WmMenuList)sub_menu).setStyle(mStyle);
                ((WmMenuList)sub_menu).doItemAutoSize();
            }
        }
        /// <returns>Object</returns>
        public virtual object getMenu()
        {
            return this.mSubMenu;
        }

        public virtual void setEnabled(bool en)
        {
            this.mEnabled = en;
        }
        /// <returns>boolean</returns>
        public virtual bool getFlag(int flag)
        {
            // Flag reads and updates lock the item, so a set and a clear from different threads
            // don't lose each other's bits.
            lock (this)
            {
                return (this.mFlags & flag) != 0;
            }
        }
        public virtual void setFlag(int flag)
        {
            lock (this)
            {
                this.mFlags |= flag;
            }
        }
        public virtual void clearFlag(int flag)
        {
            lock (this)
            {
                this.mFlags &= ~flag;
            }
        }

        /// <returns>Image</returns>
        public virtual Image getIconDisabled()
        {
            return this.mIconDisabled;
        }
        /// <returns>Image</returns>
        public virtual Image getIcon()
        {
            return this.mIcon;
        }
        /// <returns>Image</returns>
        public virtual Image getIcon(bool selected)
        {
            // Unselected items prefer the variant from getAliveIcon and fall back to the normal
            // icon only when that variant is null; selected items always draw the normal icon.
            // Example: take an unselected item without the alive-item flag but with active-alive
            // set. getAliveIcon returns null, since no active icons were loaded, so the item draws
            // mIcon.
            if (!selected)
            {
                Image image = this.getAliveIcon();
                if (image != null)
                {
                    return image;
                }
            }
            return this.getIcon();
        }
        /// <returns>Image</returns>
        public virtual Image getAliveIcon()
        {
            // Active-alive takes precedence over the second alive flag. With neither set, the
            // disabled icon is returned.
            if (isAlive())
            {
                return this.mIconActiveDisabled;
            }
            if (isAlive2())
            {
                return this.mIconActiveEnabled;
            }
            return this.mIconDisabled;
        }
        /// <returns>boolean</returns>
        public virtual bool isAlive()
        {
            return (MENU_STATE_ACTIVE_ALIVE & this.mFlags) != 0;
        }
        /// <returns>boolean</returns>
        public virtual bool isAlive2()
        {
            return (MENU_STATE_ACTIVE_ALIVE_2 & this.mFlags) != 0;
        }
        /// <returns>boolean</returns>
        public virtual bool isAliveItem()
        {
            return (MENU_STATE_ALIVE_ITEM & this.mFlags) != 0;
        }
        /// <returns>boolean</returns>
        public virtual bool isAnchorRightItem()
        {
            return (MENU_STATE_ANCHOR_RIGHT_ITEM & this.mFlags) != 0;
        }
        /// <returns>boolean</returns>
        public virtual bool contains(int x, int y)
        {
            return this.mClickRegion != null && this.mClickRegion.contains(x, y);
        }
        /// <returns>boolean</returns>
        public virtual bool isRightAligned()
        {
            return this.mAnchor == ANCHOR_RIGHT_OR_BUTTON;
        }
        public virtual void initClickRegion(int topLeftX, int topLeftY, int bottomRightX, int bottomRightY)
        {
            // A new Region is created only when the bounds change, so repeated layout with the
            // same coordinates keeps the existing object.
            if (this.mClickRegion == null || this.mClickRegion.mTopLeftX != topLeftX
                    || this.mClickRegion.mTopLeftY != topLeftY
                    || this.mClickRegion.mBottomRightX != bottomRightX
                    || this.mClickRegion.mBottomRightY != bottomRightY)
            {
                this.mClickRegion = new Region(topLeftX, topLeftY, bottomRightX, bottomRightY);
            }
        }
        //..........................................................
        public override string ToString()
        {
            return mTxt;
        }
    }
}
