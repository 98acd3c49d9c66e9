namespace pelvabex.gui
{
	
	using Image = javax.microedition.lcdui.Image;
	using Graphics = javax.microedition.lcdui.Graphics;
	using GraphicsEx = valderen.gui.GraphicsEx;
	
	public class TransparentRectangle:java.lang.ObjectJava
	{
		
		public int[] mRgbaData;
		public int mX, mY, mWidth, mHeight;
		public Image mTopImg, mBottomImg;
		
		public bool mUseFillRect;
		
		public bool mHasAlpha;
		public int mColor;
		
		public static bool mUseTransparency = true;
		
		
		/// <summary>
		/// preferred block height (for all block types) </summary>
		public static int BLOCK_HEIGHT = 8;

		public int mLastDrawnHeight;


		private void  initMembers()
		{
			mColor =  - 1;
		}

		public static void  setUseTransparency(bool f)
		{
			mUseTransparency = f;
		}

		public virtual bool contains(int x, int y)
		{
			// Edges are inclusive, so a point at mX + mWidth or mY + mHeight counts as inside.
			if (mX <= x && x <= mX + mWidth && mY <= y && y <= mY + mHeight)
				return true;
			return false;
		}

		public virtual int getLastDrawnHeight()
		{
			return mLastDrawnHeight;
		}
		
		public TransparentRectangle(bool useFillRect)
		{
			initMembers();
			mUseFillRect = useFillRect;
		}

		public TransparentRectangle(bool useFillRect, bool hasAlpha)
		{
			initMembers();
			mUseFillRect = useFillRect;
			mHasAlpha = hasAlpha;
		}
		
		public TransparentRectangle(int x, int y, int width, int height, bool useFillRect):this(useFillRect)
		{
			// Phone flag 64 switches this rectangle to alpha drawing regardless of the global
			// transparency setting.
			if (pelvabex.apps.common.PhoneInfo.getPhone().IsFlagSet(64))
				mHasAlpha = true;
			mX = x;
			mY = y;
			mWidth = width;
			mHeight = height;
		}

		public virtual void  setColor(int c)
		{
			mColor = c;
		}
		
		/**
		 * Method is called when calling draw() with other dimensions for color rgbaData
		 */
		public virtual void  requestUpdate(int color, int width, int height)
		{
			if (width == 0)
			{
				// Returning before touching mRgbaData keeps the buffer intact, since the draw path
				// still reads it.
				return ; // no update (!) mustn't set mRgbaData = null (as it's mandatory there for fillRects)
			}

			// re-initialize array in correct size
			if (mRgbaData == null || mRgbaData.Length != width * BLOCK_HEIGHT)
			{
				mRgbaData = new int[width * BLOCK_HEIGHT];
			}

			// Element 0 stands for the whole buffer, so a same-color request skips the refill; a
			// freshly allocated buffer holds 0, so color 0 is never written into it.
			if (color == mRgbaData[0] || width == 0)
			{
				// using cached, mRgbaData is already correct / or drawing a 0-width rectangle
				return ;
			}

			for (int i = 0; i < mRgbaData.Length; i++)
			{
				mRgbaData[i] = color;
			}
		}

		/**
		 * Method is called when calling draw() with dimensions 2*BLOCK_HEIGHT for color rgbaData
		 */
		public virtual void  requestBorderImages(int color, int width, int height)
		{
			// Change height to block dimensions
			height = BLOCK_HEIGHT * 2;

			// re-initialize array in correct size
			if (mRgbaData == null || mRgbaData.Length != width * height)
			{
				mRgbaData = new int[width * height];
			}

			// The cache check only compares element 0, so a second call with the same color and
			// width reuses the images unchanged.
			if (color == mRgbaData[0])
			{
				// using cached, mRgbaData is already correct
				return ;
			}


			// constant color part
			int a, fadeout_color;
			for (int y = 0; y < BLOCK_HEIGHT; y++)
			{
				for (int x = 0; x < width; x++)
				{
					mRgbaData[x + width * y] = color;
				}
			}
				
			// alpha step for the linear interpolated part
			a = System.SystemJava.BitShiftRight(unchecked((int)0xFF000000) - (color & unchecked((int)0xFF000000)), 3);

			
			// area between at least 2 bands
			for (int y = BLOCK_HEIGHT; y < height; y++)
			{
				// modify start value in order to not change MSB setting
				fadeout_color = color + (unchecked((int)0xFF000000) & (a * (y - BLOCK_HEIGHT)));
				for (int x = 0; x < width; x++)
				{
					mRgbaData[x + width * y] = fadeout_color;
				}
			}

			mTopImg = Image.createRGBImage(mRgbaData, width, height, true);
			// The bottom image is the top one with transform 5, so its fade runs the other way.
			mBottomImg = Image.createImage(mTopImg, 0, 0, width, height, 5);
		}

		public virtual void  draw(Graphics gr)
		{
			draw(gr, mX, mY, mWidth, mHeight);
		}

		public virtual void  draw(Graphics gr, int x, int y, int width, int height)
		{
			int restore_color = gr.getColor();
			mLastDrawnHeight = height;
			
			if (mHasAlpha)
			{
				GraphicsEx.setAlphaColor(gr, mColor);
				gr.fillRect(x, y, width, height);
			}
			else if (mUseTransparency)
			{
				int block = height;
				gr.setColor(mColor & 0x00FFFFFF); // ~= BACKGROUND - can NEVER produce (0,0,0,0)

				// rectangle starting above the 0 coordinate is clipped and filled plainly
				if (y < 0)
				{
					// NB: negative value in addition
					height = height + y;
					y = 0;
					if (height > 0)
					{
						gr.setColor(mColor & 0x00FFFFFF); // ~= BACKGROUND - can NEVER produce (0,0,0,0)
						gr.fillRect(x, y, width, height);
					}
					return ;
				}

				// number of prefered (fixed) rectangle parts to draw
				int block_count = height / BLOCK_HEIGHT;

				// With more than four blocks (height at least 40 when BLOCK_HEIGHT is 8) the two
				// faded border images frame a plain fill; shorter rectangles use repeated blended
				// blocks.
				if (mUseFillRect && block_count > 4)
				{
					// images must be fixed to ("BLOCK" X "ACTUAL DRAW WIDTH") general dimensions
					requestBorderImages(mColor, width, height);
					
					gr.drawImage(mTopImg, x, y, 5); // top
					// The fill covers everything between the top and bottom border images, leaving
					// 2*BLOCK_HEIGHT of each visible.
					gr.fillRect(x, y + BLOCK_HEIGHT * 2, width, height - BLOCK_HEIGHT * 4); // overwrite middle part of mTopImg
					gr.drawImage(mBottomImg, x, y + height - BLOCK_HEIGHT * 2, 5); // bottom
				}
				else
				{
					// reduce alpha to filler color
					requestUpdate(unchecked((int)0xC0FFFFFF) & mColor, width, height);
					
					block = 0;
					
					// drawing full block blend
					for (; block < block_count; block++)
					{
						gr.drawRGB(mRgbaData, 0, width, x, y + (BLOCK_HEIGHT * block), width, BLOCK_HEIGHT, true);
					}
					
					// partial remainder values (0 <= block_count < BLOCK_HEIGHT)
					block_count = height % BLOCK_HEIGHT;
					if (block_count != 0)
					{
						// Draws the leftover rows, e.g. height 20 gives two blocks of 8 and then 4
						// rows.
						gr.drawRGB(mRgbaData, 0, width, x, y + (BLOCK_HEIGHT * block), width, block_count, true);
					}
				}
			}
			else
			{
				// The plain path needs no buffer, so it is dropped; a later transparent draw
				// rebuilds it.
				mRgbaData = null;
				gr.setColor(mColor & 0x00FFFFFF); // ~= BACKGROUND - can NEVER produce (0,0,0,0)
				gr.fillRect(x, y, width, height);
			}
			
			// The caller's color is restored on every path except the early return for a negative
			// y.
			gr.setColor(restore_color);
		}
		
	}
}
