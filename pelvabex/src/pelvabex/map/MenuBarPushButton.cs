/*
 * A menu-bar button that sizes itself from its icon plus padding, records its screen rectangle
 * when the bar places it, and tracks a press so that only a release inside that rectangle counts
 * as a click. setItemPos has to come before any hit test, since contains answers false while no
 * click region exists. Drawing adds the caller's offset to the stored position and shows the
 * selected icon while the button is pressed or selected.
 */
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.map
{
	/// <summary>
	/// A round-cornered button of a MenuBar showing an icon (a second icon while pressed). It is
	/// pressed while the pointer holds it; a release on it is a click, a long hold calls
	/// onItemLongPressed.
	/// </summary>
	public class MenuBarPushButton : java.lang.ObjectJava, IMenuBarItem
	{
		/// <summary>
		/// Space on each side of the icon; doubled, it is also the corner arc size (12) of the
		/// drawn rectangle.
		/// </summary>
		public const int PADDING = 6;

		public int mId;
		public Image mIcon;
		public Image mIconSelected;
		public bool mVisible;
		public object mTag;
		public bool mEnabled;
		public bool mPressed;
		public int mMinWidth;
		public int mMinHeight;
		public int mPosX;
		public int mPosY;
		public Region mClickRegion;

		public MenuBarPushButton(int id, string icon, string icon_selected, bool visible, object tag, bool enabled)
		{
			mId = id;
			mVisible = visible;
			mTag = tag;
			mEnabled = enabled;
			if (icon != null)
			{
				mIcon = Icons.getIcon(Icons.mIconStyleSet.HotIconStyle, IconState.Default, icon);
			}
			// Without a selected icon the normal one serves both states; both stay null when icon
			// is null.
			mIconSelected = icon_selected != null ? Icons.getIcon(Icons.mIconStyleSet.HotIconStyle, IconState.Default, icon_selected) : mIcon;
		}

		public virtual void setMinSize(int width, int height)
		{
			mMinWidth = width;
			mMinHeight = height;
		}

		public virtual bool getPressed()
		{
			return mPressed;
		}

		/// <summary>Called instead of the click when the button was held long.</summary>
		public virtual void onItemLongPressed()
		{
		}

		public virtual int getId()
		{
			return mId;
		}

		public virtual bool isEnabled()
		{
			// A hidden button counts as disabled even while mEnabled is set.
			return mEnabled && mVisible;
		}

		public virtual bool isRightAligned()
		{
			return false;
		}

		public virtual bool isSeparator()
		{
			return false;
		}

		public virtual void setItemPos(int x, int y)
		{
			mPosX = x;
			mPosY = y;
			// The region is inclusive, so it ends one pixel before x plus width: at x 10 with
			// width 36 it spans 10 to 45.
			initClickRegion(x, y, x + getWidth() - 1, y + getHeight() - 1);
		}

		public virtual void initClickRegion(int topLeftX, int topLeftY, int bottomRightX, int bottomRightY)
		{
			mClickRegion = new Region(topLeftX, topLeftY, bottomRightX, bottomRightY);
		}

		public virtual bool contains(int x, int y)
		{
			return mClickRegion != null && mClickRegion.contains(x, y);
		}

		public virtual int getWidth()
		{
			// Icon width plus padding, raised to the minimum: a 24-pixel icon gives 36, which a
			// minimum of 40 replaces with 40.
			int w = (mIcon != null ? mIcon.getWidth() : 0) + 2 * PADDING;
			return w > mMinWidth ? w : mMinWidth;
		}

		public virtual int getHeight()
		{
			int h = (mIcon != null ? mIcon.getHeight() : 0) + 2 * PADDING;
			return h > mMinHeight ? h : mMinHeight;
		}

		public virtual int getOffset()
		{
			return PADDING;
		}

		public virtual object getTag()
		{
			return mTag;
		}

		public virtual void onPointerPressed(int x, int y)
		{
			// A press outside the button clears any earlier pressed state.
			mPressed = contains(x, y);
		}

		/// <summary>True for a click: the press began on the button and ends on it.</summary>
		public virtual bool onPointerReleased(int x, int y)
		{
			bool click = mPressed && contains(x, y);
			// Cleared on every release, so a later release cannot click without a new press.
			mPressed = false;
			return click;
		}

		public virtual void draw(bool selected, Graphics g, IGraphicsEx a, int dx, int dy)
		{
			int x = mPosX + dx;
			int y = mPosY + dy;
			int w = getWidth();
			int h = getHeight();
			bool pressed = selected || getPressed();
			g.setColor(pressed ? unchecked((int) 0xE0BFD8FA) : unchecked((int) 0xB0FFFFFF));
			g.fillRoundRect(x, y, w, h, PADDING * 2, PADDING * 2);
			g.setColor(GuiMaster.MENU_COLOR);
			// One pixel narrower and shorter than the fill, so the outline's right and bottom
			// edges fall inside the filled area.
			g.drawRoundRect(x, y, w - 1, h - 1, PADDING * 2, PADDING * 2);
			Image icon = pressed ? mIconSelected : mIcon;
			if (icon != null)
			{
				g.drawImage(icon, x + w / 2, y + h / 2, Graphics.HCENTER | Graphics.VCENTER);
			}
		}

		public virtual string getTxt()
		{
			return null;
		}
	}
}
