/*
 * Draws a scale bar for a map canvas. initSize derives the box position, width, height and font
 * from the canvas size and icon height, then calls requestUpdateScaleOverlay. That method measures
 * the ground distance covered by mXOff pixels through the projection, rounds it down to a leading
 * digit times a power of ten, and stores the bar length in pixels and its label. draw places the
 * box near the bottom and hands it to the ScaleDrawer, which calls back into drawInternal to paint
 * the background, touch icons, segmented bar and label. mChangeSize and mBgDrawer are shared
 * between layout, update and painting to decide when the cached background is rebuilt.
 */
namespace pelvabex.map
{
	using Font = javax.microedition.lcdui.Font;
	using Image = javax.microedition.lcdui.Image;
	using Graphics = javax.microedition.lcdui.Graphics;
	using MIDlet = javax.microedition.midlet.MIDlet;
	using ObjectJava = java.lang.ObjectJava;
	using Coordinate = shared.valderen.location.Coordinate;
	using Point2d = valderen.clustering.Point2d;
	using ICanvasLayer = pelvabex.gui.ICanvasLayer;
	using GraphicsEx = valderen.gui.GraphicsEx;
	using GraphicsImage = shared.valderen.util.GraphicsImage;
	using IconState = shared.valderen.util.IconState;
	using Component = pelvabex.gui.Component;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using IMinimalMapProjection = pelvabex.location.IMinimalMapProjection;
	using BufferedDrawer = pelvabex.gui.BufferedDrawer;
	using Icons = pelvabex.util.Icons;

	using System;

	public class ScaleOverlay : ObjectJava, Component
	{
		virtual public void setEnabled(bool en)
		{
			mEnabled = en;
		}
		virtual public bool isEnabled()
		{
			return mEnabled;
		}

		public Font mFont;

		public Image mBgDrawer;
		public bool mIs3D;

		public Coordinate mRefCoordinate;

		public IMinimalMapProjection mProj = null;
		public object mProjState;
		public float mScale = 1;
		public int mWidthPixel;
		public int mWidthReal;

		public bool mChangeSize = true;
		public int mMaxWidth;
		public string mEinheit;
		public string mText;
		public Image img1;
		public Image img2;

		//x,y,Breite,Höhe
		public int mHeight;
		public int mWidth;
		public int mX;
		public int mY;
		public int mXOff;
		public int mYOff;

		public bool mEnabled;

		public Point2d mOffset;

		public BufferedDrawer bufferedDrawer;

		private void initMembers()
		{
			mFont = GuiMaster.FONT_SMALL_BOLD;
			mScale = 1f;
			mChangeSize = true;
			// Must exist before initSize runs, because requestUpdateScaleOverlay calls reset on
			// it.
			bufferedDrawer = new ScaleDrawer(false, this);
		}

		/// <summary>
		/// Ceates the scale overlay instance.<br>
		/// Defines the location and the colors and stuff.
		/// </summary>

		public ScaleOverlay(ICanvasLayer parent)
		{
			initMembers();
			if (GuiMaster.TOUCH_SUPPORT)
			{
				// Icons are loaded only with touch support; otherwise img1 stays null and initSize
				// takes its medium-font branch.
				img1 = Icons.getIcon(Icons.mIconStyleSet.ScaleOverlayStyle, IconState.Default, "lupe1.svg");
				img2 = Icons.getIcon(Icons.mIconStyleSet.ScaleOverlayStyle, IconState.Default, "lupe2.svg");
			}
			// Runs after the icons are loaded, since font choice and box height depend on img1.
			initSize(parent.getWidth(), parent.getHeight());
		}
		
		public virtual void setOffset(Point2d offset)
		{
			mOffset = offset;
		}

		public virtual void update()
		{
		}

		public virtual void initSize(int width, int height)
		{
			mHeight = height;
			mWidth = width;

			// Uses the shorter screen side, so 480x800 gives 480 in either orientation.
			mMaxWidth = (mWidth > mHeight) ? mHeight : mWidth;

			if (GuiMaster.TOUCH_SUPPORT)
			{
				mX = mMaxWidth / 4 - mMaxWidth / 5;
			}
			else
			{
				mX = mMaxWidth / 4 - mMaxWidth / 6;
			}
			mY = 0;

			if (GuiMaster.TOUCH_SUPPORT)
			{
				// Box width: touch gives 480/5*2 = 192, non-touch gives 480/6*2 = 160.
				mXOff = mMaxWidth / 5 * 2;
			}
			else
			{
				mXOff = mMaxWidth / 6 * 2;
			}
			mYOff = 0;

			mChangeSize = true;

			int iconMaxheight = 0;
			if (img1 != null)
			{
				iconMaxheight = img1.getHeight();

				// The large font is used only if it is shorter than the icon and four of its line
				// heights fit in the box width.
				if (GuiMaster.FONT_LARGE_BOLD.getHeight() < iconMaxheight && GuiMaster.FONT_LARGE_BOLD.getHeight() * 4 < mXOff)
				{
					mFont = GuiMaster.FONT_LARGE_BOLD;
				}
				else if (GuiMaster.FONT_MEDIUM_BOLD.getHeight() < iconMaxheight)
				{
					mFont = GuiMaster.FONT_MEDIUM_BOLD;
				}
				else
				{
					mFont = GuiMaster.FONT_SMALL_BOLD;
				}

				// Box height is the taller of the icon and the chosen font.
				mYOff = (img1.getHeight() > mFont.getHeight()) ? img1.getHeight() : mFont.getHeight();
			}
			else
			{
				mFont = GuiMaster.FONT_MEDIUM_BOLD;
				mYOff = mFont.getHeight();
			}

			//Sicherstellen, dass Icons reinpassen und nicht überlappen
			int xoffMin = mFont.stringWidth("OOOOo") + iconMaxheight * 2;
			// On touch, widens the box so five characters plus two icons, each as wide as the icon
			// height, fit without overlap.
			if (GuiMaster.TOUCH_SUPPORT && mXOff < xoffMin)
			{
				mXOff = xoffMin;
			}

			int off = (mOffset != null) ? (int)mOffset.x : 0;
			// Centers the box horizontally, then shifts it by the optional x offset.
			mX = mWidth / 2 - mXOff / 2 + off;
			try
			{
				// Passing null reuses the stored projection; before any projection is set this
				// returns right after resetting the buffer.
				requestUpdateScaleOverlay(mProj, mScale, null);
			}
			catch (Exception x)
			{
				ExceptionEx.printStackTrace(x);
			}
		}

		/// <summary>
		/// gets rid of the last digits<br>
		/// 17 => 10<br>
		/// 170 => 100<br>
		/// 1700 => 1000<br>
		/// 1900 => 1000 (cardinality aint big enough) <br>
		/// 
		/// </summary>
		/// <param name="valE"> </param>
		/// <returns> </returns>

		public virtual int cardinalLog(double valE)
		{
			// Keeps only the power of ten of the leading digit: 1900 becomes 190 (10), 19 (100), 1
			// (1000), then 0, giving 1000; values below 10 give 1.
			int csum = 1;
			int val = (int) valE;

			while(true)
			{
				val = val / 10;
				if (val < 1)
				{
					break;
				}
				csum = csum * 10;
			}
			return csum;
		}

		/// <summary>
		/// Recalculates the length and the label of the scale bar<br>
		/// for the given projection and zoom factor
		/// </summary>
		public virtual void requestUpdateScaleOverlay(IMinimalMapProjection proj, float scaleOrig, Coordinate ref2)
		{
			// Resets the buffer even on the early returns below, so the next draw repaints.
			bufferedDrawer.reset();

			if (ref2 != null)
			{
				mRefCoordinate = ref2;
			}
			if (proj == null)
			{
				proj = mProj;
			}
			if (proj == null)
			{
				return;
			}
			int factor = proj.getPreScale();
			// A pre-scale of 2 doubles to 4; a pre-scale of 0 is treated as 1.
			factor = factor >= 1 ? 2 * factor : 1;
			float scale = factor * scaleOrig;

			// Skips the recomputation when the projection state object is the same one, the scale
			// matches and the layout has not changed.
			if (mProj != null && mProjState != null && mProjState == proj.getProjectionState() && scale == mScale && !mChangeSize)
			{
				return;
			}
			if (proj.getProjectionState() == null)
			{
				// Without projection state, the label shows only the integer scale and the bar is
				// zero pixels wide.
				mText = ((int)scale) == 0 ? "" : "" + ((int) scale);
				mBgDrawer = null;
				mWidthPixel = 0;
				return;
			}

			int xOff = mXOff;

			mEinheit = "m";
			Coordinate cent = null;
			Coordinate upperRight = null; //a small distance

			// Measures mXOff pixels from the reference point: leftward if there is room, else
			// upward, else rightward.
			if (mRefCoordinate != null)
			{
				cent = mRefCoordinate;
				int[] pp = proj.toXyPoint(mRefCoordinate);
				if (pp != null)
				{
					if (pp[0] > xOff)
					{
						int pm = pp[0] - xOff;
						upperRight = proj.toCoordinate(pm,pp[1]);
					}
					else if (pp[1] > xOff)
					{
						int pm = (pp[1] - xOff);
						upperRight = proj.toCoordinate(pp[0],pm);
					}
					else
					{
						int pm = pp[0] + xOff;
						upperRight = proj.toCoordinate(pm, pp[1]);
					}
				}
			}
			// Fallback measures from the top-left corner to mXOff pixels to its right.
			if (cent == null || upperRight == null)
			{
				cent = proj.toCoordinate(0, 0);
				upperRight = proj.toCoordinate(xOff,0);
			}
			double val = cent.distance(upperRight);
			// Distance per pixel is published in a shared static field as well as used below.
			MapComponentAdapter.mDistProPx = (float) val / xOff;

			int l = cardinalLog(val);
			// Rounds down to one significant digit: 1730 with l = 1000 gives 1000, 870 with l =
			// 100 gives 800.
			mWidthReal = (int) (val / l) * l;

			// Example: 1730 over 192 pixels is about 9.01 per pixel, so 1000 gives a 110-pixel
			// bar.
			mWidthPixel = (int)(mWidthReal / MapComponentAdapter.mDistProPx);
			mWidthReal = (int)(mWidthReal / scale);

			if (mWidthReal >= 1000)
			{
				mWidthReal = mWidthReal / 1000;
				// Pixel width is recomputed from the whole kilometres, so 1 km at 9.01 per pixel
				// and scale 1 gives 110 pixels.
				mWidthPixel = (int)(mWidthReal * 1000 / MapComponentAdapter.mDistProPx * scale);
				mEinheit = "km";
			}
			mText = "" + mWidthReal + mEinheit;
			mBgDrawer = null;
			// Bars shorter than 10 pixels fall back to a quarter of the shorter screen side.
			if (mWidthPixel < 10)
			{
				mWidthPixel = mMaxWidth / 4;
			}

			mProj = proj;
			// Stores the zoom factor without the pre-scale factor.
			mScale = scaleOrig;
			mProjState = proj.getProjectionState();
		}

		public virtual int contains(int x, int y)
		{
			int w = mWidth / 4;
			// The hit area is the middle half of the width, from mY to the bottom; the left half
			// returns 1, the right half -1, anything outside 0.
			if (w<=x && x<=mWidth-w && mY<=y && y<=mHeight)
			{
				if (x <= mWidth / 2)
				{
					return 1;
				}
				return -1;
			}
			return 0;
		}

		public virtual void pointerPressed(int x1,int y1,int x2,int y2)
		{
		}

		public virtual void pointerReleased(int x1, int y1, int x2, int y2)
		{
		}

		public virtual void pointerDragged(int x1, int y1, int x2, int y2)
		{
		}

		public virtual bool pointerPressed(int x, int y)
		{
			return false;
		}

		public virtual bool pointerReleased(int x, int y)
		{
			return false;
		}

		public virtual bool pointerDragged(int x, int y)
		{
			return (0 <= x && x <= mMaxWidth / 2 && mY <= y && y <= mHeight);
		}

		/// <summary>
		/// Draws the overlay through the buffered drawer.
		/// </summary>
		public virtual bool draw(Graphics g)
		{
			// mY is computed lazily on the first draw, 11 pixels above the bottom plus the
			// optional y offset, and is kept afterwards.
			if (mY == 0)
			{
				int off = (mOffset != null) ? (int)mOffset.y : 0;
				mY = mHeight - mYOff - 11 + off;
			}
			int w = mXOff;
			// Buffer height is the odd-made box height plus 10 for the bar: mYOff 24 gives 35,
			// mYOff 23 gives 39.
			int h = ((mYOff % 2 == 0) ? mYOff + 1 : mYOff + 6) +10;
			bufferedDrawer.draw(false, g, mX,mY, w,h);
			return true;
		}

		public virtual bool drawInternal(int x, int y, Graphics g)
		{
			if (mProj == null)
			{
				return true;
			}

			g.setColor(GuiMaster.MENU_COLOR);

			g.setFont(mFont);

			// Makes the height odd; pad insets the background by half of it so the icons sit at
			// both ends.
			int height = (mYOff % 2 == 0) ? mYOff+1 : mYOff;
			int width = mXOff;

			int pad = height / 2;

			if (GuiMaster.ALPHA_SUPPORT)
			{
				// With alpha support the translucent background is filled directly; otherwise it
				// is cached as an image and rebuilt only when missing or after a layout change.
				GraphicsEx.setAlphaColor(g, unchecked((int)0xC03C3C3C));
				g.fillRect(x + pad, y + 1, width - height, height - 3);
			}
			else if ((mBgDrawer == null) || mChangeSize)
			{
				mChangeSize = false;
				GraphicsImage b = new GraphicsImage(width, height);
				b.initAlpha();

				b.setAlphaColor(unchecked((int)0xC03C3C3C));
				b.fillRect(0, 0, width - height, height);

				mBgDrawer = b.createImage();
			}
			if (mBgDrawer != null)
			{
				g.drawImage(mBgDrawer, x + pad, y, 5);
			}

			if (GuiMaster.TOUCH_SUPPORT)
			{
				GraphicsEx.setAlphaColor(g, 0x00000000);
				g.drawImage(img1, x, y, 5);
				g.drawImage(img2, x + width - height, y, 5);
			}

			int w = mWidthPixel;
			int vy = y + height;
			// Centers the bar horizontally in the box and places it just below the text box.
			int vx = x + (width - w) / 2;

			// Four alternating segments, each a quarter of the bar: 110 pixels gives 27-pixel
			// segments covering 108.
			int p = w / 4;
			int h = MIDlet.dpToPx(6);

			if (p > 0)
			{
				g.setColor(GuiMaster.MENU_COLOR);
				g.fillRect(vx + 0, vy, p, h);

				g.setColor(0xffffff);
				g.fillRect(vx + 1 * p, vy, p, h);

				g.setColor(GuiMaster.MENU_COLOR);
				g.fillRect(vx + 2 * p, vy, p, h);

				g.setColor(0xffffff);
				g.fillRect(vx + 3 * p, vy, p, h);
			}

			g.setColor(GuiMaster.MENU_COLOR);
			g.drawRect(vx + 0, vy, p * 4, h);
			g.drawString(mText, vx + w / 2, vy, 24);

			return true;
		}

		public virtual int keyAction(int key, int key_code)
		{
			return -1;
		}

		public virtual string getTxt()
		{
			return null;
		}

		public virtual bool useMapAnchor()
		{
			return false;
		}

		/// <summary>
		/// Adapts the overlay to BufferedDrawer so its buffered painting runs through drawInternal.
		/// </summary>
		public class ScaleDrawer : BufferedDrawer
		{
			private ScaleOverlay mOverlay;

			public ScaleDrawer(bool selected, ScaleOverlay overlay) : base(selected)
			{
				mOverlay = overlay;
			}

			public override void draw(int x, int y, bool selected, Graphics graphics)
			{
				mOverlay.drawInternal(x, y, graphics);
			}
		}
	}
}
