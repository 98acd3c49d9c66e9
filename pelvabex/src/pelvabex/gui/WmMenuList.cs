using System;
using javax.microedition.lcdui;
using shared.valderen.mainmenu;
using shared.valderen.util;
using pelvabex.mainmenu;
using pelvabex.util;

namespace pelvabex.gui
{
	/// <summary>
	/// An owner-drawn list of image items (WmImageItem): the list of a list screen (WmList) and
	/// the drop-down submenu of a menu bar. One item is selected; it is chosen by key (up, down,
	/// fire) or pointer (a tap on an item; a drag scrolls a list longer than its maximal height).
	/// A chosen item goes to onItemSelected, which hands it to the item select listener.
	/// </summary>
	public class WmMenuList : WmRenderObjectCollection, ISubMenuList, ISubMenu
	{
		/// <summary>Distance of the items from the frame.</summary>
		public int mBorder;
		public bool mShowFrame;
		public string mBorderText;
		/// <summary>Largest item width the list may use (0: no limit).</summary>
		public int mMaxWidth;
		/// <summary>Width of the widest image; the texts of all items start after it.</summary>
		public int mMaxImageSizeX;
		/// <summary>Width the widest item needs, with the frame.</summary>
		public int mMaxRequiredWidth;
		/// <summary>Set while no item shows as selected (before the first key or tap).</summary>
		public bool mNoSelectedItem;
		/// <summary>Every change of the selection is reported to the listener too (not executed).</summary>
		public bool mSelectItemMode;
		public bool mDontUseSmallFont;
		public bool mUseAnimation;
		public bool mShowTextInInfopane;
		public int mMaxVisibleItemCount;
		public int mSelectedIdx;
		public IWmItemSelectListener mListener;
		public IMenuBarPane mMenuBar;
		public object mOwner;

		/// <summary>Pointer state: pressed inside the list, dragged since, last y.</summary>
		public bool mPressed;
		public bool mDragged;
		public int mPressY;
		public int mLastY;
		/// <summary>Set when an item was chosen; the menu bar then closes the submenu.</summary>
		public bool mExecuted;

		public WmMenuList()
		{
			mSelectedIdx = 0;
			mUseAnimation = true;
		}

		public WmMenuList(object owner) : this()
		{
			mOwner = owner;
		}

		public virtual void setItemSelectListener(IWmItemSelectListener listener)
		{
			mListener = listener;
		}

		public virtual void setMenuBar(IMenuBarPane bar)
		{
			mMenuBar = bar;
		}

		public virtual void setShowTextInInfopane(bool f)
		{
			mShowTextInInfopane = f;
			mSelectItemMode = f;
		}

		public virtual Font getItemFont()
		{
			if (mStyle != null && mStyle.getFont() != null)
			{
				return mStyle.getFont();
			}
			return mDontUseSmallFont ? GuiMaster.FONT_LARGE : GuiMaster.FONT_MEDIUM;
		}

		public virtual bool hasFont()
		{
			return mStyle != null && mStyle.getFont() != null;
		}

		public virtual WmImageItem add(Image image, string text, object context)
		{
			WmImageItem item = new WmImageItem(image, text, context);
			item.mFont = getItemFont();
			add(item);
			return item;
		}

		public virtual string getString(int idx)
		{
			WmImageItem item = getItem(idx);
			return item != null ? item.getText() : null;
		}

		public virtual object getContext(int idx)
		{
			WmImageItem item = getItem(idx);
			return item != null ? item.mContext : null;
		}

		public virtual WmImageItem getItem(int idx)
		{
			return getChild(idx) as WmImageItem;
		}

		#region ISubMenu

		public virtual ISubMenuItem addItem(MenuItemDef def, bool do_rebuild)
		{
			Image icon = def.getIcon() != null ? Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, def.getIcon()) : null;
			WmImageItem item = add(icon, def.getText(), def);
			def.requestUpdateHiddenState(item);
			if (do_rebuild)
			{
				rebuild();
			}
			return item;
		}

		public virtual int getItemCount()
		{
			return size();
		}

		/// <summary>The items, hidden ones included.</summary>
		public virtual VectorNS<ISubMenuItem> getItems()
		{
			VectorNS<ISubMenuItem> items = new VectorNS<ISubMenuItem>();
			for (int i = 0; i < mChildren.size(); i++)
			{
				if (mChildren.elementAt(i) is ISubMenuItem)
				{
					items.add((ISubMenuItem) mChildren.elementAt(i));
				}
			}
			return items;
		}

		public virtual void updateHiddenChecks()
		{
			for (int i = 0; i < mChildren.size(); i++)
			{
				WmImageItem item = mChildren.elementAt(i) as WmImageItem;
				if (item != null && item.mContext is MenuItemDef)
				{
					((MenuItemDef) item.mContext).requestUpdateHiddenState(item);
				}
			}
		}

		public virtual void rebuild()
		{
			doItemAutoSize();
		}

		#endregion

		/// <summary>Checks which items are hidden now and lays the list out again.</summary>
		public virtual void updateItems()
		{
			updateHiddenChecks();
			doItemAutoSize();
		}

		public virtual void setBorder(int offset)
		{
			if (offset != mBorder)
			{
				mBorder = offset;
				doItemAutoSize();
			}
		}

		/// <summary>Shows a frame around the list, with the text as its title (null: none).</summary>
		public virtual void setBorder(bool show, string text)
		{
			mShowFrame = show;
			mBorderText = text;
			doItemAutoSize();
		}

		public virtual int getBorder()
		{
			return mBorder;
		}

		public virtual int getTitleHeight()
		{
			return mShowFrame && mBorderText != null ? GuiMaster.FONT_MEDIUM_BOLD.getHeight() + mBorder : 0;
		}

		/// <summary>
		/// Lays the visible items out one below the other: all texts start after the widest
		/// image, texts wider than mMaxWidth allows are shortened; the list is as wide as its
		/// widest item and as high as all items (getHeight caps it at the maximal height).
		/// </summary>
		public virtual void doItemAutoSize()
		{
			Font font = getItemFont();
			int imgW = 0;
			int imgH = 0;
			int txtW = 0;
			int n = size();
			for (int i = 0; i < n; i++)
			{
				WmImageItem item = getItem(i);
				if (item == null)
				{
					continue;
				}
				item.mFont = font;
				if (item.mImage != null)
				{
					imgW = Math.Max(imgW, item.mImage.getWidth());
					imgH = Math.Max(imgH, item.mImage.getHeight());
				}
				if (item.mText != null)
				{
					txtW = Math.Max(txtW, item.getFont(true).stringWidth(item.mText) + 5);
				}
			}
			mMaxImageSizeX = imgW;
			int itemW = imgW + WmImageItem.IMAGE_TEXT_DISTANCE + 2 * 2 + txtW;
			mMaxRequiredWidth = itemW + 2 * mBorder;
			if (mMaxWidth > 0 && mMaxRequiredWidth > mMaxWidth)
			{
				txtW = Math.Max(0, txtW - (mMaxRequiredWidth - mMaxWidth));
			}
			int y = mBorder + getTitleHeight();
			int width = 0;
			for (int i = 0; i < n; i++)
			{
				WmImageItem item = getItem(i);
				if (item == null)
				{
					continue;
				}
				item.mTextToDraw = null;
				item.initSize(txtW, font.getHeight(), imgW + 2 * 2, imgH, true);
				item.mX = mBorder;
				item.mY = y;
				y += item.mHeight + WmImageItem.getMinItemDistanceY();
				width = Math.Max(width, item.mWidth);
			}
			for (int i = 0; i < n; i++)
			{
				WmImageItem item = getItem(i);
				if (item != null)
				{
					item.mWidth = width;
				}
			}
			mWidth = width + 2 * mBorder;
			mHeight = y + mBorder;
			if (mSelectedIdx >= n)
			{
				mSelectedIdx = n - 1;
			}
			if (mSelectedIdx < 0 && n > 0)
			{
				mSelectedIdx = 0;
			}
			setActionComp(n > 0 ? getChild(mSelectedIdx) : null);
			scrollToSelected();
		}

		public virtual int getHeightTotal()
		{
			return mHeight;
		}

		public virtual int getWidth()
		{
			return mWidth;
		}

		public virtual int getItemHeight(int idx)
		{
			WmRenderObject item = getChild(idx);
			return item != null ? item.mHeight : 0;
		}

		public virtual int getMaximalRequiredWidth()
		{
			return mMaxRequiredWidth;
		}

		public virtual int getSelectedIndex()
		{
			return mSelectedIdx;
		}

		/// <summary>Selects the item; scroll brings it into view.</summary>
		public virtual void setSelectedIndex(int idx, bool scroll)
		{
			if (idx < 0 || idx >= size())
			{
				return;
			}
			mSelectedIdx = idx;
			mNoSelectedItem = false;
			setActionComp(getChild(idx));
			if (scroll)
			{
				scrollToSelected();
			}
			if (mSelectItemMode)
			{
				onItemSelected(false, getChild(idx), idx);
			}
		}

		/// <summary>Scrolls so the selected item lies inside the visible height.</summary>
		public virtual void scrollToSelected()
		{
			WmRenderObject item = getChild(mSelectedIdx);
			if (item == null)
			{
				mScrollPosY = 0;
				return;
			}
			int visible = getHeight();
			if (item.mY + mScrollPosY < mBorder)
			{
				mScrollPosY = mBorder - item.mY;
			}
			else if (item.mY + item.mHeight + mScrollPosY > visible - mBorder)
			{
				mScrollPosY = visible - mBorder - item.mY - item.mHeight;
			}
			clampScroll();
		}

		public virtual void clampScroll()
		{
			int min = Math.Min(0, getHeight() - mHeight);
			if (mScrollPosY < min)
			{
				mScrollPosY = min;
			}
			if (mScrollPosY > 0)
			{
				mScrollPosY = 0;
			}
		}

		/// <summary>
		/// Hands the chosen (executed) or newly selected item to the listener; true when it was
		/// handled.
		/// </summary>
		public virtual bool onItemSelected(bool executed, object item, int selected_item)
		{
			if (mListener != null)
			{
				return mListener.onItemSelected(executed, item, selected_item);
			}
			return false;
		}

		public override void draw(int x, int y, Graphics g)
		{
			if (!isEnabled())
			{
				return;
			}
			int h = getHeight();
			if (mShowFrame)
			{
				g.setColor(unchecked((int) 0xE0FFFFFF));
				g.fillRect(x + mX, y + mY, mWidth, h);
				g.setColor(GuiMaster.MENU_COLOR);
				g.drawRect(x + mX, y + mY, mWidth - 1, h - 1);
				if (mBorderText != null)
				{
					g.setFont(GuiMaster.FONT_MEDIUM_BOLD);
					g.drawString(mBorderText, x + mX + mBorder, y + mY + mBorder / 2, Graphics.TOP | Graphics.LEFT);
				}
			}
			base.draw(x, y, g);
		}

		/// <summary>Up and down move the selection, fire chooses it; -1 for any other key.</summary>
		public override int keyAction(int key)
		{
			int n = size();
			if (!isEnabled() || n == 0)
			{
				return -1;
			}
			switch (key)
			{
				case Canvas.UP:
					setSelectedIndex(mNoSelectedItem ? 0 : (mSelectedIdx + n - 1) % n, true);
					return mSelectedIdx;
				case Canvas.DOWN:
					setSelectedIndex(mNoSelectedItem ? 0 : (mSelectedIdx + 1) % n, true);
					return mSelectedIdx;
				case Canvas.FIRE:
					mExecuted = true;
					onItemSelected(true, getChild(mSelectedIdx), mSelectedIdx);
					return mSelectedIdx;
			}
			return -1;
		}

		public virtual bool isInside(int x, int y)
		{
			int left = mLastDrawX + mX;
			int top = mLastDrawY + mY;
			return x >= left && x < left + mWidth && y >= top && y < top + getHeight();
		}

		/// <summary>The index of the visible item under the screen point, or -1.</summary>
		public virtual int itemAt(int x, int y)
		{
			int n = size();
			for (int i = 0; i < n; i++)
			{
				WmRenderObject item = getChild(i);
				int top = mLastDrawY + mY + mScrollPosY + item.mY;
				if (y >= top && y < top + item.mHeight)
				{
					return i;
				}
			}
			return -1;
		}

		public override bool pointerPressed(int x, int y)
		{
			mPressed = isEnabled() && isInside(x, y);
			mDragged = false;
			mPressY = y;
			mLastY = y;
			if (!mPressed)
			{
				return false;
			}
			int idx = itemAt(x, y);
			if (idx >= 0)
			{
				setSelectedIndex(idx, false);
			}
			return true;
		}

		/// <summary>Scrolls the list with the pointer once it moved more than a few pixels.</summary>
		public virtual bool pointerDragged(int x, int y)
		{
			if (!mPressed)
			{
				return false;
			}
			if (!mDragged && Math.Abs(y - mPressY) > GuiMaster.FONT_SMALL.getHeight() / 2)
			{
				mDragged = true;
			}
			if (mDragged)
			{
				mScrollPosY += y - mLastY;
				clampScroll();
			}
			mLastY = y;
			return true;
		}

		/// <summary>A tap (no drag) on the selected item chooses it.</summary>
		public virtual bool pointerReleased(int x, int y)
		{
			if (!mPressed)
			{
				return false;
			}
			mPressed = false;
			if (!mDragged)
			{
				int idx = itemAt(x, y);
				if (idx >= 0 && idx == mSelectedIdx)
				{
					mExecuted = true;
					onItemSelected(true, getChild(idx), idx);
				}
			}
			return true;
		}

		public virtual bool pointerReleased(int x, int y, float x_speed, float y_speed)
		{
			return pointerReleased(x, y);
		}

		public virtual void showMenu(ISubMenuList previous, int yposbar, int xpos1, int xpos2)
		{
			if (previous != null && previous != this)
			{
				previous.hideMenu();
			}
			mExecuted = false;
			setEnabled(true);
		}

		public virtual void hideMenu()
		{
			release();
			setEnabled(false);
		}

		public virtual bool shouldHideMenu()
		{
			return mExecuted;
		}

		/// <summary>Forgets a pointer press, so a new list starts with no pending tap.</summary>
		public virtual void release()
		{
			mPressed = false;
			mDragged = false;
		}

		public override void initIdx(int idx)
		{
			if (idx >= 0)
			{
				mSelectedIdx = idx;
			}
		}
	}
}
