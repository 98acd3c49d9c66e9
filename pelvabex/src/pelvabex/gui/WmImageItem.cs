/*
 * Builds list items made of an icon plus optional text, and sizes and draws them for a parent menu
 * list. initSize sets the row height from a lazily read minimum height, centres icon and text in
 * the row and may shorten the text with "...". setText and setFont then adjust the width in place.
 * draw works out whether the item shows as selected and passes it to the buffered drawer, whose
 * ItemDrawer calls back into drawInternal. Items built from a HelpInfo also register a hidden
 * SelectItemCommand that reports the item to its parent WmMenuList. The cached minimum height and
 * the background rectangle are static and shared by every item.
 */
using System;

using javax.microedition.lcdui;

using pelvabex.util;
using java.lang;
using valderen.platform;
using pelvabex.apps.common;
using Type = System.Type;

namespace pelvabex.gui
{
	public class WmImageItem : WmRenderObject
	{
        public const String PROPERTY_MIN_ITEM_HEIGHT = "min item height";
	
		public const int  IMAGE_TEXT_DISTANCE = 2;
        public const int BACKGROUND_COLOR = unchecked((int)0xE0FFFFFF);
		public static int TEXT_COLOR = GuiMaster.MENU_COLOR;

        // static members
        public static int mMinItemHeight = -100;

        /// <summary>
        /// Created by the first initSize call and kept after that; initStatic resets only the
        /// height cache, not this background.
        /// </summary>
        public static TransparentRectangle mBackground;

		public Image mImage;
		public String mText;
        public String mInfo;
        /// <summary>
        /// Shortened copy of mText made by initSize; null means mText is drawn as it is, and
        /// setText sets it back to null.
        /// </summary>
        public String mTextToDraw;
        /// <summary>
        /// When set, setText only widens the item for longer text, and setFont measures this
        /// instead of mText.
        /// </summary>
        public String mInitText;

		/// <summary>
		/// setContext writes only into slot 1, and only when this holds an object array.
		/// </summary>
		public object mContext;
		public int mTextWidth;
		public int mTextInitWidth;
		/// <summary>
		/// Stays -1 until initSize or a font change in setFont sets it.
		/// </summary>
		public int mTxtOffsetY;
		public int mImgOffsetY;
        public HelpInfo mHelpInfo;
        public IAppCommand mAppCommand;
        public BufferedDrawer bufferedDrawer;

	    /// <summary>
	    /// Runs from the three-argument constructor, which the HelpInfo constructor chains to, so
	    /// every item gets its own ItemDrawer bound to itself.
	    /// </summary>
	    private void initMembers()
	    {
	        mTextInitWidth = -1;
	        mTxtOffsetY = -1;
	        mImgOffsetY = 0;
            bufferedDrawer = new ItemDrawer(true,this);
	    }

        public static void initStatic()
        {
            mMinItemHeight = -100;
        }
        /// <summary>
        /// Registers nothing when helpInfo is null, because getAppCommand then returns null.
        /// </summary>
        public virtual void assignHelpInfoAndRegisterAppCommand(HelpInfo helpInfo)
        {
            mHelpInfo = helpInfo;
            IAppCommand an = getAppCommand();
            if (an != null)
            {
                Application.getInstance().getAppCommandManager().registerAppCommand(an);
            }
        }
        /// <summary>
        /// The command is made once and kept, even if mHelpInfo is replaced later; this item is
        /// passed as both owner and item.
        /// </summary>
        public virtual IAppCommand getAppCommand()
        {
            if (mAppCommand == null && mHelpInfo != null)
            {
                mAppCommand = new SelectItemCommand(mHelpInfo, AppCommandVisibility.Hidden,this,this);
            }
            return mAppCommand;
        }
        public static int getMinItemHeight()
        {
	        // -100 marks "not yet read"; a missing or bad MinItemHeight property caches 0, so the
	        // lookup runs only once until initStatic resets it.
	        if (mMinItemHeight == -100)
	        {
	            try
	            {
	                String imh_s = Application.getInstance().getMidletProperty("MinItemHeight");
	                // A missing or non-numeric property throws here and is caught below.
	                mMinItemHeight = (int)java.lang.IntegerJava.valueOf(imh_s);
	            }
	            catch (Exception)
	            {
	                mMinItemHeight = 0;
	            }
	        }
	        return mMinItemHeight;
	    }

        public static int getMinItemDistanceY()
        {
            // Heights of 10 or more count as large items, which get a 1-pixel gap and icons from
            // imageOnlyIfLargeIcons.
            if (getMinItemHeight() >= 10)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <param name="icon_name">the icon name</param>
        public static Image imageOnlyIfLargeIcons(String icon_name)
        {
            // Rows smaller than 10 pixels get no icon from this helper.
            if (WmImageItem.getMinItemHeight() < 10) return null;
            Image res=Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, icon_name);
            return res;
        }
		/// <summary>
		/// helpInfo must not be null: it is read in the chained constructor call, outside the try
		/// below.
		/// </summary>
		public WmImageItem(HelpInfo helpInfo) : this(Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, helpInfo.getIconName()), helpInfo.getName(), null)
		{
            try
            {
               assignHelpInfoAndRegisterAppCommand(helpInfo);
            }
            catch (Exception e)
            {
                // A failed registration is only logged, and the item stays usable with whatever
                // mHelpInfo was already set.
                Log.logErrorNoUi("#assignHelpInfoAndRegisterAppCommand", e);
            }
		}

		/// <summary>
		/// A null image is replaced with the dot icon, so initSize can always read mImage's height.
		/// </summary>
		public WmImageItem(Image image, String text, object context)
		{
			initMembers();

			mContext = context;
			mImage = image;
			mText = text;
			mFont = GuiMaster.FONT_LARGE;
			if (mImage == null)
			{
				mImage = Icons.getIcon("dot.png");
			}
		}
        /// <summary>
        /// Worked example: minimum 0, a 16x16 icon, 20-pixel text and txtWidth 80 give height 20,
        /// text offset 0, width 16+2+80=98 and icon offset 2.
        /// </summary>
        public virtual void initSize(int txtWidth, int txtHeight, int imgWidth, int imgHeight, bool checkOversized)
        {
            int mih=getMinItemHeight();
            mHeight = imgHeight;
            mWidth = imgWidth + IMAGE_TEXT_DISTANCE;

            // The height is raised to the configured minimum before the text is compared against
            // it.
            if (mHeight < mih) mHeight = mih;

            if (mText != null)
            {
                if (txtHeight > mHeight)
                {
                    mTxtOffsetY = 0;
                    mHeight = txtHeight;
                }
                else
                {
                    // Centres text vertically; a 30-pixel row with 20-pixel text gives offset 5.
                    mTxtOffsetY = (mHeight - txtHeight) / 2;
                }

                if (checkOversized)
                {
                    // Measured with the bold font so the text still fits when the item is drawn
                    // selected.
                    int realwidth = getFont(true).stringWidth(mText);
                    if (txtWidth < realwidth)
                    {
                        String oversized = "";
                        int dotswidth = getFont(true).stringWidth("...");
                        int size = (mText).Length;
                        // Shortens from the end until the prefix plus "..." fits. Text of three or
                        // fewer characters, or text where no prefix fits, ends up as an empty
                        // string.
                        for (int i = size - 3; i > 0; i--)
                        {
                            String teststr = (mText).substring(0, i);
                            int testwidth = getFont(true).stringWidth(teststr);
                            // With txtWidth 50 and "..." 10 pixels wide, the longest prefix at
                            // most 40 pixels wide is kept.
                            if (testwidth + dotswidth <= txtWidth)
                            {
                                oversized = teststr + "...";
                                break;
                            }
                        }
                        // When the text fits, mTextToDraw keeps whatever value it had before.
                        mTextToDraw = oversized;
                    }
                }
                // The width reserves the full txtWidth, whatever the text's measured width.
                mTextWidth = txtWidth;
                mWidth += mTextWidth;
            }
            mImgOffsetY = (mHeight - mImage.getHeight()) / 2;

            // One shared background is sized by the first item to call this and reused by all
            // items.
            if (mBackground == null)
            {
                mBackground = new TransparentRectangle(0, 0, mWidth, mHeight, true);
            }
        }

		public virtual void setContext(object ctx)
		{
			if (mContext != null && mContext is object[])
			{
				object[] args = (object[])mContext;
				// The array's other slots are left as they are.
				args[1] = ctx;
			}
		}

        public virtual String getText()
        {
            return mText;
        }

		/// <summary>
		/// A null argument keeps the old text but still drops the shortened copy, so the full text
		/// is drawn until the next initSize.
		/// </summary>
		public virtual void setText(String text)
		{
			if (text != null)
			{
				mText = text;

				// Width is only recomputed when the new text is longer than mInitText, or when
				// mInitText is unset.
				if (mInitText == null || (mInitText).Length < (text).Length)
				{
					// Removing the old text width before adding the new one keeps the icon and gap
					// part of mWidth; the +5 is padding.
					mWidth -= mTextWidth;
					mTextWidth = getFont(true).stringWidth(mText) + 5;
					mWidth += mTextWidth;
					mTextInitWidth = -1;
				}
			}
			mTextToDraw = null;
		}
		/// <summary>
		/// Size and offsets are not recomputed, so a replacement image is placed with the old
		/// mImgOffsetY.
		/// </summary>
		public virtual void setImage(Image img)
		{
			mImage = img;
			if (mImage == null)
			{
				mImage = Icons.getIcon("dot.png");
			}
		}

        // draw icon background for selected focus
		public virtual void drawBg(bool selected, int x, int y, Graphics g)
		{
			if (selected)
			{
				g.setColor(unchecked((int)0xE0BFD8FA));
                g.fillRect(x, y, mWidth - 1, mHeight - 1);
			}
			else
			{
                mBackground.draw(g, x, y, mWidth, mHeight);
			}
		}

        /// <summary>
        /// Only the three standard fonts have bold item variants; any other font comes back
        /// unchanged even when selected.
        /// </summary>
        public virtual Font getFont(bool selected)
        {
            if (selected)
            {
                if (mFont == GuiMaster.FONT_SMALL) return GuiMaster.FONT_ITEM_SMALL_BOLD;
                if (mFont == GuiMaster.FONT_MEDIUM) return GuiMaster.FONT_ITEM_MEDIUM_BOLD;
                if (mFont == GuiMaster.FONT_LARGE) return GuiMaster.FONT_ITEM_LARGE_BOLD;
            }
            return mFont;
        }

		/// <summary>
		/// Size is recomputed only when the style's font differs from mFont, and a change can make
		/// the height larger but never smaller.
		/// </summary>
		public virtual void setFont(bool selected, Graphics g)
		{
			Style style = getStyle();
			if (style != null)
			{
				if (style.getFont() != mFont)
				{
					mFont = style.getFont();
					mWidth -= mTextWidth;
					// Width is measured with the bold font, so the selected state always fits.
					mTextWidth = getFont(true).stringWidth(mInitText != null ? mInitText : mText)+5;
					mWidth += mTextWidth;

					int h = mFont.getHeight();
					if (h > mHeight)
					{
						mTxtOffsetY = 0;
						mHeight = h;
					}
					else
					{
						mTxtOffsetY = (mHeight - h) / 2;
					}
				}
			}
			g.setFont(getFont(selected));
		}

        /// <summary>
        /// Positions are relative to the parent, so the item's own mX/mY are added before drawing.
        /// </summary>
        public override void draw(int x, int y, Graphics g)
        {
            mLastDrawX = x; mLastDrawY = y;
            bool selected = isActionComponent();
            if (mParent is WmMenuList)
            {
                WmMenuList menuList = (WmMenuList)mParent;
                // The parent can suppress highlighting even for the focused item.
                if (menuList.mNoSelectedItem)
                {
                    selected = false;
                }
            }
            bufferedDrawer.drawChecked(mText, selected, g, mX + x, mY + y, mWidth, mHeight);
        }
        public virtual void drawInternal(bool selected, int x, int y, Graphics g)
		{
			try
			{
                g.setFont(getFont(selected));
				drawBg(selected, x, y, g);

                g.setColor(TEXT_COLOR);

				// Leaves a 4-pixel inset before the icon.
				x += 4;

                // check if max image size ix set in the menu list
                int max_image_size = 0;
                if (mParent is WmMenuList)
                {
                    max_image_size = ((WmMenuList)mParent).mMaxImageSizeX;
                }

				if (mImage != null)
                {
                    int imgOffet=0;
                    // Without a list-wide icon column, the image's own width sets where the text
                    // starts.
                    if (max_image_size == 0)
                    {
                        max_image_size = mImage.getWidth();
                    }
                    else
                    {
                        // Icons are centred in the list-wide icon column so their texts line up.
                        imgOffet += (max_image_size - mImage.getWidth()) / 2;                    
                    }
                    g.drawImage(mImage, x + imgOffet, y + mImgOffsetY, 5);
                }

                String text = (mTextToDraw != null) ? mTextToDraw : mText;
                // On iPhone the text is placed at the row's vertical middle with a different
                // anchor; elsewhere the offset from initSize or setFont is used.
                if (Platform.Instance.isIphone())
                {
                    g.drawString(text, x + max_image_size + IMAGE_TEXT_DISTANCE, y + mHeight / 2,
                                 33);
                }
                else
                {
                    g.drawString(text, x + max_image_size + IMAGE_TEXT_DISTANCE, y + mTxtOffsetY, 5);
                }
			}
			catch (Exception ex)
			{
				ExceptionEx.printStackTrace(ex);
			}
		}
		/// <summary>
		/// Takes no action for any key and returns 0.
		/// </summary>
		public override int keyAction(int key)
		{
			return 0;
		}

        public override String ToString()
        {
		    return mText;
        }

        public override bool Equals(object o)
        {
            // Equality is by text alone, matching the hash code; anything that is not a
            // WmImageItem is not equal.
            WmImageItem item = o as WmImageItem;
            return item != null && string.Equals(mText, item.mText);
        }
        /// <summary>
        /// Null text hashes to 0, matching Equals, where two items with null text are equal.
        /// </summary>
        public override int hashCode()
        {
            if (mText == null)
                return 0;
            return mText.hashCode();
        }

        /// <summary>
        /// Forwards to hashCode so .NET collections agree with the Java-style hash.
        /// </summary>
        public override int GetHashCode()
        {
            return hashCode();
        }

        public class SelectItemCommand : pelvabex.apps.common.AppCommand
        {
            private WmImageItem owner;
            private WmImageItem item;

            public SelectItemCommand(HelpInfo p0, AppCommandVisibility p1, WmImageItem owner, WmImageItem item):base(p0,p1)
            {
                this.owner = owner;
                this.item = item;
            }


            public override object execute(IAppCommand cmd)
            {
                if (owner.mParent is WmMenuList)
                {
                    WmMenuList menuList = ((WmMenuList)owner.mParent);
                    // Reports the item as executed with index 0, not its real position.
                    menuList.onItemSelected(true, item, 0);
                }
                return null;
            }
        }

        /// <summary>
        /// Calls back into the owning item's drawInternal with the position and selection state it
        /// is given.
        /// </summary>
        public class ItemDrawer : BufferedDrawer
        {
            private WmImageItem mItem;

            public ItemDrawer(bool p0, WmImageItem item)
                : base(p0)
            {

                this.mItem = item;
            }

            public override void draw(int x, int y, bool selected, Graphics graphics)
            {
                mItem.drawInternal(selected, x, y, graphics);
            }
        }
	}
}
