/*
 * Draws and drives a rectangular touch button whose action is left to subclasses through
 * onButtonClicked. A pointer press inside the bounds marks the button pressed and plays a click. A
 * later release inside the bounds, while still pressed, plays a click again and fires the action.
 * draw paints the pressed state 3 pixels down and right, and paints nothing while the button is
 * disabled. The static helpers let other code paint the same look without an instance.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using java.util;
using java.io;
using shared.valderen.gui;
using shared.valderen.microedition.lcdui;

namespace pelvabex.gui
{
	public abstract class BlueButton : java.lang.ObjectJava, Component
	{
		public static Font FONT = GuiMaster.FONT_MEDIUM;
		public int mPosX;
		public int mPosY;
		public int mWidth;
		public int mHeight;
		public string mLabel;
		public bool mPressed;
		public bool mEnabled;
		
		public abstract void onButtonClicked();
		
		private void  initMembers()
		{
            mEnabled = true;
		}
		public BlueButton(string label, int x, int y, int width, int height)
		{
			initMembers();
			mPosX = x;
			mPosY = y;
			mWidth = width;
			mHeight = height;
			mLabel = label;
		}
		
		public virtual int getPosX()
		{
			return mPosX;
		}
		
		public virtual int getPosY()
		{
			return mPosY;
		}
		
		public virtual void  setPosX(int posX)
		{
			mPosX = posX;
		}
		
		public virtual void  setPosY(int posY)
		{
			mPosY = posY;
		}
		
		public virtual int getWidth()
		{
			return mWidth;
		}
		
		public virtual int getHeight()
		{
			return mHeight;
		}
		
		/// <summary>
		/// Both edges are inclusive, so the hit area is one pixel wider and taller than the size:
		/// with mPosX 10 and mWidth 20, any x from 10 to 30 counts.
		/// </summary>
		public virtual bool isWithinRect(int x, int y)
		{
			return (mPosX <= x && x <= mPosX + mWidth)
				&& (mPosY <= y && y <= mPosY + mHeight);
		}
		
		public static void  drawBlueButtonBackground(Graphics gr, int x, int y, int width, int height)
		{
			int buttonColor = 0x053868;
			// The shape is height/8 taller than requested and uses that same value as its corner
			// arc: height 40 gives a 45-pixel-tall shape with arcs of 5.
			int height2 = height / 8;
			
			gr.setColor(buttonColor);
			gr.fillRoundRect(x, y, width, height + height2, height2, height2);
		}
		
		public static void  drawBlueButton(Graphics g, int x, int y, int width, int height, System.String label)
		{
			drawBlueButtonBackground(g, x, y, width, height);
			
			g.setColor(0x00ffffff);
			g.setFont(FONT);
			
			// Centres the text vertically; horizontally the string is centred on the middle of the
			// button, because the anchor is HCENTER.
			int textRelativeY = (height - FONT.getHeight()) / 2;
			g.drawString(label, x + width / 2, y + textRelativeY, Graphics.TOP | Graphics.HCENTER);
		}
		
		/// <summary>
		/// Returns whether anything was painted, so callers can tell when a disabled button drew
		/// nothing.
		/// </summary>
		public virtual bool draw(Graphics g)
		{
			if (mEnabled)
			{
				if (mPressed)
				{
					drawBlueButton(g, mPosX + 3, mPosY + 3, mWidth, mHeight, mLabel);
				}
				else
				{
					drawBlueButton(g, mPosX, mPosY, mWidth, mHeight, mLabel);
				}
				
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public virtual void  initSize(int width, int height)
		{
			// handled in deriving classes
		}
		
		public virtual bool pointerPressed(int x, int y)
		{
			if (mEnabled && isWithinRect(x, y))
			{
				valderen.gui.GraphicsEx.click();
				mPressed = true;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public virtual bool pointerReleased(int x, int y)
		{
			bool taken = false;
			
			if (mEnabled)
			{
				if (isWithinRect(x, y) && mPressed)
				{
					valderen.gui.GraphicsEx.click();
					onButtonClicked();
					taken = true;
				}
				// Every release while enabled clears the press state, inside the bounds or not, so
				// dragging off before releasing gives no click; while disabled, mPressed is left
				// as it is.
				mPressed = false;
			}
			
			return taken;
		}
		
		public virtual void  setEnabled(bool en)
		{
			mEnabled = en;
		}
		
		public virtual bool isEnabled()
		{
			return mEnabled;
		}
		
		/// <summary>
		/// The base button returns -1 for any key and reacts only through the pointer methods.
		/// </summary>
		public virtual int keyAction(int key, int key_code)
		{
            return -1;
		}

		public virtual string getTxt()
		{
			return null;
		}
		
		public virtual void  setLabel(string label)
		{
			mLabel = label;
		}
		
		public virtual void  update()
		{
		}
		
		public virtual bool pointerDragged(int x, int y)
		{
			return false;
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
		
		public virtual void  sizeToFit(int width, int height, int offset)
		{
			// The offset is added to both sides: width 50, height 20 and offset 6 give 56 by 26.
			mWidth = width + offset;
			mHeight = height + offset;
		}
	}
}
