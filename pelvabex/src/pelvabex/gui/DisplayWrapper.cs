/*
 * Wraps a Display, remembers the last displayable it was asked to show, and chooses how to show
 * plain displayables, canvas layers and anything else. Widget calls reach only displays that
 * implement IDisplayEx; on others they are dropped.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.gui;

namespace pelvabex.gui
{
	public class DisplayWrapper: java.lang.ObjectJava
	{
		public DisplayWrapper(Display display)
		{
			mDisplay = display;
			mCurrentDisplayable = mDisplay.getCurrent();
			
			if (mDisplay is IDisplayEx)
				mDisplayEx = (IDisplayEx) mDisplay;
		}

		public Display mDisplay;
		public Displayable mCurrentDisplayable;
		
		public virtual void showWidgets(int show)
		{
			if (mDisplayEx != null)
				mDisplayEx.showWidgets(show);
		}

		public virtual void showWidgetButtons(bool f)
		{
			if (mDisplayEx != null)
				mDisplayEx.showWidgetButtons(f);
		}
		
		public virtual void  setCurrent(object view)
		{
			if (view is Displayable)
			{
				Displayable view2 = (Displayable) view;
				mDisplay.setCurrent(view2);
				mCurrentDisplayable = view2;
			}
			else if (view is CanvasLayer &&
				GuiMaster.mAnimRefCount <= 0)
			{
				// A CanvasLayer is shown only while GuiMaster.mAnimRefCount is zero or less.
				// Otherwise it falls to the last branch, which shows GuiMaster's layer canvas
				// without adding the layer.
				CanvasLayer layer = (CanvasLayer) view;

                // Stop running animations
                GuiMaster.This.mLayerCanvas.stopAnimation();

				// show canvas layer
				layer.showDisplayable();
				
				mDisplay.setCurrent(layer.getDisplayable());
				mCurrentDisplayable = layer.getDisplayable();
			}
			else
			{
				// Any other view, including null, clears the ticker on the previous displayable
				// and switches to GuiMaster's layer canvas.
				if (mCurrentDisplayable != null)
				{
					mCurrentDisplayable.setTicker(null);
				}
				mDisplay.setCurrent(GuiMaster.This.mLayerCanvas);
				mCurrentDisplayable = GuiMaster.This.mLayerCanvas;
			}
		}

        public virtual void setCurrent(Alert alert, CanvasLayer canvas)
		{
            // Stop running animations
            GuiMaster.This.mLayerCanvas.stopAnimation();

			// show canvas layer
			canvas.showDisplayable();
						
			mDisplay.setCurrent(alert, canvas.getDisplayable());
			mCurrentDisplayable = canvas.getDisplayable();
		}

		public virtual void setCurrent(Alert alert, Displayable nextDisplayable)
		{
			mDisplay.setCurrent(alert, nextDisplayable);
			mCurrentDisplayable = nextDisplayable;
		}

		public virtual ICanvasLayer getCurrentLayer()
		{
			return GuiMaster.This.mLayerCanvas.getTopLayer();
		}
		
		public virtual Displayable getCurrent()
		{
			// Asks the display itself, so the result can differ from mCurrentDisplayable if the
			// display was changed elsewhere.
			return mDisplay.getCurrent();
		}
		
		public virtual Display getDisplay()
		{
			return mDisplay;
		}
		
		public virtual void  setTicker(string txt)
		{
			// Tickers are set only on non-Canvas displayables; for a canvas the call does nothing.
			if (mCurrentDisplayable != null
				&& !(mCurrentDisplayable is javax.microedition.lcdui.Canvas))
			{
				if (txt != null)
					mCurrentDisplayable.setTicker(new Ticker(txt));
				else
					mCurrentDisplayable.setTicker(null);
			}
		}
		
		public IDisplayEx mDisplayEx;
	}
}
