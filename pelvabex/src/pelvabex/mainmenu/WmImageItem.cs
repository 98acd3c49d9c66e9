/*
 * A menu entry that draws an icon followed by a text label, sized from a minimum item height read
 * once from the midlet properties. initSize computes the height, width and vertical offsets, and
 * may shorten the text with "..." to fit. draw hands off to a BufferedDrawer, which calls back
 * into drawInternal to paint the background, image and text. An item built from a HelpInfo gets a
 * lazily created hidden app command; running it asks a parent WmMenuList to select the item. The
 * cached minimum height and the background rectangle are static and shared by every item.
 */
using System;

using valderen.platform;
using javax.microedition.lcdui;
using pelvabex.gui;
using pelvabex.util;
using pelvabex.apps.common;
using shared.valderen.util;
using shared.valderen.appcmd;
namespace pelvabex.mainmenu {
	/// <summary>
	/// The title can be assigned a context
	/// </summary>
	public class WmImageItem : WmRenderObject, shared.valderen.mainmenu.ISubMenuItem {	
		public static int TEXT_COLOR = GuiMaster.MENU_COLOR;
		/// <summary>
		/// -100 marks the height as not yet read; initStatic puts it back so the next
		/// getMinItemHeight reads the property again.
		/// </summary>
		public static int mMinItemHeight = -100;
		public const string PROPERTY_MIN_ITEM_HEIGHT = "min item height";
		private const int ANCHOR_LEFT_TOP = 5;
		private const int ANCHOR_LEFT_VCENTER = 33;
		public static int getMinItemHeight() {
			// Any failure to read or parse the "MinItemHeight" property, for example a missing
			// property, caches 0 instead, so the property is read at most once per reset.
			if (mMinItemHeight == -100) {
				try {
					mMinItemHeight = (int) (java.lang.IntegerJava.valueOf(Application.getInstance().getMidletProperty("MinItemHeight")));
				} catch (Exception) {
					mMinItemHeight = 0;
				}
			}
			return mMinItemHeight;
		}
		
		public static int getMinItemDistanceY() {
			// Uses the same threshold of 10 as imageOnlyIfLargeIcons, so a one-pixel gap appears
			// only when the larger item height is configured.
			if (getMinItemHeight() >= 10) {
				return 1;
			}
			return 0;
		}
		public const int IMAGE_TEXT_DISTANCE = 2;
		public static pelvabex.gui.TransparentRectangle mBackground;
		
		/// <summary>
		/// assigns the image only if large icons are used, if not the icon returned is null
		/// </summary>
		public static Image imageOnlyIfLargeIcons(string icon_name) {
			if (getMinItemHeight() < 10) {
				return null;
			}
			return Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, icon_name);
		}
		
		
		public Image mImage;
		public string mText;
        
	    public string mInfo = null;

	   
	    public string mTextToDraw;
		public string mInitText;
		public object mContext;
		public int mTextWidth = 0;
		public int mTextInitWidth = -1;		
		public int mTxtOffsetY = -1;
		public int mImgOffsetY = 0;
	public shared.valderen.microedition.lcdui.ListItem mListItem = null;
	
	
	public shared.valderen.util.HelpInfo mHelpInfo;
	
	/// <summary>
	/// helpInfo must not be null, because its icon and name are read before the body runs. A
	/// failure while registering the command is only logged, and the item is still built.
	/// </summary>
	public WmImageItem(shared.valderen.util.HelpInfo helpInfo):this(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, helpInfo.getIconName())
		, helpInfo.getName(), null) {
		try {
		assignHelpInfoAndRegisterAppCommand(helpInfo);
		} catch (Exception e) {
			Log.logErrorNoUi("#assignHelpInfoAndRegisterAppCommand", e);
		}
	}
	
	public IAppCommand mAppCommand;
	
	
	public virtual void assignHelpInfoAndRegisterAppCommand(HelpInfo helpInfo){
		mHelpInfo = helpInfo;
		IAppCommand cmd = getAppCommand();
		if(cmd != null){
			Application.getInstance().getAppCommandManager().registerAppCommand(cmd);
		}
	}
	
		/// <summary>
		/// The command is created once and cached in mAppCommand, so every later call returns the
		/// same instance. It stays null while there is neither a preset command nor help info.
		/// </summary>
		public virtual IAppCommand getAppCommand(){		
			IAppCommand ret = mAppCommand;
			if(ret == null && mHelpInfo != null){			
				ret = mAppCommand = new ItemAppCommand(this.mHelpInfo, AppCommandVisibility.Hidden, this);
			}
			return ret;
		}
	
	public WmImageItem(Image image, string text, object context) {
		initMembers();
		mContext = context;
		mImage = image;
		mText = text;
		mFont = GuiMaster.FONT_LARGE;
		// The fallback dot image keeps initSize and drawInternal from calling getHeight or
		// getWidth on null.
		if (mImage == null) {
			mImage = Icons.getIcon("dot.png");
		}
	}

        public BufferedDrawer bufferedDrawer;
        private void initMembers() {
		// The drawer must exist before the first draw, which calls it without a null check.
		this.bufferedDrawer = new ItemBufferedDrawer(true, this);
		
	}

	public static void initStatic() {
		mMinItemHeight = -100;
	}

	/// <summary>
	/// Example: with imgHeight 16, a minimum of 20 and txtHeight 12, mHeight becomes 20 and
	/// mTxtOffsetY becomes 4. A 16-pixel image gets mImgOffsetY 2. If mText is null, mTxtOffsetY
	/// keeps its previous value.
	/// </summary>
	public virtual void initSize(int txtWidth, int txtHeight, int imgWidth, int imgHeight, bool checkOversized) {
		int minHeight = getMinItemHeight();
		mHeight = imgHeight;
		mWidth = imgWidth + IMAGE_TEXT_DISTANCE;
		if (mHeight < minHeight) {
			mHeight = minHeight;
		}
		if (mText != null) {
			if (txtHeight > mHeight) {
				mTxtOffsetY = 0;
				mHeight = txtHeight;
			} else {
				mTxtOffsetY = (mHeight - txtHeight) / 2;
			}
			if (checkOversized) {
				//dont render the text outside the area
				int strWidth = getFont(true).stringWidth(mText);
				// The loop shrinks the prefix from length minus 3 until the prefix plus "..."
				// fits. If no prefix fits, an empty string is drawn. Width is measured with the
				// selected-state font. When the text already fits, mTextToDraw is left unchanged.
				if (txtWidth < strWidth) {
					String txt = "";
					int dotsWidth = getFont(true).stringWidth("...");
					for (int i = StringEx.Length(mText) - 3; i > 0; i--) {
						String tmp = StringEx.substring(mText, 0, i);
						if (getFont(true).stringWidth(tmp) + dotsWidth <= txtWidth) {
							txt = tmp + "...";
							break;
						}
					}
					mTextToDraw = txt;
				}
			}
			// The text width always comes from the caller's txtWidth, not from the measured string
			// width.
			mTextWidth = txtWidth;
			mWidth += mTextWidth;
		}
		mImgOffsetY = (mHeight - mImage.getHeight()) / 2;
		// The shared rectangle takes the size of the first item that was initialized. Later draws
		// pass each item's own width and height.
		if (mBackground == null) {
			mBackground = new TransparentRectangle(0, 0, mWidth, mHeight, true);
		}
	}

	public virtual void setContext(object ctx) {
		// Only an object-array context is changed, and its slot 1 is replaced, so the array needs
		// at least two elements. Any other context is ignored.
		if (mContext != null && mContext is object[]) {
			((object[])mContext)[1] = ctx;
		}

	}

	
	public virtual string getText() {
		return mText;
	}
	
	public virtual void setText(string text) {
		if (text != null) {
			mText = text;
			// Width grows only when there is no initial text or the new text is longer than it.
			// The new width is the selected-font width plus 5 pixels.
			if (mInitText == null || StringEx.Length(mInitText) < StringEx.Length(text)) {
				mWidth -= mTextWidth;
				mTextWidth = getFont(true).stringWidth(mText) + 5;
				mWidth += mTextWidth;
				mTextInitWidth = -1;
			}
		}
		// Clearing the truncated copy makes drawInternal show the full new text until initSize
		// runs again.
		mTextToDraw = null;

	}
	
	public virtual void setImage(Image img) {
		mImage = img;
		if(mImage == null){
			mImage = Icons.getIcon("dot.png");
		}
	}
	
	
	
	public virtual void drawBg(bool selected, int x, int y, Graphics g) {
		if (selected) {
			// The unchecked cast is required because the literal exceeds int.MaxValue. The fill is
			// one pixel narrower and shorter than the item.
			g.setColor(unchecked((int)0xE0BFD8FA));
			g.fillRect(x, y, mWidth-1, mHeight-1);
		} else {
			mBackground.draw(g, x, y, mWidth, mHeight);
		}

	}

	/// <summary>
	/// Only the three standard fonts have bold variants for the selected state. Any other font is
	/// returned unchanged.
	/// </summary>
	public virtual Font getFont(bool selected) {
		if (selected) {
			if (mFont == GuiMaster.FONT_SMALL) {
				return GuiMaster.FONT_ITEM_SMALL_BOLD;
			}
			if (mFont == GuiMaster.FONT_MEDIUM) {
				return GuiMaster.FONT_ITEM_MEDIUM_BOLD;
			}
			if (mFont == GuiMaster.FONT_LARGE) {
				return GuiMaster.FONT_ITEM_LARGE_BOLD;
			}
		}

		return mFont;
	}

	
	public override void draw(int x, int y, Graphics g) {
		mLastDrawX = x;
		mLastDrawY = y;
		
		
		bool selected = isActionComponent();
		//if we have a parent and its no mouse activity then we dont react on mouse actions
		if(mParent is WmMenuList) {
			if(((WmMenuList)mParent).mNoSelectedItem){
				selected = false;
			}
		}
			
			// The item's own offset is added to the given origin. The drawer ends up calling
			// drawInternal with the selected flag.
			bufferedDrawer.drawChecked(mText, selected, g, mX+x, mY+y, mWidth, mHeight);
			
			
		
	}
	
	
	
	public virtual void drawInternal(bool selected, int x, int y, Graphics g) {
	try {
		
		g.setFont(getFont(selected));
		
		drawBg(selected, x, y, g);
		
		g.setColor(TEXT_COLOR);

		
		
		// The content is inset 4 pixels from the item's left edge.
		x += 2 * 2;
		
			
		int mMaxImageSizeX = 0;
		if(mParent is WmMenuList){
			mMaxImageSizeX = ((WmMenuList)mParent).mMaxImageSizeX;
		}
		
			
		if (mImage != null) {
			int imageStartX = 0;
			// When the parent reports a widest image, each image is centred in a column of that
			// width. For example, a 16-pixel image in a 24-pixel column starts 4 pixels in, so the
			// text lines up across all items.
			if (mMaxImageSizeX == 0) {
				mMaxImageSizeX = mImage.getWidth();
			} else {
				imageStartX += ((mMaxImageSizeX - mImage.getWidth()) / 2);
			}
			g.drawImage(mImage, x + imageStartX, y + mImgOffsetY, ANCHOR_LEFT_TOP);
		}
		String t;
		if(mTextToDraw != null){
			t = mTextToDraw;
		} else {
			t = mText;
		}
		
		// On iPhone the text is centred vertically on the item. Elsewhere it uses the top offset
		// computed by initSize.
		if(Platform.Instance.isIphone()){
			g.drawString(t, x + mMaxImageSizeX + IMAGE_TEXT_DISTANCE, y + mHeight/2, ANCHOR_LEFT_VCENTER);
		} else {
			g.drawString(t, x + mMaxImageSizeX + IMAGE_TEXT_DISTANCE, y + mTxtOffsetY, ANCHOR_LEFT_TOP);	
		}

		
	} catch(Exception e){
		ExceptionEx.printStackTrace(e);
	}
	}

	public override int keyAction(int key) {
		return 0;
	}

	
	public override string ToString() {
		return mText;
	}
	
	public override bool Equals(object o) {
		// Equality compares only the text; anything that is not a WmImageItem is not equal.
		WmImageItem item = o as WmImageItem;
		return item != null && string.Equals(mText, item.mText);
	}
	
	/// <summary>
	/// The hash is based only on the text, which matches Equals. Null text gives 0.
	/// </summary>
	public override int hashCode() {
		if (mText != null) {
			return ObjectEx.hashCode(mText);
		}
		return 0;
	}
	
	public override int GetHashCode() {
		return hashCode();
	}
	
	
	public virtual void addCommand(shared.valderen.mainmenu.MenuItemDef command) {
	}
	
	public virtual shared.valderen.mainmenu.MenuItemDef getMenuItemDef() {
	    return null;
	}
	
	public virtual void setListItem(shared.valderen.microedition.lcdui.ListItem item) {
		mListItem = item;
	}

	public virtual shared.valderen.microedition.lcdui.ListItem getListItem() {
		return mListItem;
	}

	public class ItemAppCommand : AppCommand {
		private WmImageItem mItem;

		public ItemAppCommand(HelpInfo helpInfo, AppCommandVisibility visibility, WmImageItem item) : base(helpInfo, visibility) {
			mItem = item;
		}

		/// <summary>
		/// When the parent is not a WmMenuList, running the command does nothing. It always returns
		/// null.
		/// </summary>
		public override object execute(AppCommandExecutionContext context, IAppCommand cmd) {
			if (mItem.mParent is WmMenuList) {
				((WmMenuList)mItem.mParent).onItemSelected(true, mItem, 0);
			}
			return null;
		}
	}

	public class ItemBufferedDrawer : BufferedDrawer {
		private WmImageItem mItem;

		public ItemBufferedDrawer(bool buffered, WmImageItem item) : base(buffered) {
			mItem = item;
		}

		public override void draw(int x, int y, bool selected, Graphics graphics) {
			mItem.drawInternal(selected, x, y, graphics);
		}
	}
}
}
