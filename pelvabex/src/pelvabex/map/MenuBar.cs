/*
 * Lays out a row of buttons along the bottom edge and routes pointer input to them. initSize,
 * addItem and setOffset re-run layout, which places only enabled items. pointerPressed records the
 * enabled button under the pointer and the press time. pointerReleased clears that record and
 * decides between a long press and onMenuItemSelected. A disabled bar draws nothing and takes no
 * presses.
 */
using java.util;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using pelvabex.gui;
using valderen.clustering;

namespace pelvabex.map
{
	/// <summary>
	/// A row of buttons along the bottom of the screen, growing from the left or the right edge
	/// (moved by an offset). A click on a button goes to onMenuItemSelected; a long hold on a
	/// push button to its onItemLongPressed.
	/// </summary>
	public abstract class MenuBar : java.lang.ObjectJava, Component
	{
		public static MenuBarAlignment LeftAligned = MenuBarAlignment.LeftAligned;
		public static MenuBarAlignment RightAligned = MenuBarAlignment.RightAligned;
		public const int LONG_PRESS_MS = 800;
		public const int MARGIN = 4;

		public Vector<IMenuBarItem> mItems = new Vector<IMenuBarItem>();
		public MenuBarAlignment mAlignment;
		/// <summary>
		/// Pushes the row in from its edge and up from the bottom by (x, y); null means no shift.
		/// </summary>
		public Point2d mOffset;
		public bool mEnabled;
		public int mWidth;
		public int mHeight;
		/// <summary>
		/// Set by pointerPressed and cleared on release; draw shows this item pressed.
		/// </summary>
		public IMenuBarItem mPressedItem;
		public long mPressTime;

		/// <summary>
		/// No layout runs here, so item positions stay unset until initSize or setOffset.
		/// </summary>
		public MenuBar(IMenuBarItem[] items, MenuBarAlignment alignment)
		{
			mAlignment = alignment;
			if (items != null)
			{
				foreach (IMenuBarItem item in items)
				{
					mItems.addElement(item);
				}
			}
		}

		public abstract int onMenuItemSelected(IMenuBarItem item);

		public virtual void addItem(IMenuBarItem item)
		{
			mItems.addElement(item);
			layout();
		}

		public virtual void removeAllItems()
		{
			mItems.removeAllElements();
			mPressedItem = null;
		}

		public virtual void setOffset(Point2d offset)
		{
			mOffset = offset;
			layout();
		}

		/// <summary>Places the enabled items side by side on the bottom line of the screen.</summary>
		public virtual void layout()
		{
			int dx = mOffset != null ? (int) mOffset.x : 0;
			int dy = mOffset != null ? (int) mOffset.y : 0;
			// Example: right-aligned, width 480, no offset, widths 60 then 50: x starts at 476,
			// the first item goes to 416, x becomes 412, and the second item goes to 362.
			int x = mAlignment.isRight() ? mWidth - MARGIN - dx : MARGIN + dx;
			for (int i = 0; i < mItems.size(); i++)
			{
				IMenuBarItem item = mItems.elementAt(i);
				if (!item.isEnabled())
				{
					// Disabled items take no room, so the enabled ones close up.
					continue;
				}
				int y = mHeight - MARGIN - item.getHeight() - dy;
				if (mAlignment.isRight())
				{
					x -= item.getWidth();
					item.setItemPos(x, y);
					x -= MARGIN;
				}
				else
				{
					item.setItemPos(x, y);
					x += item.getWidth() + MARGIN;
				}
			}
		}

		public virtual bool draw(Graphics g)
		{
			if (!mEnabled)
			{
				return false;
			}
			object gx = g;
			for (int i = 0; i < mItems.size(); i++)
			{
				IMenuBarItem item = mItems.elementAt(i);
				if (item.isEnabled())
				{
					// gx is null when g does not implement IGraphicsEx.
					item.draw(item == mPressedItem, g, gx as IGraphicsEx, 0, 0);
				}
			}
			return true;
		}

		public virtual int keyAction(int key, int key_code)
		{
			return -1;
		}

		public virtual void initSize(int width, int height)
		{
			mWidth = width;
			mHeight = height;
			layout();
		}

		public virtual string getTxt()
		{
			return null;
		}

		public virtual void update()
		{
		}

		public virtual IMenuBarItem itemAt(int x, int y)
		{
			for (int i = 0; i < mItems.size(); i++)
			{
				IMenuBarItem item = mItems.elementAt(i);
				// Where items overlap, the first enabled one in list order wins.
				if (item.isEnabled() && item.contains(x, y))
				{
					return item;
				}
			}
			return null;
		}

		public virtual bool pointerPressed(int x, int y)
		{
			// A disabled bar takes no press, even over a button.
			mPressedItem = mEnabled ? itemAt(x, y) : null;
			if (mPressedItem == null)
			{
				return false;
			}
			mPressTime = System.SystemJava.currentTimeMillis();
			mPressedItem.onPointerPressed(x, y);
			return true;
		}

		public virtual bool pointerReleased(int x, int y)
		{
			IMenuBarItem item = mPressedItem;
			mPressedItem = null;
			if (item == null)
			{
				return false;
			}
			bool click = item.onPointerReleased(x, y);
			// The hold is measured at release. A long hold replaces the selection only for push
			// buttons; other items still go to onMenuItemSelected.
			if (click && item is MenuBarPushButton && System.SystemJava.currentTimeMillis() - mPressTime >= LONG_PRESS_MS)
			{
				((MenuBarPushButton) item).onItemLongPressed();
			}
			else if (click)
			{
				onMenuItemSelected(item);
			}
			// Returns true even when the release gave no click, so every release after a press on
			// a button counts as handled.
			return true;
		}

		public virtual bool pointerDragged(int x, int y)
		{
			// Reports drags as handled for as long as a button is pressed.
			return mPressedItem != null;
		}

		public virtual void pointerPressed(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void pointerReleased(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void pointerDragged(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void setEnabled(bool en)
		{
			mEnabled = en;
		}

		public virtual bool isEnabled()
		{
			return mEnabled;
		}
	}
}
