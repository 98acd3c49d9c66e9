/*
 * Lays out and draws a row of icon items along the bottom edge of a canvas, and routes key and
 * pointer input to the selected item and its submenu. Items are split into a first pane of
 * mMaxItems slots and a following pane for the rest. mNextPane says which pane is showing, and
 * MoveAnimation slides between the panes by writing mScrollPosX, which draw reads on every frame.
 * draw also records each item's click region and position, so hit tests and submenu placement
 * depend on an earlier draw; updateItemPositions runs one with no Graphics. Selection lives in
 * mCurIdx, and incrementCurIdx moves it and calls onChangeCurrentIndex to show or hide the
 * selected item's submenu.
 */
using System;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.gui;
using shared.valderen.util;
using valderen.gui;
using valderen.platform;
using pelvabex.apps.common;
using shared.valderen.lang;
using javax.microedition.lcdui;
using Runnable = java.lang.Runnable;

namespace pelvabex.mainmenu
{
    /// <summary>
    /// Serves as the Style of every item it holds, because setMenuItems stores this pane in each
    /// item's mStyle. Subclasses supply onMenuItemSelected, and keyAction returns its result when
    /// an item is chosen with OK.
    /// </summary>
    public abstract class MenuBarPane : java.lang.ObjectJava, Component, Style, IMenuBarPane
    {
        /** This value defines a constant to return by getCurrentID method
         * when selected item has no ID and MenuItem should call next();
         * to perform next call.
         */
        public const int NEXT_ID = 1000000;
        
        /// <summary>
        /// This value defines a constant to return by MenuBarPane if menu event
        /// was processed and no more actions should be taken by event handler.
        /// </summary>
        public const int MENU_EVENT_PROCESSED = 999999999;
		
        /** Current index of selected MenuItem.
         * Can be changed using next() and previous().
         */
        public int mCurIdx;

        
        /// <summary>
        /// draw and drawBg recompute this as mXOffset on every call; contains and the MoveAnimation
        /// bounds read it.
        /// </summary>
        public int mX;
        /// <summary>
        /// draw and drawBg recompute this as mHeight - mH, which is the top of the item row.
        /// </summary>
        public int mY;
        /// <summary>
        /// setMenuItems sets this from the first item's icon height, and it stays fixed until the
        /// next call. drawBg uses it as the height of the bar background.
        /// </summary>
        public int mH;   //bar heigth
        /// <summary>
        /// setMenuItems starts this at the first item's icon width, but draw overwrites it with the
        /// width of each icon it places. After a draw it holds the width of the last item
        /// processed.
        /// </summary>
        public int mW;   //bar Width
        /// <summary>
        /// Holds two rows of mWidth pixels filled with one color. It is stamped two rows at a time
        /// to paint the bar when alpha blending is not supported.
        /// </summary>
        public int[] mPanel;
        public Font mFont;
        public MenuBarItem[] mItems;
        /// <summary>
        /// Sets the pane boundary: indexes below this value belong to the first pane, and indexes
        /// at or above it belong to the next pane.
        /// </summary>
        public int mMaxItems;
        /// <summary>
        /// Holds the submenu most recently shown by onChangeCurrentIndex. It is passed to the next
        /// showMenu call and hidden when the selection moves to an item without a submenu or when
        /// the pane is disabled.
        /// </summary>
        public ISubMenuList mPreviousSubMenu;
        /// <summary>
        /// Set to true while the second pane is at rest on screen. Only MoveAnimation.release flips
        /// it.
        /// </summary>
        public bool mNextPane = false;
        /// <summary>
        /// While true, draw, pointerPressed and keyAction consider only item 0, and incrementCurIdx
        /// ignores its offset.
        /// </summary>
        public bool mShowOptions = false;
        public bool mEnabled = false;
        public bool mIsNew = false;
        public MenuBarItem mNextBackItem;
        public int mHeight;
        public int mWidth;
        /// <summary>
        /// Horizontal offset added to icon x positions. At rest it is 0 on the first pane and
        /// mWidth on the next pane. During a slide it holds the displacement from that resting
        /// position.
        /// </summary>
        public int mScrollPosX = 0;
        public int mScrollPosY = 0;
        /// <summary>
        /// Left inset that centres the items when they all fit; it is nonzero only in that case.
        /// </summary>
        public int mXOffset;
        /// <summary>
        /// Set to true between MoveAnimation.initBg and release. While true, draw skips the
        /// background, the raised selected icon and the submenu.
        /// </summary>
        public bool mInAnimation = false;
        /// <summary>
        /// Holds the x of the last press. A value of 0 means no drag is tracked, so pointerDragged
        /// does nothing, and a press exactly at x = 0 behaves the same way.
        /// </summary>
        public int mPointerPressedX = 0;
        /// <summary>
        /// Caches hasNextItems() at each press. It gates drag-scrolling and whether the selected
        /// icon is drawn raised.
        /// </summary>
        public bool mHasNextItems = false;
        /// <summary>
        /// Set when the pane has just been enabled or a new item was picked by touch or drag. While
        /// set, the selected icon is not raised and isSubMenuVisible reports false unless options
        /// are shown. Key input and pointer release clear it.
        /// </summary>
        public bool mIsNewVisible = false;

        /// <summary>
        /// Must run before setMenuItems, because hasMaxItems and the pane-switch logic depend on
        /// mNextBackItem existing.
        /// </summary>
        private void initMembers()
        {
            mNextBackItem = new MenuBarItem(NEXT_ID, "next.svg", StringTable.mMapCanvas_MapReticle, 33, true);
            mFont = GuiMaster.FONT_LARGE;
        }

        /// <summary>
        /// The order matters. mWidth and mHeight must be set before setMenuItems, because its
        /// layout and its draw(null) pass read them. That pass does not touch mPanel, so filling
        /// mPanel afterwards is enough for the first real drawBg.
        /// </summary>
        public MenuBarPane(MenuBarItem[] items, int w, int h)
        {
            initMembers();

            mHeight = h;
            mWidth = w;
            setMenuItems(items);

            // Sized for two rows so that drawRGB can take mWidth as its scanline length and a
            // height of 2.
            mPanel = new int[mWidth * 2];
            for (int i = 0; i < mPanel.Length; i++)
            {
                mPanel[i] = unchecked((int)0xC0E0E0E0);
            }
        }

        /// <summary>
        /// keyAction returns this result for OK. pointerPressed calls it when the already-selected
        /// item is tapped but discards the result.
        /// </summary>
        public abstract int onMenuItemSelected(MenuBarItem item);

        /// <summary>
        /// Passing null makes draw compute click regions, item positions and mW without painting
        /// anything.
        /// </summary>
        public virtual void updateItemPositions()
        {
            draw(null);
        }

        /// <summary>
        /// Returns the first item's icon height plus 3, or 0 when there are no items or the icon is
        /// null. For example, a 48 px icon gives 51.
        /// </summary>
        public virtual int getHeight()
        {
            if (mItems != null && mItems.Length != 0)
            {
                Image image = mItems[0].getIcon();
                if (image != null)
                {
                    return image.getHeight() + 3;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the y of the bar's top edge, which onChangeCurrentIndex passes to showMenu. For
        /// example, a canvas 320 high with a bar height of 51 gives 269.
        /// </summary>
        public virtual int getPositionY()
        {
            return mHeight - getHeight();
        }

        /**
         * Toggles the options pane. Call show(false) to hide the options
         * pane again.
         *
         * @param b		A value of true means show options, false disables it.
         */
        public virtual void showOptions(bool b)
        {
            // Showing the options resets the pane to the first pane at item 0. Because an offset
            // of 0 never searches, item 0 stays selected even if it is disabled.
            // incrementCurIdx(0) runs before mShowOptions is set, so it clears SHOW_SUBMENU on
            // item 0.
            if (b)
            {
                mNextPane = false;
                mCurIdx = 0;
                mScrollPosX = 0;
                incrementCurIdx(0);
            }
            mShowOptions = b;
        }

        /**
         * Sets the first pane to be visible. Its dedicated to be used after all 
         * corrections of items auto sizing are completed.
         */
        public virtual void setFirstPane()
        {
            // Performs the same reset as showOptions(true) but leaves mShowOptions as it is.
            mNextPane = false;
            mCurIdx = 0;
            mScrollPosX = 0;
            incrementCurIdx(0);
        }

        /**
         * Set a new font for this pane and its submenus
         *
         * @param f A value of null toggles to default font.
         */
        public virtual void setFont(Font f)
        {
            // Stores f as given, null included. Only submenus whose hasFont reports true are asked
            // to re-size their items. getMenu() is cast to ISubMenuList, so every attached menu
            // must implement it.
            mFont = f;
            if (mItems != null)
            {
                for (int i = 0; i < mItems.Length; i++)
                {
                    ISubMenuList menu = (ISubMenuList)mItems[i].getMenu();

                    if (menu != null && menu.hasFont())
                        menu.doItemAutoSize();
                }
            }
        }

        /**
         * 
         * @return	Returns the font for this pane.
         */
        public virtual Font getFont()
        {
            return mFont;
        }

        /// <summary>
        /// keyAction treats these two soft keys as close-submenu keys and returns 1 for them
        /// without moving the selection.
        /// </summary>
        public static bool isMenuKey(int keyCode)
        {
            if (keyCode == ICanvasLayerImpl.SOFT1
             || keyCode == ICanvasLayerImpl.SOFT2)
                return true;
            else return false;
        }

        /// <summary>
        /// Requires a submenu and one of the two show flags. It also returns false while
        /// mIsNewVisible is set, unless options are shown; isSubMenuActive instead checks mEnabled.
        /// </summary>
        public virtual bool isSubMenuVisible()
        {
            ISubMenuList subMenu = (ISubMenuList)mItems[mCurIdx].mSubMenu;
            if (!mIsNewVisible || mShowOptions)
                if (subMenu != null)
                {
                    return mItems[mCurIdx].getFlag(MenuItem.SHOW_SUBMENU) || mItems[mCurIdx].getFlag(MenuItem.ALWAYS_SHOW_SUBMENU);
                }
            return false;
        }

        /// <summary>
        /// Performs a linear search and returns the first item with a matching ID, or null. It
        /// gives the same result as itemid2item.
        /// </summary>
        public virtual MenuBarItem getItem(int id)
        {
            for (int i = 0; i < mItems.Length; i++)
                if (mItems[i].mId == id)
                {
                    return mItems[i];
                }
            return null;
        }

        /// <summary>
        /// Counts how many slots of the next item's icon height plus 2 fit across the width. For
        /// example, with mWidth 240 and a 30 px icon, 240 / 32 = 7, so the result is true for any
        /// max up to 7.
        /// </summary>
        public virtual bool hasMaxItems(int max)
        {
            return mWidth / (mNextBackItem.getIcon().getHeight() + 2) >= max;
        }

        /// <summary>
        /// A null array is treated as zero items.
        /// </summary>
        public virtual void setMenuItems(MenuBarItem[] items)
        {
            if (items == null)
                setMenuItems(items, 0);
            else
                setMenuItems(items, items.Length);
        }

        /// <summary>
        /// Each slot is an icon width plus 2, sized from the first item's icon. If every item fits
        /// and alpha is supported, the row is centred: width 240, icons 30 and 5 items give 7 slots
        /// and an offset of (240 - 150 - 10) / 2 = 40. Otherwise, if the slots plus two thirds of
        /// an icon exceed width - 4, one slot is dropped: 7 * 32 + 20 = 244 &gt; 236, so 6 remain.
        /// </summary>
        public virtual void setMenuItems(MenuBarItem[] items, int num_items)
        {
            mXOffset = 0;
            mMaxItems = 0;
            if (items != null && items.Length != 0)
            {

                // The first item's mIcon is read directly, so a first item without an icon cannot
                // be laid out.
                mH = items[0].mIcon.getHeight();
                mW = items[0].mIcon.getWidth();

                mMaxItems = mWidth / (mW + 2);
                if (mMaxItems >= num_items
                  && GuiMaster.ALPHA_SUPPORT == true)
                {
                    mXOffset = (mWidth - num_items * mW - num_items * 2) / 2;
                    // In the centred case the pane holds the whole array, even when num_items is
                    // smaller than items.Length.
                    mMaxItems = items.Length;
                }
                else if ((mMaxItems * (mW + 2)) + ((mW / 3) * 2) > mWidth - 4)
                {
                    mMaxItems--;
                }
                // Items are rebound to this style and their submenus re-attached only when a
                // different array instance is passed. Passing the same array again only recomputes
                // the layout.
                if (mItems != items)
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        MenuBarItem item = items[i];

                        item.mStyle = this;
                        if (item.mSubMenu != null)
                        {
                            item.setMenu(item.mSubMenu);
                        }
                    }
                }
            }
            // The new array is stored even when null. A null array skips the layout pass and
            // leaves mMaxItems at 0.
            mItems = items;
            if (mItems != null)
            {
                updateItemPositions();
            }
        }

        /**
         * Set a preferred panel size
         * 
         * @param maxItems	Is the maximum number of items in each pane.
         */
        public virtual void setPanelSize(int maxItems)
        {
            // Values of zero or less are ignored. A positive value lasts only until the next
            // setMenuItems recomputes the count.
            if (maxItems > 0)
            {
                mMaxItems = maxItems;
            }
        }

        /// <summary>
        /// A new Region is created only when none exists or a coordinate changed, so repeated draws
        /// with the same layout keep the same Region object.
        /// </summary>
        public virtual void initClickRegion(MenuBarItem item, int topLeftX,
        int topLeftY, int bottomRightX, int bottomRightY)
        {
            if (item.mClickRegion == null
              || item.mClickRegion.mTopLeftX != topLeftX
              || item.mClickRegion.mTopLeftY != topLeftY
              || item.mClickRegion.mBottomRightX != bottomRightX
              || item.mClickRegion.mBottomRightY != bottomRightY)
            {
                item.mClickRegion = new Region(topLeftX, topLeftY, bottomRightX, bottomRightY);
            }
        }

        /// <summary>
        /// Recomputes mX and mY, then paints a bar of width mWidth - 2 * mX so that a centred row
        /// gets equal margins.
        /// </summary>
        public virtual void drawBg(Graphics g)
        {
            mY = mHeight - mH;
            mX = mXOffset;

            int barX = mX;
            int barW = mWidth - 2 * barX;

            if (GuiMaster.ALPHA_SUPPORT)
            {
                GraphicsEx.setAlphaColor(g, unchecked((int)0xC0E0E0E0));
                // When items overflow into a second pane, a plain rectangle is drawn; otherwise a
                // rounded one is drawn. Both start 3 px above mY.
                if (mMaxItems < mItems.Length)
                {
                    g.fillRect(mX, mY - 3, barW, mH);
                }
                else
                {
                    // The corner radius is mWidth / 50 with a floor of 10. For example, 480 gives
                    // 9, which becomes 10, and 800 gives 16.
                    int arc_radious = mWidth / 50;
                    if (arc_radious < 10)
                    {
                        arc_radious = 10;
                    }

                    g.fillRoundRect(mX, mY - 3, barW, mH, arc_radious, arc_radious);
                    if (Platform.Instance.isAndroid())
                    {
                        g.setColor((int)(0x00E0E0E0L));
                        // The edge lines are inset by half the radius so they stop short of the
                        // rounded corners.
                        g.drawLine(barX + arc_radious / 2, mY - 3, barX + barW - arc_radious / 2, mY - 3);
                        g.drawLine(barX + arc_radious / 2, mY + mH - 3, barX + barW - arc_radious / 2, mY + mH - 3);
                    }

                    // Returning here skips the full-width Android edge lines below, which would
                    // overdraw the rounded ends.
                    return;
                }
            }
            else
            {
                // Rebuilds the buffer when mWidth has changed since it was filled, for example
                // after initSize.
                if (mPanel.Length != mWidth * 2)
                {
                    mPanel = new int[mWidth * 2];
                    for (int i = 0; i < mPanel.Length; i++)
                    {
                        mPanel[i] = unchecked((int)0xC0E0E0E0);
                    }
                }
                // Each pass draws a 2-row strip mWidth - 6 wide, starting at mX + 3 and 2 px above
                // mY. A 30 px bar takes 15 passes.
                for (int q = 0; q < mH; q += 2)
                {
                    g.drawRGB(mPanel, 0, mWidth, mX + 3, mY + q - 2, mWidth - 6, 2, true);
                }
            }

            // Reached only for the rectangular alpha bar and the non-alpha bar, because the
            // rounded case has already returned.
            if (Platform.Instance.isAndroid())
            {
                g.setColor((int)(0x00E0E0E0L));  // foar men vill ha grå
                g.drawLine(mX, mY - 3, mX + barW, mY - 3);
                g.drawLine(mX, mY + mH - 3, mX + barW, mY + mH - 3);
            }
        }

        /**
         * Draws the menu item
         */
        public virtual bool draw(Graphics g)
        {
            // Left-aligned items are placed from startX rightwards, each advancing by its icon
            // width plus 1. Right-anchored items are placed from endW leftwards. The selected icon
            // is drawn 4 px higher than the others (mHeight - 6 rather than mHeight - 2). With a
            // null Graphics nothing is painted, but click regions and positions are still updated.
            mY = mHeight - mH;
            mX = mXOffset;

            int startX = mX;
            int endW = mWidth - mXOffset;
            if (!mInAnimation && g != null)
            {
                drawBg(g);
            }

            int posX = 0;
            int posY = 0;
            int itemW = 0;
            // With options shown, only item 0 is processed and it is forced to be the selection.
            int drawAt = mItems.Length;
            if (mShowOptions)
            {
                mCurIdx = 0;
                drawAt = 1;
            }

            for (int i = 0; i < drawAt; i++)
            {
                MenuBarItem item = mItems[i];
                // Items that fail the enabled and visible check lose their click region, so
                // pointerPressed cannot hit them.
                if (!item.getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE))
                {
                    item.mClickRegion = null;
                    continue;
                }

                Image item_icon = null;
                // The selected icon is raised only when a second pane exists for dragging or the
                // pane is not freshly shown.
                bool is_item_selected = (i == mCurIdx)
                && (mHasNextItems || !mIsNewVisible);
                if (item.isAnchorRightItem())
                {
                    if (item.isAliveItem())
                    {
                        // An alive right-anchored item uses its disabled icon whenever it is not
                        // selected.
                        item_icon = is_item_selected ? item.getIcon() : item.getIconDisabled();
                        if (g != null)
                        {
                            g.drawImage(item_icon, endW - 4, is_item_selected ? (mHeight - 6) : (mHeight - 2), 10);
                        }

                        initClickRegion(item, (endW - 3 - item_icon.getWidth()), mHeight - 6 - item_icon.getHeight(), endW, mHeight);
                    }
                    else
                    {
                        item_icon = item.getIcon();

                        // During a slide a non-alive right-anchored item is never raised, and its
                        // click region is left as it was.
                        if (mInAnimation)
                        {
                            is_item_selected = false;
                        }
                        else
                        {
                            initClickRegion(item, (endW - 10 - item_icon.getWidth()), mHeight - 6 - item_icon.getHeight(), endW, mHeight);
                        }

                        if (mNextPane)
                        {
                            if (g != null)
                            {
                                // On the next pane this icon is drawn through drawRegion with a
                                // transform rather than drawImage.
                                g.drawRegion(item_icon, 0, 0, item_icon.getWidth(), item_icon.getHeight(), 5, endW - 4, is_item_selected ? (mHeight - 6) : (mHeight - 2), 10);
                            }
                        }
                        else if (g != null)
                        {
                            g.drawImage(item_icon, endW - 4, is_item_selected ? (mHeight - 6) : (mHeight - 2), 10);
                        }
                    }
                    
                    // Moves endW left past this icon so the next right-anchored item sits to its
                    // left. posX and posY are kept for placing the submenu.
                    mW = item_icon.getWidth();
                    posX = endW - 3;
                    itemW = mW;
                    posY = (mHeight - 3 - item_icon.getHeight());
                    endW -= mW + 1;
                }
                else
                {
                    item_icon = item.getIcon();
                    // The first next-pane item restarts at mX, so both panes share one x origin.
                    // At rest on the next pane mScrollPosX equals mWidth, so startX + 3 +
                    // mScrollPosX - mWidth reduces to startX + 3.
                    if (i == mMaxItems)
                    {
                        startX = mX;
                    }
                    
                    // During a slide both panes are drawn one width apart and shifted by the
                    // displacement. Moving forward, the scroll runs from 0 to mWidth: the first
                    // pane leaves to the right while the next pane enters from x - mWidth.
                    if (mInAnimation)
                    {
                        if (i < mMaxItems)
                        {
                            if (mNextPane == true)
                            {
                                if (g != null)
                                {
                                    g.drawImage(item_icon, startX + 3 + mScrollPosX + mWidth, mHeight - 2, 9);
                                }
                            }
                            else if (g != null)
                            {
                                g.drawImage(item_icon, startX + 3 + mScrollPosX, mHeight - 2, 9);
                            }
                        }
                        else
                        {
                            if (mNextPane == true)
                            {
                                if (g != null)
                                {
                                    g.drawImage(item_icon, startX + 3 + mScrollPosX, mHeight - 2, 9);
                                }
                            }
                            else if (g != null)
                            {
                                g.drawImage(item_icon, startX + 3 + mScrollPosX - mWidth, mHeight - 2, 9);
                            }
                        }
                    }
                    else
                    {
                        // At rest only the showing pane is drawn and given click regions. Items on
                        // the hidden pane keep older regions, and pointerPressed filters those out
                        // by index.
                        if (mNextPane == true)
                        {
                            if (i >= mMaxItems)
                            {
                                if (g != null)
                                {
                                    GraphicsImage.drawImageEx(g, item_icon, startX + 3 + mScrollPosX - mWidth, is_item_selected ? (mHeight - 6) : (mHeight - 2), 9, is_item_selected);
                                }
                                initClickRegion(item, startX + 3,
                                mHeight - 6 - item_icon.getHeight(),
                                startX + 3 + item_icon.getWidth(), mHeight);
                            }
                        }
                        else
                        {
                            if (i < mMaxItems)
                            {
                                if (g != null)
                                {
                                    GraphicsImage.drawImageEx(g, item_icon, startX + 3 + mScrollPosX, is_item_selected ? (mHeight - 6) : (mHeight - 2), 9, is_item_selected);
                                }
                                initClickRegion(item, startX + 3,
                                mHeight - 6 - item_icon.getHeight(),
                                startX + 3 + item_icon.getWidth(), mHeight);
                            }
                        }
                    }
                    mW = item_icon.getWidth();
                    posX = startX + 3;
                    itemW = mW;
                    posY = (mHeight - 3 - mW);
                    // Records the unscrolled x and the width, which onChangeCurrentIndex passes to
                    // showMenu.
                    item.mPosX = posX;
                    item.mWidth = mW;
                    startX += mW + 1;
                }

                /*
                * Draw currently selected MenuItem in menu bar pane.
                */
                if (is_item_selected && !mInAnimation)
                {
                    ISubMenuList subMenu = (ISubMenuList)mItems[i].mSubMenu;
                    if (subMenu != null)
                    {
                        if (mItems[i].getFlag(MenuItem.SHOW_SUBMENU) || mItems[i].getFlag(MenuItem.ALWAYS_SHOW_SUBMENU))
                        {

                            // The border is the larger screen dimension divided by 50. If the
                            // submenu would overflow the right edge, it is right-aligned to the
                            // item, or put at 0 when too wide, and then clamped to the border. For
                            // example, with width 240, height 320, posX 200, itemW 30 and a
                            // submenu 100 wide, the border is 6 and posX becomes 130.
                            int border = (mWidth > mHeight) ? mWidth / 50 : mHeight / 50;
                            if (mWidth < posX + subMenu.getMaximalRequiredWidth())
                            {
                                if (itemW + posX >= subMenu.getWidth())
                                {
                                    posX = posX + (itemW) - subMenu.getWidth();
                                }
                                else
                                {
                                    posX = 0;
                                }
                            }
                            posX = (posX < border) ? border : posX;

                            subMenu.setBorder(border);
                            // The submenu may use at most seven eighths of the space above posY,
                            // and it is drawn just above the item with the border as a gap.
                            subMenu.setMaxHeight(posY - posY / 8);
                            int submenuPosY = posY - subMenu.getHeight() - border;
                            item.mPosX = posX;
                            item.mWidth = mW;
                            if (g != null)
                            {
                                subMenu.draw(posX, submenuPosY, g);
                            }
                        }
                        else
                        {
                            // A selected item that has a submenu but no show flag releases that
                            // submenu on every draw.
                            subMenu.release();
                        }
                    }
                }
            }
            return true;
        }

        public virtual bool isEnabled()
        {
            return mEnabled;
        }

        /**
         * Enables the menu pane with whom it was created. And disables the 
         * previously used pane on this object canvas. Calling this method 
         * with false will disable the menu pane.
         */
        public virtual void setEnabled(bool en)
        {
            // Enabling shows the current item's submenu. Disabling hides the one that was last
            // shown. Drag tracking is always reset.
            if (en)
            {
                onChangeCurrentIndex();
            }
            else if (mPreviousSubMenu != null)
            {
                mPreviousSubMenu.hideMenu();
                mPreviousSubMenu = null;
            }
            mPointerPressedX = 0;
            
            // mIsNewVisible becomes true only on a transition from disabled to enabled.
            // setEnabledInternal is called after this, so it sees the old mEnabled value and keeps
            // the flag.
            if ((!mEnabled) && (en))
            {
                mIsNewVisible = true;
            }
            else
            {
                mIsNewVisible = false;
            }
            setEnabledInternal(en);
        }

        /// <summary>
        /// MoveAnimation also uses this directly to switch the pane off and on without touching the
        /// selection or mPreviousSubMenu. Disabling releases every item's submenu.
        /// </summary>
        public virtual void setEnabledInternal(bool en)
        {
            if (!((!mEnabled) && (en)))
            {
                mIsNewVisible = false;
            }
            mEnabled = en;
            if (!en)
            {
                for (int i = 0; i < mItems.Length; i++)
                {
                    ISubMenuList menu = (ISubMenuList)mItems[i].mSubMenu;
                    if (menu != null)
                    {
                        menu.release();
                    }
                }
            }
        }

        /**
         * Decrement the selection id.
         * The next item may not be in the list
         * of items setted via setNextMenuItems method
         * and may be the "Back" button item.
         * This cyclically forwards.
         */
        public virtual int previous()
        {
            // Steps back one enabled item, wrapping at the start. If that lands on mNextBackItem
            // it steps again. Returns the ID of the item it lands on.
            incrementCurIdx(-1);
            if (mNextBackItem == mItems[mCurIdx])
            {
                incrementCurIdx(-1);
            }
            return mItems[mCurIdx].mId;
        }

        /**
         * Increment the selection id. The next item may not be in the list
         * of items setted via setNextMenuItems method
         * and may be the "Back" button item.
         * This cyclically forwards.
         */
        public virtual int next()
        {
            // Steps forward one enabled item, wrapping at the end. If that lands on mNextBackItem
            // it steps again. Returns the ID of the item it lands on.
            incrementCurIdx(1);
            if (mNextBackItem == mItems[mCurIdx])
            {
                incrementCurIdx(1);
            }
            return mItems[mCurIdx].mId;
        }

        /**
         * Gets the selection current id or <code>NEXT_ID</code>
         * if its needed to call next(); in order to perform a step forward.
         * The current item may not be in the list
         * of items setted via setNextMenuItems method
         * and may be the "Back" button item.
         */
        public virtual int current()
        {
            return mItems[mCurIdx].mId;
        }
        public virtual MenuBarItem currentItem()
        {
            return mItems[mCurIdx];
        }

        /**
         * Sends the key action to the MenuBarPane
         */
        public virtual int keyAction(int key, int key_code)
        {
            // A soft key closes an open submenu and returns 1. Otherwise an open submenu handles
            // the key first, and any result other than -1 is returned. Left, right, up and OK then
            // act on the bar. A result of -1 means nothing was chosen.
            if (mShowOptions)
            {
                mCurIdx = 0;
            }
            ISubMenuList subMenu = (ISubMenuList)mItems[mCurIdx].mSubMenu;
            bool showSubMenu = mItems[mCurIdx].getFlag(MenuItem.SHOW_SUBMENU)
           || mItems[mCurIdx].getFlag(MenuItem.ALWAYS_SHOW_SUBMENU);

            if (isMenuKey(key_code))
            {
                if (showSubMenu)
                {
                    mItems[mCurIdx].clearFlag(MenuItem.SHOW_SUBMENU);
                }
                return 1;
            }
            if (subMenu != null && showSubMenu)
            {
                int id = subMenu.keyAction(key);
                if (id != -1)
                {
                    return id;
                }
            }
            mIsNewVisible = false;
            switch (key)
            {
                case IPhoneKeyCodes.KEY_LEFT:
                {
                    if (showSubMenu)
                    {
                        mItems[mCurIdx].clearFlag(MenuItem.SHOW_SUBMENU);
                    }
                    
                    if (mNextPane)
                    {
                        // Moving left past the first next-pane item slides back to the first pane.
                        previous();
                        if (mCurIdx < mMaxItems)
                        {
                            moveBack();
                        }
                    }
                    else
                    {
                        // Left at index 0 when a next pane exists slides forward, and previous()
                        // wraps the selection to the last enabled item.
                        if (hasNextItems() && mCurIdx == 0)
                        {
                            moveNext();
                            previous();
                            return -1;
                        }
                        // Finds the highest enabled slot between index 1 and mMaxItems - 1. If the
                        // selection lies beyond it, for example a right-anchored item, the
                        // selection jumps to that slot. For instance, with mMaxItems 4 and the
                        // selection at 5, it moves to 3 when item 3 is enabled.
                        for (int i=mMaxItems-1; i>0 && i<mItems.Length; i--)
                        {
                            if (mItems[i].getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE))
                            {
                                if (mCurIdx <= i) break;
                                mCurIdx = i;
                                incrementCurIdx(0);
                                return -1;
                            }
                        }
                        previous();
                    }
                    break;
                }

                case IPhoneKeyCodes.KEY_RIGHT:
                {
                    if (showSubMenu)
                    {
                        mItems[mCurIdx].clearFlag(MenuItem.SHOW_SUBMENU);
                    }
                    if (mNextPane)
                    {
                        // From the back item the search starts as if at the last first-pane slot.
                        // If the first enabled item after the selection is the last array entry,
                        // the selection returns to item 0 and the pane slides back; otherwise
                        // next() runs.
                        if (mItems[mCurIdx] == mNextBackItem)
                        {
                            mCurIdx = mMaxItems - 1;
                        }
                        for (int i=mCurIdx + 1; i<mItems.Length; i++)
                        {
                            if (mItems[i].getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE))
                            {
                                if (i != (mItems.Length - 1)) break;
                                mCurIdx = 0;
                                incrementCurIdx(0);
                                moveBack();
                                return -1;
                            }
                        }
                        next();
                    }
                    else
                    {
                        // If the first enabled item after the selection is exactly the first
                        // next-pane slot, it is selected and the pane slides forward. Any other
                        // case is a plain next().
                        if (hasNextItems())
                        {
                            for (int i=mCurIdx + 1; i<mItems.Length; i++)
                            {
                                if (mItems[i].getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE))
                                {
                                    if (i != mMaxItems) break;
                                    mCurIdx = i;
                                    incrementCurIdx(0);
                                    moveNext();
                                    return -1;
                                }
                            }
                        }
                        next();
                    }

                    break;
                }

                case IPhoneKeyCodes.KEY_UP:
                {
                    // Up only sets the flag that draw and isSubMenuVisible read; the submenu
                    // appears on the next draw.
                    if (subMenu != null)
                    {
                        mItems[mCurIdx].setFlag(MenuItem.SHOW_SUBMENU);
                    }
                    break;
                }
                case IPhoneKeyCodes.KEY_OK:
                {
                    // The submenu has already declined this key at the check above. If a submenu
                    // was showing, OK closes it and returns the current ID. If none was showing,
                    // the item is activated through onMenuItemSelected.
                    if (showSubMenu)
                    {
                        mItems[mCurIdx].clearFlag(MenuItem.SHOW_SUBMENU);
                    }
                    GuiMaster.getInstance().mLayerCanvas.repaint();
                    if (!showSubMenu)
                    {
                        return onMenuItemSelected(mItems[mCurIdx]);
                    }
                    else
                    {
                        return current();
                    }
                }
            }
            return -1;
        }

        /**
         * Gets the text ("title") of the current selected MenuBarItem. The
         * title is setted in the MenuBarItem constructor.
         */
        public virtual string getTxt()
        {
            return mItems[mCurIdx].mTxt;
        }

        /**
         * Called when the idx is updated with previous and next.
         * 
         * Searches for submenu to show.
         */
        public virtual void onChangeCurrentIndex()
        {
            // Uses the bar top and the item's x span recorded by the last draw, so positions are
            // stale until the pane has been laid out.
            MenuBarItem mbi = mItems[mCurIdx];
            ISubMenuList selectedMenu = (ISubMenuList)mbi.mSubMenu;

            if (selectedMenu != null)
            {
                selectedMenu.showMenu(mPreviousSubMenu, this.getPositionY(), mbi.mPosX, (mbi.mPosX + mbi.mWidth));
                mPreviousSubMenu = selectedMenu;
            }
            else
            {
                if (mPreviousSubMenu != null)
                {
                    mPreviousSubMenu.hideMenu();
                    mPreviousSubMenu = null;
                }
            }
        }

        public virtual bool hasNextItems()
        {
            // Returns true only when some item at or beyond mMaxItems, other than mNextBackItem,
            // passes the enabled and visible check.
            for (int i = mMaxItems; i < mItems.Length; i++)
            {
                MenuBarItem item = mItems[i];
                if (item == mNextBackItem)
                    continue;
                if (item.getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE))
                    return true;
            }
            return false;
        }

        /**
         * Increments or decrements the currently selected menu item according to
         * offset. If the resulting index ends up outside the menu item bounds it
         * will wrap around to the start.
         * 
         * @param offset The amount to add to the current index
         */
        public virtual void incrementCurIdx(int offset)
        {
            if (mShowOptions)
            {
                //mCurIdx == 0 - don't clear 'can expand' flag
                offset = 0;
            }
            // The item being left always loses SHOW_SUBMENU, including with offset 0, where it is
            // the same item.
            mItems[mCurIdx].clearFlag(MenuItem.SHOW_SUBMENU);
            mCurIdx += offset;
            if ((offset > 0) && (mCurIdx >= mItems.Length))
            {
                mCurIdx = 0;
            }
            if ((offset < 0) && (mCurIdx < 0))
            {
                mCurIdx = mItems.Length - 1;
            }

            int prevCurIdx = mCurIdx;
            // Starting from the wrapped index, the search takes up to Length + 1 tries. Going
            // forward it tries prev, prev+1, and so on: with 5 items and 4 disabled, the steps are
            // 4 then 0. Going backward it tries prev, prev-1, and so on. Offset 0 performs no
            // search. If no item passes, the index stays at the last one tried.
            if (offset > 0)
            {
                for (int i = 0; (i <= mItems.Length) && (!mItems[mCurIdx].getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE)); i++)
                {
                    mCurIdx = (prevCurIdx + i) % mItems.Length;
                }
            }
            else if (offset < 0)
            {
                for (int i = mItems.Length; (i > 0) && (!mItems[mCurIdx].getFlag(MenuItem.MENU_ITEM_ENABLED | MenuItem.MENU_ITEM_VISIBLE)); i--)
                {
                    mCurIdx = (prevCurIdx + i) % mItems.Length;
                }
            }
            onChangeCurrentIndex();
        }

        /// <summary>
        /// The four-coordinate pointer overloads and update do nothing in this class.
        /// </summary>
        public virtual void pointerPressed(int x1, int y1, int x2, int y2)
        { }

        public virtual void pointerReleased(int x1, int y1, int x2, int y2)
        { }

        public virtual void pointerDragged(int x1, int y1, int x2, int y2)
        { }

        public virtual void update()
        { }

        /// <summary>
        /// Does not redo the layout: mMaxItems and the click regions stay until setMenuItems or
        /// draw runs, and drawBg rebuilds mPanel lazily.
        /// </summary>
        public virtual void initSize(int width, int height)
        {
            mWidth = width;
            mHeight = height;
            mCurIdx = 0;
        }


        /// <summary>
        /// mIsNewVisible is cleared after every release, whatever the inner handler decides.
        /// </summary>
        public virtual bool pointerReleased(int x, int y)
        {
            bool ret = pointerReleasedInternal(x, y);
            mIsNewVisible = false;
            return ret;
        }

        public virtual bool pointerReleasedInternal(int x, int y)
        {
            // A running slide is finished with stopSmooth toward the other pane, and stopSmooth
            // may snap back instead. A release while the slide is running returns false. Otherwise
            // a visible submenu gets the release, and if it consumes it, shouldHideMenu decides
            // the result.
            ISubMenuList subMenu = (ISubMenuList)mItems[mCurIdx].mSubMenu;
            mPointerPressedX = 0;
            LayerCanvas lc = GuiMaster.getInstance().mLayerCanvas;
            if (lc != null)
            {
                Animation curAnim = (Animation)lc.getCurrentAnimation();
                if (curAnim != null && curAnim is MoveAnimation)
                    if (curAnim.isAlive())
                    {
                        if (mNextPane)
                        {
                            ((MoveAnimation)curAnim).stopSmooth(-mWidth);

                        }
                        else
                        {
                            ((MoveAnimation)curAnim).stopSmooth(mWidth);
                        }
                        return false;
                    }
            }
            if (isSubMenuVisible())
            {
                if (subMenu.pointerReleased(x, y))
                    return subMenu.shouldHideMenu();
            }
            MenuBarItem item = mItems[mCurIdx];
            // The y is shifted down by the region's height, so a release up to one region height
            // above the current item also opens its submenu.
            if (item.mClickRegion != null && item.mClickRegion.contains(x, (y + item.mClickRegion.getHeight())))
            {
                if (subMenu != null)
                    mItems[mCurIdx].setFlag(MenuItem.SHOW_SUBMENU);
            }
            return false;
        }

        public virtual bool contains(int x, int y)
        {
            // Checks the rectangle from mX to mX + mWidth and from mY to mY + mH, edges included.
            if (mX <= x && x <= mX + mWidth &&
                 mY <= y && y <= mY + mH)
                return true;
            return false;
        }

        /// <summary>
        /// Like isSubMenuVisible, but it is gated by mEnabled instead of mIsNewVisible.
        /// </summary>
        public virtual bool isSubMenuActive()
        {
            if (!mEnabled)
            {
                return false;
            }
            if (mItems[mCurIdx].mSubMenu != null)
                if (mItems[mCurIdx].getFlag(MenuItem.SHOW_SUBMENU) ||
                    mItems[mCurIdx].getFlag(MenuItem.ALWAYS_SHOW_SUBMENU))
                    return true;
            return false;
        }

        public virtual bool pointerDragged(int x, int y)
        {
            // Only runs after a press. While the current item has a submenu and the pane is not
            // freshly shown, the drag goes to that submenu. Otherwise a horizontal move of more
            // than 10 px with a next pane present starts or feeds a finger-driven MoveAnimation
            // and returns true. For example, a press at 100 dragged to 85 gives dx 15.
            if (mPointerPressedX != 0)
            {
                ISubMenuList subMenu = (ISubMenuList)mItems[mCurIdx].mSubMenu;
                int dx = mPointerPressedX - x;
                if (!mIsNewVisible && subMenu != null)
                {
                    return subMenu.pointerDragged(x, y);
                }
                if (mHasNextItems && (dx > 10 || dx < -10))
                {
                    if (mMaxItems < mItems.Length)
                    {
                        LayerCanvas lc = GuiMaster.getInstance().mLayerCanvas;
                        if (lc != null)
                        {
                            Animation curAnim = (Animation)lc.getCurrentAnimation();
                            if (curAnim == null || (!curAnim.isAlive()))
                            {
                                mIsNewVisible = true;
                                curAnim = new MoveAnimation(this,
                                    mX + 3,
                                    mY - 7,
                                    mWidth - 9,
                                    mH + 4,
                            10000, 3);
                                setAnimation(curAnim);
                            }
                            if (curAnim is MoveAnimation && curAnim.isAlive())
                            {
                                ((MoveAnimation)curAnim).animate(x);
                            }
                        }
                        return true;
                    }
                }
            }
            // Any other drag reports whether the point lies on the bar.
            return contains(x, y);

        }

        public virtual bool pointerPressed(int x, int y)
        {
            // Caches hasNextItems and records the press x before doing anything else. A visible
            // submenu gets the press first.
            ISubMenuList subMenu = (ISubMenuList)mItems[mCurIdx].mSubMenu;
            mHasNextItems = hasNextItems();
            mPointerPressedX = x;
            if (isSubMenuVisible())
            {
                if (subMenu.pointerPressed(x, y))
                    return subMenu.shouldHideMenu();
            }
            bool endProcess = true;
            bool wasClicked = false;
            // Only item 0 is scanned when options are shown. The loop stops at the first item
            // whose region is hit.
            for (int i = (mShowOptions ? 1 : mItems.Length), j = 0; j < i; j++)
            {
                MenuBarItem item = mItems[j];
                if (item.mClickRegion != null)
                {
                    if (item.mClickRegion.contains(x, y))
                    {
                        mIsNewVisible = false;
                        endProcess = false;
                        if (item == mNextBackItem)
                        {
                            mCurIdx = j;
                            incrementCurIdx(0);

                            // A back-item tap only selects the back item when there is no next
                            // pane or at most one scanned item lies beyond mMaxItems. Otherwise it
                            // slides toward the other pane.
                            if (!hasNextItems() || (mMaxItems >= (i - 1)))
                            {
                                break;
                            }
                            mIsNewVisible = true;
                            if (mNextPane)
                            {
                                moveBack();
                            }
                            else
                            {
                                moveNext();
                            }
                            wasClicked = true;
                            break;
                        }
                        else if ((mNextPane && j >= mMaxItems) || (!mNextPane && j < mMaxItems))
                        {
                            // A tap on the already-selected item activates it, unless its submenu
                            // is always shown. A tap on another item of the showing pane only
                            // selects it and returns false.
                            if (mCurIdx == j)
                            {
                                if (!item.getFlag(MenuItem.ALWAYS_SHOW_SUBMENU))
                                {
                                    this.onMenuItemSelected(item);
                                    endProcess = true;
                                }
                            }
                            else
                            {
                                if (j != mCurIdx)
                                {
                                    mIsNewVisible = true;
                                }
                                mCurIdx = j;
                                incrementCurIdx(0);
                            }
                            wasClicked = true;
                            break;
                        }
                    }
                    if ((mNextPane && j >= mMaxItems) || (!mNextPane && j < mMaxItems))
                    {
                        // A press within one region height above the selected item's region counts
                        // as a click without changing the selection, matching the area
                        // pointerReleasedInternal uses.
                        if ((mCurIdx == j) && item.mClickRegion.contains(x, (y + item.mClickRegion.getHeight())))
                        {
                            wasClicked = true;
                            break;
                        }
                    }
                }
            }
            // A press that hit nothing stops any running slide at once. A hit plays the click
            // feedback.
            if (!wasClicked)
            {
                LayerCanvas lc = GuiMaster.getInstance().mLayerCanvas;
                if (lc != null)
                {
                    Animation curAnim = (Animation)lc.getCurrentAnimation();
                    if (curAnim is MoveAnimation && curAnim.isAlive())
                    {
                        ((MoveAnimation)curAnim).stop();
                    }
                }
            }
            else
            {
                GraphicsEx.click();
            }
            // Returns true when nothing was hit or the current item was activated. Returns false
            // when a new item was selected or the back item was used.
            return endProcess;
        }

        /** Set a new state to the item with specified id.
         * The new state is combined with OR operator with the set state. This means that
         * only items with mandatory id should be set with this method. This method doesn't
         * override state flags as setEnabled() method does.
         *
         * @param item_id An ID of whom the state should be set to.
         * @param flag State flags defined in {@see MenuItem}.
         * @see #clearFlag(int item_id, int flag)
         */
        public virtual void setFlag(int item_id, int flag)
        {
            // The lock is taken on the pane object itself. An unknown ID is ignored.
            lock (this)
            {
                MenuBarItem item = itemid2item(item_id);
                if (item != null)
                {
                    item.setFlag(flag);
                }
            }
        }

        /** Clears selected flags for an item with specific id.
         *
         * @param item_id An ID of whom the state should be cleared for.
         * @param flag State flags defined in {@see MenuItem} which should be cleared.
         */
        public virtual void clearFlag(int item_id, int flag)
        {
            lock (this)
            {
                MenuBarItem item = itemid2item(item_id);
                if (item != null)
                {
                    item.clearFlag(flag);
                    // Clearing the enabled or visible flag on the selected item moves the
                    // selection to item 0 without checking item 0's flags, then refreshes the
                    // submenu.
                    if ((flag & MenuItem.MENU_ITEM_ENABLED) != 0
                     || (flag & MenuItem.MENU_ITEM_VISIBLE) != 0)
                    {
                        if (item == mItems[mCurIdx])
                        {
                            mCurIdx = 0;
                            onChangeCurrentIndex();
                        }
                    }
                }
            }
        }

        public virtual void setMenu(int item_id, ISubMenuList sub_menu)
        {
            // An unknown ID is ignored. Otherwise the menu is attached and linked back to this
            // pane.
            int itemIdx = itemid2itemidx(item_id);
            if (itemIdx >= 0)
            {
                mItems[itemIdx].setMenu(sub_menu);
                sub_menu.setMenuBar(this);
            }
        }

        /// <summary>
        /// Returns the index of the first matching item, or -1 when no item has that ID.
        /// </summary>
        public virtual int itemid2itemidx(int id)
        {
            for (int i = 0; i < mItems.Length; i++)
                if (mItems[i].mId == id)
                    return i;
            return -1;
        }

        public virtual MenuBarItem itemid2item(int id)
        {
            int loffset = itemid2itemidx(id);
            if (loffset < 0)
                return null;
            return mItems[loffset];
        }

        /** Sets the current item to a menu item.
         *
         * @param item_id An ID of the Item.
         */
        public virtual void setCurrentItem(int item_id)
        {
            // Sets the index directly: disabled items are not skipped, no submenu flag is cleared
            // and no pane slide starts.
            int index = itemid2itemidx(item_id);
            if (index >= 0)
            {
                mCurIdx = index;
                onChangeCurrentIndex();
            }
        }


        public override String ToString()
        {
            return "MenuPane";
        }

        /**
         * Method for a style to check if it needs to be when rendering.
         * @return True if the menu bar pane uses an anchor from the map.
         */
        public virtual bool useMapAnchor()
        {
            // Returns false here; subclasses may override it.
            return false;
        }

        public virtual void setAnimation(Animation a)
        {
            // Requires mLayerCanvas to be set, because this call does not check it for null.
            GuiMaster.getInstance().mLayerCanvas.setAnimation(a);
        }

        /// <summary>
        /// Runs the scroll from 0 to mWidth, after which release switches to the next pane.
        /// </summary>
        public virtual void moveNext()
        {
            {
                Animation anim = createAnimation(mWidth);
                setAnimation(anim);
            }
        }

        /// <summary>
        /// Runs the scroll from 0 to -mWidth, after which release switches back to the first pane.
        /// </summary>
        public virtual void moveBack()
        {
            {
                Animation anim = createAnimation(-mWidth);
                setAnimation(anim);
            }
        }

        /// <summary>
        /// The duration equals the distance in pixels, and the animated area is the bar rectangle
        /// grown by a few pixels above. The canvas is repainted before the animation is handed
        /// over.
        /// </summary>
        public virtual Animation createAnimation(int end_pos)
        {
            AnimationValueTranslator translator = new AnimationValueTranslator(0, end_pos);
            int delta = System.MathJava.abs(end_pos);
            GuiMaster.getInstance().mLayerCanvas.repaint();
            return  new MoveAnimation(this, mX + 3, 
            mY - 7,
            mWidth - 9,
            mH + 4,
            delta, 2, translator);
        }

        /// <summary>
        /// Drives the pane's mScrollPosX and redraws the pane on each frame, while the base
        /// Animation handles timing and the saved background.
        /// </summary>
        public class MoveAnimation : Animation
        {

            public MenuBarPane This;
            public long mDrawTimeLast;
            public int mXDarwLast;
            /// <summary>
            /// Null for drag-created animations, whose scroll comes from animate. stopSmooth
            /// installs a translator later.
            /// </summary>
            public AnimationValueTranslator mValueTranslator = null;
            /// <summary>
            /// initBg sets this to true when the canvas has no background of its own.
            /// </summary>
            public bool mNeedBg = true;

            private void initMembers()
            {
                mNeedBg = true;
            }

            /**
             * Creates a new MoveAnimation object
             */
            public MoveAnimation(MenuBarPane c, int x, int y, int width, int height, int duration,
            int mode) :
            this(c, x, y, width, height, duration, mode, null)
            {
            }


            /**
             * Creates a new MoveAnimation object
             */
            public MoveAnimation(MenuBarPane c, int x, int y, int width, int height, int duration,
            int mode, AnimationValueTranslator translator)
            : base(x, y, width, height, PhoneInfo.getPhone().IsFlagSet(PhoneInfo.LOW_MEMORY) ? 15 : 30, duration, mode, true)
            {
                initMembers();
                mValueTranslator = translator;
                This = c;
                mHasFg = false;
            }

            /**
             * Draws the animation on the specified graphics.
             *
             * @param g  The graphics for this animation.
             */
            public override void draw(Graphics g)
            {
                // Either the base draws the saved background, or the pane repaints its own bar.
                // Then the cosine progress is mapped to a scroll value before the pane is drawn.
                if (mNeedBg)
                {
                    base.draw(g);
                }
                else
                {
                    This.drawBg(g);
                }
                if (mValueTranslator != null)
                {
                    double val = getProgressCos();
                    This.mScrollPosX = mValueTranslator.getValue(val);
                }
                This.draw(g);
            }

            /// <summary>
            /// Restores the pane that initBgImage switched off.
            /// </summary>
            public override void paint(Graphics g)
            {
                if (mNeedBg && g != null)
                {
                    This.drawBg(g);
                }
                This.setEnabledInternal(true);
            }

            public override Graphics initBg()
            {
                // mInAnimation is set before the base captures the background, so any pane draw
                // made during the capture skips its own background.
                mNeedBg = !(GuiMaster.getInstance().mLayerCanvas.hasBg());
                This.mInAnimation = true;
                return base.initBg();
            }

            /// <summary>
            /// Switches the pane off, releasing its submenus, before the base builds the image.
            /// </summary>
            public override Graphics initBgImage()
            {
                Graphics g = base.initBgImage();
                This.setEnabledInternal(false);
                return g;
            }

            public override Graphics initBgImage(int width, int height)
            {
                Graphics g = base.initBgImage(width, height);
                This.setEnabledInternal(false);
                return g;
            }

            public override bool needBg()
            {
                return mNeedBg;
            }

            /// <summary>
            /// Settles mScrollPosX and the pane from where the slide ended. At or below 0 on the
            /// first pane, or at or above 0 on the next pane, the pane stays. Any other value flips
            /// the pane: for example, ending at mWidth on the first pane gives the next pane with
            /// scroll mWidth, and ending at -mWidth on the next pane gives the first pane with
            /// scroll 0.
            /// </summary>
            public override Runnable release()
            {
                Runnable r = base.release();
                This.mInAnimation = false;
                if (This.mScrollPosX <= 0 && (!This.mNextPane))
                {
                    This.mScrollPosX = 0;
                    return r;
                }
                if (This.mScrollPosX >= 0 && This.mNextPane)
                {
                    //We are at the end now
                    This.mScrollPosX = This.mWidth;
                    return r;
                }
                This.mNextPane = !This.mNextPane;
                if (This.mNextPane)
                {
                    int max_size = This.mWidth;

                    This.mScrollPosX = max_size;
                    return r;
                }
                This.mScrollPosX = 0;
                return r;
            }

            /**
             * Determines if the animation is to have another frame rendered.
             *
             * @return True if the animation has more frames left to render.
             */
            public override bool hasFrame()
            {
                // In DURATION_MANUAL the base step still runs, but the animation is forced to stay
                // alive and repeat until the duration mode changes, as it does in stop.
                if (mDurationMode == DURATION_MANUAL)
                {
                    base.hasFrame();
                    mAlive = true;
                    mOnce = false;
                    return true;
                }
                return base.hasFrame();
            }

            /// <summary>
            /// The scroll follows the finger's offset from the press. A frame is run when more than
            /// 30 time units have passed or the finger moved more than 6 px, since delta squared
            /// must exceed 36.
            /// </summary>
            public virtual void animate(int x)
            {
                long curTime = time();

                This.mScrollPosX = x - This.mPointerPressedX;
                int delta_x = x - mXDarwLast;
                if ((((curTime - mDrawTimeLast) > 30) || (delta_x * delta_x > 36)))
                {
                    mDrawTimeLast = curTime;
                    mXDarwLast = x;
                    run();
                }
            }

            /// <summary>
            /// Ends rendering at once and runs a last step, so release settles the pane from the
            /// current scroll.
            /// </summary>
            public virtual void stop()
            {
                mDurationMode = DURATION_STOP;
                mStopRendering = true;
                run();
            }

            /// <summary>
            /// A drag against the slide direction snaps back to 0; otherwise the scroll runs from
            /// its current value to end_pos. The duration is the pixel distance. For example, on
            /// the first pane a scroll of -40 animates to 0, while a scroll of 100 with width 240
            /// animates to 240 over 140.
            /// </summary>
            public virtual void stopSmooth(int end_pos)
            {
                int startPos = This.mScrollPosX;
                if ((This.mScrollPosX < 0 && (!This.mNextPane)) ||
                    (This.mScrollPosX > 0 && (This.mNextPane)))
                {
                    end_pos = 0;
                    startPos = This.mScrollPosX;
                }
                mValueTranslator = new AnimationValueTranslator(
                    startPos,
                    end_pos);

                int movement = System.MathJava.abs(end_pos - startPos);
                setDuration(movement, 2);
                run();
            }
        }

    }
}
