/*
 * Forms one layer on a shared LayerCanvas, which it keeps in mCanvas and uses for size,
 * key-mapping and pointer-capability queries. Repaints go through mPainter, which starts as the
 * canvas. requestAttachNativePainter swaps in a native Painter when that painter reports a view.
 * Repaint requests are skipped while the painter runs an animation. Input methods are defaults for
 * subclasses to override. showDisplayable and hideDisplayable add the layer to the canvas or
 * remove it, then repaint.
 */
using java.lang;
using java.util;
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.microedition.lcdui;

namespace pelvabex.gui{
 	public abstract class CanvasLayer : java.lang.ObjectJava, pelvabex.gui.ICanvasLayer, shared.valderen.microedition.lcdui.ILayerPos
	{
		public LayerCanvas mCanvas;
		private void  initMembers()
		{
			mBackGroundColor = 0xffffff;
		}
		
		public Paintable mPainter;
        public Paintable mNativePainter;
		public bool mClearBackground;
		public int mBackGroundColor;
		public int mOffset;
		
		/// <summary>
		/// Takes the canvas from GuiMaster without joining it; the layer is added only when
		/// showDisplayable or addThisLayer is called.
		/// </summary>
		protected  CanvasLayer()
		{
			initMembers();
			mCanvas = GuiMaster.getInstance().mLayerCanvas;
			mPainter = mCanvas;
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one adds the layer to the given canvas at
		/// once, checking contains first so it is not added twice.
		/// </summary>
		protected  CanvasLayer(LayerCanvas canvas)
		{
			initMembers();
			mCanvas = canvas;
			if (!mCanvas.contains(this))
			{
				mCanvas.addLayer(this);
			}
			mPainter = mCanvas;
		}

		public virtual void setPainter(Paintable p)
		{
			mPainter = p;
		}

		public virtual bool isClosed()
		{
			return false;
		}

		/// <summary>
		/// The desktop's layer canvas always fills its window, so there is no other mode to
		/// switch to.
		/// </summary>
		public virtual void setFullScreenMode(bool mode)
		{
		}

		public virtual void onPaint(Graphics g)
		{
			// Paints only after a native painter has been attached; before that, getNativeLayer
			// returns null and nothing is drawn here.
			if (getNativeLayer() != null)
				this.paint(g);
		}

		public virtual void requestAttachNativePainter()
		{
			Painter p = new Painter(this);
			// The new painter is kept only if isView is true; otherwise mPainter stays as it was.
			if (p.isView())
			{
				mNativePainter = p;
				setPainter(p);
			}
		}

		public virtual bool isVisible()
		{
			// A layer counts as visible only while its canvas is visible and the layer is on it.
			return mCanvas.isVisible() && mCanvas.contains(this);
		}

		public virtual void  showDisplayable()
		{
		    addThisLayer();
			// The display switches to GuiMaster's canvas, not to mCanvas, so a layer built on
			// another canvas is added there but that canvas is not made current here.
			GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
			repaint();
		}
		
		public virtual void  hideDisplayable()
		{
			if (mCanvas.contains(this))
			{
				mCanvas.removeLayer(this);
				repaint();
			}
		}

		public virtual bool hasBg()
		{
			return mCanvas.hasBg();
		}

		public virtual bool  isTop()
		{
			return (mCanvas.getTopLayer() == this);
		}
		
		public virtual void  remove()
		{
			// Removes from GuiMaster's canvas, which can differ from mCanvas when the second
			// constructor or setDisplayable was used.
			GuiMaster.getInstance().mLayerCanvas.removeLayer(this);
		}

        public virtual bool keyPressed(int k)
        {
            return false;
        }

        public virtual bool keyRepeated(int k)
        {
            // Unlike keyPressed, key repeats and releases return true by default.
            return true;
        }

        public virtual bool keyReleased(int k)
        {
            return true;
        }

        public virtual bool pointerGesture(int gesture)
        {
            return false;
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
            return false;
        }
		
		public virtual bool pointerPressed(int x1, int y1, int x2, int y2)
		{
			return false;
		}
		
		public virtual bool pointerReleased(int x1, int y1, int x2, int y2)
		{
			return false;
		}
		
		public virtual bool pointerDragged(int x1, int y1, int x2, int y2)
		{
			return false;
		}

        public virtual bool pointerClicked(int x, int y)
        {
            return false;
        }

        public virtual float pointerXSpeed()
        {
            return mCanvas.mTouchSpeedCalculator.pointerXSpeed();
        }

        public virtual float pointerYSpeed()
        {
            return mCanvas.mTouchSpeedCalculator.pointerYSpeed();
        }

        public virtual void paint(Graphics g)
		{
			// Fills the whole canvas screen area, sized by getWidth and getHeight, before
			// subclasses draw over it.
			if (mClearBackground)
			{
				g.setColor(mBackGroundColor);
				g.fillRect(0, 0, getWidth(), getHeight());
			}
		}
		public virtual bool contains(CanvasLayer layer)
		{
			return mCanvas.contains(layer);
		}

		public virtual bool contains(int x, int y)
		{
			return false;
		}

		public virtual bool  hasPointerEvents()
		{
			return mCanvas.hasPointerEvents();
		}
		
		public virtual bool  hasPointerMotionEvents()
		{
			return mCanvas.hasPointerMotionEvents();
		}
		
		public virtual bool  hasRepeatEvents()
		{
			return mCanvas.hasRepeatEvents();
		}

		public virtual int getKeyCode(int gameAction)
		{
			return mCanvas.getKeyCode(gameAction);
		}

		public virtual string getKeyName(int keyCode)
		{
			return mCanvas.getKeyName(keyCode);
		}
		public virtual int getGameAction(int keyCode)
		{
			return mCanvas.getGameAction(keyCode);
		}

		public virtual void initSize()
		{
		}
		
		public virtual bool  isNewScreenSize()
		{
			return mCanvas.mNewScreenSize;
		}

		public virtual int getHeight()
		{
			return mCanvas.mScreenHeight;
		}

		public virtual int getWidth()
		{
			return mCanvas.mScreenWidth;
		}

		public virtual void  repaint(int x, int y, int width, int height)
		{
			// Repaint requests made during an animation are skipped here.
			if (!mPainter.isAnimationRunning())
				mPainter.repaint(x, y, width, height);
		}

		public virtual void  repaint()
		{
			if (!mPainter.isAnimationRunning())
				mPainter.repaint();
		}

		public virtual void repaintSerially()
		{
			if (!mPainter.isAnimationRunning())
				mPainter.repaintSerially();
		}

		public virtual void serviceRepaints()
		{
			if (!mPainter.isAnimationRunning())
				mPainter.serviceRepaints();
		}

		public virtual bool  isShown()
		{
			return mPainter.isShown();
		}

		public virtual void setDisplayable(LayerCanvas c)
		{
			mCanvas = c;
		}

		public virtual LayerCanvas getDisplayable()
		{
			return mCanvas;
		}
		public virtual bool  isAnimationRunning()
		{
			return mPainter.isAnimationRunning();
		}
		
		public virtual void  setAnimation(object a)
		{
			// The animation methods return early when no painter is set.
			if (mPainter == null)
				return;
			mPainter.setAnimation(a, this);
		}

		public virtual object getAnimation()
		{
			if (mPainter == null)
				return null;
			return mPainter.getCurrentAnimation();
		}

		public virtual void  stopAnimation()
		{
			if (mPainter == null)
				return;
			mPainter.stopAnimation();
		}
		
		public virtual void  startAnimation()
		{
		}

        public virtual object getNativeLayer()
        {
            return mNativePainter;
        }
		
		public virtual int getOffset()
		{
			return mOffset;
		}
		
		public virtual void setOffset(int offset)
		{
			mOffset = offset;
		}
		
		public virtual int getLayerZPosition()
		{
			// Every layer reports z position 2 unless a subclass overrides this.
			return 2;
		}
		
		public virtual void addThisLayer()
		{
			mCanvas.addLayer(this);
		}
		
		public virtual void removeThisLayer()
		{
			mCanvas.removeLayer(this);
		}
		
		public override string ToString()
		{
			return "CanvasLayer";
		}
	}
}
