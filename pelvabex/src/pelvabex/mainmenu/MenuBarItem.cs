/*
 * A menu bar entry that holds an id, text, MENU_STATE_* bit flags and up to four icons from the
 * menu bar icon style, and picks which icon to draw from those flags. The constructors load the
 * icons once. getIcon(selected) asks getAliveIcon, which reads the ACTIVE_ALIVE and ACTIVE_ALIVE_2
 * bits, so flag changes made by the pointer handlers change the image drawn next. Hit testing
 * works only after initClickRegion has set a region, and the submenu is stored untyped and styled
 * only when it is a WmMenuList.
 */
using System;
using System.Linq;

using java.lang;

using javax.microedition.lcdui;

using shared.valderen.util;

using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.mainmenu {
    public class MenuBarItem : java.lang.ObjectJava, IMenuBarItem  {

        /// <summary>
        /// Each state is a distinct power of two, so states combine in mFlags with OR and are
        /// tested with AND; for example, ALIVE_ITEM together with ACTIVE_ALIVE gives 16 | 2 = 18.
        /// </summary>
        public const int MENU_STATE_ACTIVE = 1;
        public const int MENU_STATE_ACTIVE_ALIVE = 2;
        public const int MENU_STATE_ACTIVE_SUPMENU = 4;
        public const int MENU_STATE_AUTO_SUPMENU_INVOKE = 8;
        public const int MENU_STATE_ALIVE_ITEM = 16;       // menu item stays alive unit menu is closed
        public const int MENU_STATE_ANCHOR_RIGHT_ITEM = 32;

        public const int MENU_STATE_ACTIVE_ALIVE_2 = 64;

        // usable when constructing bar item to anchor it to the right.
        public static bool ANCHOR_RIGHT_OR_BUTTON = true;
        /// <summary>
        /// isRightAligned compares mAnchor with ANCHOR_RIGHT_OR_BUTTON, so a true anchor means
        /// right-aligned.
        /// </summary>
        public static bool ANCHOR_LEFT_OR_TOP = false;

        /// <summary>
        /// mFlags holds the MENU_STATE_* bits and is changed through setFlag and clearFlag.
        /// </summary>
        public int mId, mFlags;
        public Style mStyle;
        public string mTxt;

        public Image mIcon; // normal state
        public Image mIconDisabled; // dimmed state
        public Image mIconActiveDisabled;   // button state, not clicked
        public Image mIconActiveEnabled;   // button state, clicked => loookes like button pressed

        /// <summary>
        /// Stays null until initClickRegion runs, and contains returns false while it is null.
        /// </summary>
        public Region mClickRegion;
        public bool mEnabled;
        /// <summary>
        /// When true, the pointer handlers toggle and clear ACTIVE_ALIVE; when false, they leave
        /// the flags alone.
        /// </summary>
        public bool mManagedFlags;
        public bool mAnchor;   // anchor this item to right -- spec for bar items goes from LR
        public int mPosX, mPosY;    // pos is top, left
        public int mWidth, mHeight;
        public System.Object mSubMenu;
        public System.Object mSubMenuAnimator;


        private void initMembers() {
            mClickRegion=null;
        }

        /// <summary>
        /// Defaults the anchor to ANCHOR_RIGHT_OR_BUTTON (true), so items built this way are
        /// right-aligned.
        /// </summary>
        public MenuBarItem(int id, string icon, string txt,
                           int flags, bool managedFlags) : this(id, icon, txt, flags, managedFlags, ANCHOR_RIGHT_OR_BUTTON)
        {
        }
        public MenuBarItem(int id, string icon, string txt,
                           int flags, bool managedFlags, bool anchor)
        {
            initMembers();
            mId=id;
            mTxt=txt;
            mFlags=flags;
            mManagedFlags=managedFlags;
            mAnchor=anchor;

            // If icon is null, every icon field stays null, so isSeparator reports true and draw
            // paints nothing.
            IconStyle i=Icons.mIconStyleSet.MenuBarStyle;
            if(icon!=null){
                // "pos.svg" uses its Active-state image as both the normal and the disabled icon.
                if(icon=="pos.svg") {
                    mIconDisabled=Icons.getIcon(i, IconState.Active, icon);
                    mIcon=mIconDisabled;
                } else {
                    mIconDisabled=Icons.getIcon(i, IconState.Disabled, icon);
                    mIcon=Icons.getIcon(i, IconState.Default, icon);
                }

                // The active icons load only if ALIVE_ITEM is set in the flags passed here;
                // setting that flag later does not load them.
                if(isAliveItem()) {
                    if(icon=="pos.svg") {
                        mIconActiveEnabled=Icons.getIcon(i, IconState.Active, "pos_dir_active.svg");
                        mIconActiveDisabled=Icons.getIcon(i, IconState.Active, "pos_active.svg");
                    } else {
                        mIconActiveEnabled=Icons.getIcon(i, IconState.Active, icon);
                        mIconActiveDisabled=Icons.getIcon(i, IconState.DisabledActive, icon);
                    }
                }

            }
        }
        /// <summary>
        /// Defaults managedFlags to true, so the pointer handlers drive the alive state.
        /// </summary>
        public MenuBarItem(int id, string icon, string txt,
                           int flags) : this(id, icon, txt, flags, true)
        {

        }

        public virtual void setItemPos(int x, int y) {
            mPosX=x;
            mPosY=y;
        }

        /// <summary>
        /// The width is taken from mIcon the first time it is read while still 0; a separator keeps
        /// returning 0, and an icon with zero width is looked up again on every call.
        /// </summary>
        public virtual int getWidth() {
            if(mWidth==0 && mIcon!=null && mIcon!=null){
                mWidth=mIcon.getWidth();
            }
            return mWidth;
        }

        public virtual int getHeight() {
            if(mHeight==0 && mIcon!=null && mIcon!=null){
                mHeight=mIcon.getHeight();
            }
            return mHeight;
        }
        public virtual int getOffset(){
            return 0;
        }

        // use this to draw it in proper place.
        // no fancy offset adjustements are performed.
        public virtual void draw(bool selected,
                          Graphics g, shared.valderen.microedition.lcdui.IGraphicsEx a, int dx, int dy) {

            Image i=getIcon(selected);
            if(i!=null) {
                // The item draws at its stored position shifted by the caller's dx and dy.
                g.drawImage(i, mPosX+dx, mPosY+dy, 5);
            }
        }


        /// <summary>
        /// Each press flips ACTIVE_ALIVE, so two presses bring it back to off.
        /// </summary>
        public virtual void onPointerPressed(int x, int y) {
            if(mManagedFlags) {
                if(isAlive()) {
                    clearFlag(MENU_STATE_ACTIVE_ALIVE);
                } else {
                    setFlag(MENU_STATE_ACTIVE_ALIVE);
                }
            }
        }

        /// <summary>
        /// A release outside the click region cancels the press by clearing ACTIVE_ALIVE; the
        /// method always returns false.
        /// </summary>
        public virtual bool onPointerReleased(int x, int y) {
            if(!contains(x, y) && mManagedFlags) {
                clearFlag(MENU_STATE_ACTIVE_ALIVE);
            }
            return false;
        }

        public virtual bool isSeparator() {
            return mIcon==null;
        }

        public virtual string getTxt() {
            return mTxt;
        }
        public virtual bool isEnabled() {
            return mEnabled;
        }

        public virtual int getId() {
            return mId;
        }

        public virtual object getTag() {
            return null;
        }


        /// <summary>
        /// The style is applied before doItemAutoSize, so the sizing uses this item's mStyle.
        /// </summary>
        public virtual void setMenu(System.Object sub_menu) { //IMenu
            mSubMenu=sub_menu;
            if(mSubMenu is WmMenuList) {
                ((WmMenuList)sub_menu).setStyle(mStyle);
                ((WmMenuList)sub_menu).doItemAutoSize();
            }
        }
        public virtual System.Object getMenu() { // IMenu
            return mSubMenu;
        }


        public virtual void setEnabled(bool en) {
            mEnabled=en;
        }
        public virtual bool getFlag(int flag) {
            // Flag reads and writes lock on the item instance itself.
            lock(this) {
                return (mFlags & flag)!=0;
            }
        }
        public virtual void setFlag(int flag) {
            lock(this) {
                mFlags |= flag;
            }
        }
        public virtual void clearFlag(int flag) {
            lock(this) {
                // For example, with mFlags 18, clearing 2 leaves 16.
                mFlags &= ~flag;
            }
        }
        public virtual Image getIconDisabled() {
            return mIconDisabled;
        }
        public virtual Image getIcon() {
            return mIcon;
        }
        /// <summary>
        /// A selected item always shows its normal icon; an unselected one uses getAliveIcon and
        /// falls back to the normal icon when that returns null.
        /// </summary>
        public virtual Image getIcon(bool selected) {
            if(!selected) {
                Image i=getAliveIcon();
                if(i!=null) {
                    return i;
                }
            }
            return getIcon();
        }

        /// <summary>
        /// ACTIVE_ALIVE takes priority over ACTIVE_ALIVE_2, and the disabled icon is the last
        /// resort; for example, flags 66 return mIconActiveDisabled.
        /// </summary>
        public virtual Image getAliveIcon() {
            if(isAlive()) {
                return mIconActiveDisabled;
            }
            if(isAlive2()) {
                return mIconActiveEnabled;
            }
            return mIconDisabled;
        }

        public virtual bool isAlive() {
            return (MENU_STATE_ACTIVE_ALIVE & mFlags)!=0;
        }
        public virtual bool isAlive2() {
            return (MENU_STATE_ACTIVE_ALIVE_2 & mFlags)!=0;
        }

        public virtual bool isAliveItem() {
            return (MENU_STATE_ALIVE_ITEM & mFlags)!=0;
        }


        public virtual bool isAnchorRightItem() {
            return (MENU_STATE_ANCHOR_RIGHT_ITEM & mFlags)!=0;
        }
        public virtual bool contains(int x, int y) {
            return mClickRegion!=null && mClickRegion.contains(x,y);
        }

        public virtual bool isRightAligned() {
            return mAnchor==ANCHOR_RIGHT_OR_BUTTON;
        }

        public virtual void initClickRegion(int topLeftX,
                                     int topLeftY,
                                     int bottomRightX,
                                     int bottomRightY) {

            // The region is replaced only when a coordinate differs, so laying out again with the
            // same bounds keeps the same object.
            if(mClickRegion==null || mClickRegion.mTopLeftX!=topLeftX
               || mClickRegion.mTopLeftY!=topLeftY
               || mClickRegion.mBottomRightX!=bottomRightX
               || mClickRegion.mBottomRightY!=bottomRightY ) {

                mClickRegion=new Region(topLeftX,
                                        topLeftY,
                                        bottomRightX,
                                        bottomRightY);
            }
        }

        // debug java vector printing
        public override string ToString() {
            // Returns the item text, which may be null.
            return mTxt;
        }
    }
}
