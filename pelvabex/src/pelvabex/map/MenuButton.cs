/*
 * Menu icon drawn near the bottom-left of a canvas layer, with a hit area enlarged by a touch
 * tolerance. Its bounds are computed lazily on the first draw after construction or initSize, from
 * the layer size, the icon size and an optional offset. The pointer and key handlers consume
 * nothing and return false or 0.
 */
using System;
using pelvabex.gui;
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.microedition.lcdui;
using String = System.String;
using pelvabex.util;
using shared.valderen.util;
using shared.valderen.geometry;
using valderen.clustering;

namespace pelvabex.map
{
	
	public class MenuButton : java.lang.ObjectJava, Component
	{
		public static int touchOffset = 40; // max. geometric distance of the touch event in pixels
		public static int drawOffset = 10; // draw the menu button inwards 

		/// <summary>
		/// Starts true so the first draw computes the bounds; initSize sets it again when the layer
		/// size changes.
		/// </summary>
		public bool  mChangeSize = true;
		
		public int mHeight;  
		public int mWidth;
		
		public int mXLeft; 
		public int mYTop; 
		
		public int mXRight; 
		public int mYBottom;
		
		public bool mEnabled;
		public Image  mIcon;
		
		public valderen.clustering.Point2d  mOffset;

		virtual public void setEnabled(bool en)
		{
			mEnabled = en;		
		}
		virtual public bool isEnabled() {
			return mEnabled;
		}
		
		/// <summary>
		/// The hit area reaches touchOffset pixels beyond the left, right and top edges, and its
		/// lower limit is mHeight plus touchOffset. All bounds are 0 until the first enabled draw.
		/// </summary>
		virtual public bool contains( int x, int y ) {
			if((x >= mXLeft - touchOffset) &&
				x <= (mXRight + touchOffset) &&
				y >= (mYTop  - touchOffset) &&
				y <= (mHeight+ touchOffset)) {
				return true;
			}
			return false;		
		}
		
		
		public MenuButton( ICanvasLayer parent )
		{
			mHeight = parent.getHeight();
			mWidth =  parent.getWidth();
			
			update();
		}
		
		virtual public void setOffset( Point2d offset )
		{
			mOffset = offset;
		}
		
		virtual public void update()
		{
			mEnabled = true;
		}
		
		
		virtual public void initSize(int width, int height)
		{
			mHeight = height;
			mWidth = width;
			mChangeSize = true;
		}
		
		virtual public bool draw(Graphics g)
		{
			// A disabled button draws nothing and returns false.
			if( ! mEnabled ) return false;
			
			
			
			// The icon is fetched once and then reused on later draws.
			if(mIcon == null) {
				mIcon = Icons.getIcon(Icons.mIconStyleSet.MenuBarStyle, IconState.Active, "menu.svg");
			}
			
			int anchor = 9;
			int h = mIcon.getHeight();
			int w = mIcon.getWidth();

			// Example with layer height 480, a 48-pixel icon and no offset: mYBottom is
			// 480+16=496, mYTop is 448, mXLeft is 0 and mXRight is 48. The icon is then drawn at
			// 10, 486.
			if(mChangeSize) {
				mChangeSize = false;
				int xoff = ( mOffset != null )? (int)mOffset.x:0;
				int yoff = ( mOffset != null )? (int)mOffset.y:0;
				
				mXLeft   = xoff;
				mYBottom = mHeight+h/3+yoff;
				mYTop    = mYBottom - h;
				mXRight  = mXLeft + w;
			}
			
			if(g is IGraphicsEx) 
				g.drawImage (mIcon, mXLeft+drawOffset, mYBottom-drawOffset, anchor);
			else
				g.drawImage (mIcon, mXLeft+drawOffset, mYBottom-drawOffset, anchor);
			
			
			
			return true;
		}
		
		
		virtual public bool pointerPressed(int x, int y)
		{
			return false;
		}
		virtual public bool pointerReleased(int x, int y)
		{
			return false;
		}
		virtual public bool pointerDragged(int x, int y)
		{
			return false;
		}
		
		virtual public void pointerPressed(int x1, int y1, int x2, int y2) {}
		virtual public void pointerReleased(int x1, int y1, int x2, int y2) {}
		virtual public void pointerDragged(int x1, int y1, int x2, int y2) {}
		

		virtual public int  keyAction(int key, int key_code)
		{
			return 0;	
		}
		virtual public string getTxt()
		{
			return ToString();
		}
	}
}
