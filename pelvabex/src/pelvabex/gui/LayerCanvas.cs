/*
 * Hosts a z-ordered stack of canvas layers on one Canvas and routes paint, key, pointer and
 * command events to them, with an optional Animation that can take over rendering and input while
 * it runs. mLayers stays sorted by getLayerZPosition. Painting walks it bottom-up, while input
 * walks it top-down and stops at the first layer that reports the event as handled. A layer that
 * accepts a pointer press is kept in mCurPointerLayer, so the following drags, releases and clicks
 * go straight to it. setAnimation installs an animation, and paint renders it on each repaint
 * until it has no frame or is no longer alive, then clears the animation state.
 */
using System;

namespace pelvabex.gui
{
	public class LayerCanvas : javax.microedition.lcdui.Canvas , javax.microedition.lcdui.CommandListener , java.lang.Runnable , shared.valderen.microedition.lcdui.ILayerPos , shared.valderen.gui.Paintable
	{
		/// <summary>
		/// Key code sent to keyPressed when any command other than mBackCommand is chosen.
		/// </summary>
		public const int SOFT_OK = - 5;
		/// <summary>
		/// Marks "no recorded press location". It is also passed as the second point when a
		/// two-pointer release is forwarded from the single-pointer release.
		/// </summary>
		public const int NotSet = - 1;
		/// <summary>
		/// Movement allowed between press and release, in dp (converted with dpToPx), before the
		/// release no longer counts as a click.
		/// </summary>
		public const int NotClickThreshold = 10;
		public const int MaxClickDurationMs = 500;
		
		/// <summary>
		/// Kept sorted by ascending z position, so index 0 is painted first and the last element
		/// gets input first.
		/// </summary>
		public java.util.Vector<object> mLayers;
		/// <summary>
		/// Layer the animation is drawn over: paintBgLayers stops at it and paintFgLayers starts
		/// just above it.
		/// </summary>
		public pelvabex.gui.ICanvasLayer mCurLayer;
		/// <summary>
		/// Time of the last single-pointer press, used to ignore a press that follows the previous
		/// one within 250 ms.
		/// </summary>
		public long mLastTimeStamp;
		/// <summary>
		/// When set, the current tap's release and click are not delivered to layers; it is cleared
		/// at the end of each single-pointer release.
		/// </summary>
		public bool mIgnorePointer;
		/// <summary>
		/// Set by paint once the running animation has a frame. While set, most key and pointer
		/// input goes to the animation instead of the layers.
		/// </summary>
		public bool mHasAnimation;
		public bool mAnimationExclusive;
		public bool mNewScreenSize;
		/// <summary>
		/// Forces the first sizeChanged call to be applied even if the size matches the
		/// constructor's guess.
		/// </summary>
		public bool mInitScreenSize;
		/// <summary>
		/// Set by the two-pointer press and cleared on release; while set, single-pointer presses
		/// and gestures are ignored and single-pointer drags skip the layers.
		/// </summary>
		public bool mMultiPointer;
		public int mScreenWidth;
		public int mScreenHeight;
		/// <summary>
		/// Layer that accepted the current press; null means later pointer events search the stack
		/// again.
		/// </summary>
		public pelvabex.gui.ICanvasLayer mCurPointerLayer;
		public int mLastPointerPressedLocationX;
		public int mLastPointerPressedLocationY;
		public long mLastPointerPressedTimestamp;
		/// <summary>
		/// Latched by updateAndCheckIsNoValidPointerClicked and cleared only by the next press.
		/// </summary>
		public bool mIsNoValidPointerClickedAnymore;
		public TouchSpeedCalculator mTouchSpeedCalculator;
		/// <summary>
		/// Bounds of the middle third of the screen, used to classify taps into regions; with a
		/// 480-wide screen mXmin is 160 and mXmax 320.
		/// </summary>
		public int mXmin, mXmax, mYmin, mYmax;
		/// <summary>
		/// Animation currently being rendered by paint; null when none is running.
		/// </summary>
		public Animation mAnimationRunning;
		/// <summary>
		/// Last animation passed to setAnimation, kept even before it starts, and the target of key
		/// presses during animation.
		/// </summary>
		public Animation mAnimationCurrent;
		
		private void  initMembers()
		{
			mInitScreenSize = true;
			mLastPointerPressedLocationX = NotSet;
			mLastPointerPressedLocationY = NotSet;
			mLastPointerPressedTimestamp = - 1;
		}
		
		/// <summary>
		/// True only when the bottom layer has a native layer; an empty or null stack gives false.
		/// </summary>
		public virtual bool hasBg()
		{
			System.Object layer = this;
			
			if (mLayers != null && mLayers.size() > 0)
			{
				layer = mLayers.firstElement();
				if (layer is pelvabex.gui.ICanvasLayer)
					return ((pelvabex.gui.ICanvasLayer) layer).getNativeLayer() != null;
			}
			
			return false;
		}
		
		public virtual bool areEventsSuppressedByAnimation()
		{
			// Reads the running animation's flag only while mHasAnimation is set.
			return mHasAnimation && mAnimationRunning.mSuppressKeyAndMouseEventsWhenRunning;
		}
		
		public virtual void  setAnimation(System.Object a)
		{
			setAnimation((Animation) a, false);
		}
		
		/// <summary>
		/// Also records l as mCurLayer, so background and foreground painting split around it.
		/// </summary>
		public virtual void  setAnimation(System.Object a, pelvabex.gui.ICanvasLayer l)
		{
			mCurLayer = l;
			setAnimation((Animation) a, false);
		}
		
		public virtual bool isView()
		{
			return false;
		}
		
		public virtual bool isClosed()
		{
			return false;
		}
		
		public virtual void  setAnimation(Animation a, bool exclusive)
		{
			// Re-installing the animation that is already running does nothing.
			if ((System.Object) mAnimationRunning != (System.Object) a)
			{
				// While an animation is active, a new non-null animation is ignored; passing null
				// always clears the state.
				if (!(mHasAnimation) || a == null)
				{
					mHasAnimation = false;
					mAnimationRunning = null;
					mAnimationCurrent = a;
					mAnimationExclusive = exclusive;
					if (a != null)
					{
						// mAnimationRunning is null here, so it is set again only if
						// tryStartAnimation finds a frame.
						mAnimationCurrent.mStopRendering = false;
						tryStartAnimation(a);
					}
				}
			}
		}
		
		public virtual System.Object getCurrentAnimation()
		{
			return mAnimationCurrent;
		}
		
		public virtual bool isAnimationRunning()
		{
			return mAnimationRunning != null;
		}
		
		public virtual bool isAnimationExclusive()
		{
			return mAnimationExclusive;
		}
		
		/// <summary>
		/// Only asks the animations to stop rendering; paint clears mHasAnimation and
		/// mAnimationRunning once the running animation is no longer alive.
		/// </summary>
		public virtual void  stopAnimation()
		{
			mAnimationExclusive = false;
			if ((System.Object) mAnimationCurrent != null)
			{
				mAnimationCurrent.stopRendering();
			}
			if ((System.Object) mAnimationRunning != null)
			{
				mAnimationRunning.stopRendering();
			}
		}
		
		/// <summary>
		/// Paints CanvasLayers from the bottom up to, but not including, mCurLayer; if mCurLayer is
		/// not in the stack, every CanvasLayer is painted.
		/// </summary>
		public virtual void paintBgLayers(Animation a, javax.microedition.lcdui.Graphics g)
		{
			int count = mLayers.size();
			
			for (int k = 0; k < count; k++)
			{
				System.Object layer = mLayers.elementAt(k);
				
				if (layer is CanvasLayer)
				{
					CanvasLayer canvasLayer = (CanvasLayer) layer;

					if ((System.Object)canvasLayer == (System.Object)mCurLayer)
						break;

					canvasLayer.paint(g);
				}
			}
		}
		
		/// <summary>
		/// Layers above mCurLayer, not including it, are painted from the bottom up. This puts the
		/// layers above the animated one over the animation frame.
		/// </summary>
		public virtual void  paintFgLayers(Animation a, javax.microedition.lcdui.Graphics g)
		{
			// Walks down from the top to find mCurLayer. With layers [A, B, C] and mCurLayer B,
			// start ends at 2 and only C is painted; if mCurLayer is absent, start reaches 0 and
			// all are painted.
			int start = mLayers.size();
			while (start > 0)
			{
				System.Object below = mLayers.elementAt(start - 1);
				if (below is CanvasLayer && (System.Object) below == (System.Object) mCurLayer)
					break;
				start--;
			}
			for (int k = start; k < mLayers.size(); k++)
			{
				System.Object layer = mLayers.elementAt(k);
				
				if (layer is CanvasLayer)
				{
					CanvasLayer canvasLayer = (CanvasLayer) layer;
					canvasLayer.paint(g);
				}
			}
		}
		
		/// <summary>
		/// Does nothing for a null animation or one without a frame.
		/// </summary>
		public virtual void  tryStartAnimation(Animation a)
		{
			if (a != null && a.hasFrame())
			{
				a.setCanvas(this);
				// The canvas is painted into the animation's background Graphics first.
				// setAnimation has just cleared the animation state, so paint draws only the
				// layers, and the first frame goes on top.
				javax.microedition.lcdui.Graphics g = a.initBg();
				if (g != null)
				{
					paint(g);
					a.paint(g);
				}
				mAnimationRunning = a;
				mAnimationRunning.mRepaintCounter = 0;
				// Queues the animation itself as a Runnable on the GuiMaster serial queue.
				GuiMaster.callSerially(mAnimationRunning);
			}
		}

        /// <summary>The desktop canvas gets mouse presses, drags and key repeats.</summary>
        public virtual bool hasPointerEvents()
        {
            return true;
        }

        public virtual bool hasPointerMotionEvents()
        {
            return true;
        }

        public virtual bool hasRepeatEvents()
        {
            return true;
        }

        /// <summary>The key that gives a game action (the inverse of getGameAction), 0 for none.</summary>
        public virtual int getKeyCode(int gameAction)
        {
            // The codes are System.Windows.Forms.Keys values, so getKeyName turns them back into
            // names.
            switch (gameAction)
            {
                case FIRE: return (int)System.Windows.Forms.Keys.Enter;
                case UP: return (int)System.Windows.Forms.Keys.Up;
                case DOWN: return (int)System.Windows.Forms.Keys.Down;
                case LEFT: return (int)System.Windows.Forms.Keys.Left;
                case RIGHT: return (int)System.Windows.Forms.Keys.Right;
                default: return 0;
            }
        }

        public virtual string getKeyName(int keyCode)
        {
            // A code with no matching Keys member comes back as its decimal number.
            return ((System.Windows.Forms.Keys)keyCode).ToString();
        }

        public LayerCanvas(): base()
		{
			initMembers();

            System.Object obj = this;
            // Only a CanvasEx subclass is switched to frame layout.
            if (obj is shared.valderen.microedition.lcdui.CanvasEx)
            {
                ((shared.valderen.microedition.lcdui.CanvasEx)(obj)).setFrameLayout(true);
            }

			mLayers = new java.util.Vector<object>();
            // Before the canvas has a size, the display's best image size stands in; sizeChanged
            // replaces it later.
            mScreenWidth = (getWidth() > 0) ? getWidth() : GuiMaster.getDefaultDisplay().getDisplay().getBestImageWidth(0);
            mScreenHeight = (getHeight() > 0) ? getHeight() : GuiMaster.getDefaultDisplay().getDisplay().getBestImageHeight(0);
			mTouchSpeedCalculator = new TouchSpeedCalculator(this);
			// Same middle-third split as initSize; for a 480x600 screen this gives x 160..320 and
			// y 200..400.
			int w = mScreenWidth / 3, h = mScreenHeight / 3, w2 = w * 2, h2 = h * 2;
			mXmin = w;
			mXmax = w2;
			mYmin = h;
			mYmax = h2;
			setCommandListener(this);
			addCommand(mBackCommand);
			addCommand(mOkCommand);
		}
		
		public virtual void  commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
		{
			// The back command is mapped to the SOFT2 key, and every other command to SOFT_OK, so
			// layers handle commands through keyPressed.
			if (c == mBackCommand)
			{
				keyPressed(shared.valderen.gui.ICanvasLayerImpl.SOFT2);
			}
			else
				keyPressed(SOFT_OK);
		}
		
		public virtual int getScreenWidth()
		{
			return mScreenWidth;
		}
		
		public virtual int getScreenHeight()
		{
			return mScreenHeight;
		}
		/// <summary>
		/// Called from paint after a size change. It recomputes the tap regions and then lets every
		/// layer resize.
		/// </summary>
		public virtual void  initSize()
		{
			
			
			int w = mScreenWidth / 3, h = mScreenHeight / 3, w2 = w * 2, h2 = h * 2;
			mXmin = w;
			mXmax = w2;
			mYmin = h;
			mYmax = h2;
			
			
			try
			{
				for (int k = 0; k < mLayers.size(); k++)
					((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k)).initSize();
			}
			catch (java.lang.IllegalArgumentException e)
			{
				throw e;
			}
			finally
			{
				// Cleared even if a layer throws, so paint does not retry initSize on the next
				// repaint.
				mNewScreenSize = false;
			}
		}
		
		/// <summary>
		/// Runs when repaintSerially's queued call is executed by GuiMaster.callSerially.
		/// </summary>
		public virtual void  run()
		{
			repaint();
		}
		
		public virtual void  repaintSerially()
		{
			GuiMaster.callSerially(this);
		}
		
		public override void  keyPressed(int k)
		{
			try
			{
                // Layers are tried top-down until one reports the key as handled.
                if (!mHasAnimation && mLayers != null )
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						pelvabex.gui.ICanvasLayer layer = (pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1);
						if (layer != null && layer.keyPressed(k))
						{
							break;
						}
					}
				}
				else
				{
					if ((System.Object) mAnimationCurrent != null)
					{
						// During animation the key is translated to a game action and offered only
						// to mAnimationCurrent.
						mAnimationCurrent.keyCodePressed(getGameAction(k));
					}
				}
                // Any key press restores full backlight unless the backlight level is -1.
                if (GuiMaster.This != null)
                    if (GuiMaster.This != null && GuiMaster.This.mBackLight != null && GuiMaster.This.mBackLight.getLevel() != - 1)
                    {
                        GuiMaster.This.mBackLight.setFullLevelTime(2);
                    }
			}
			catch (System.Exception e)
			{
				// Errors are logged and swallowed, so one failing layer does not break key
				// handling.
				shared.valderen.util.Log.logErrorNoUi("key err", e);
			}
		}
		
		public override void  keyRepeated(int k)
		{
			// Repeats and releases are dropped entirely while an animation is active.
			if (!mHasAnimation && mLayers != null)
			{
				for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
				{
					if (((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).keyRepeated(k))
						break;
				}
			}
		}
		
		public override void  keyReleased(int k)
		{
			if (!mHasAnimation && mLayers != null)
			{
				for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
				{
					if (((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).keyReleased(k))
					{
						break;
					}
				}
			}
		}
		
		/// <summary>
		/// Receives a tap-region code from pointerPressedCheck, or any other gesture code.
		/// </summary>
		public virtual void pointerGesture(int gesture)
		{
			if (mMultiPointer)
				return;
			if (!mHasAnimation && mLayers != null)
			{
				// A layer that took the press gets the gesture directly; otherwise layers are
				// tried top-down.
				if ((System.Object) mCurPointerLayer != null)
				{
					mCurPointerLayer.pointerGesture(gesture);
				}
				else
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						if (((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerGesture(gesture))
						{
							break;
						}
					}
				}
			}
			else
			{
				// During animation the gesture code is offered to the animation as a key. If the
				// animation uses it, the release of this tap is kept from the layers.
				if (mAnimationCurrent != null && mAnimationCurrent.keyCodePressed(gesture))
				{
					mIgnorePointer = true;
				}
			}
		}

		/// <summary>
		/// Two-pointer press: it enters multi-pointer mode and captures the first layer, top-down,
		/// that accepts it. A running animation takes the press instead and nothing is captured.
		/// </summary>
		public override void pointerPressed(int x1, int y1, int x2, int y2)
		{
			mMultiPointer = true;
			mCurPointerLayer = null;
			if (mLayers != null)
			{
				if (!mHasAnimation)
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						pelvabex.gui.ICanvasLayer layer = (pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1);
						
						if (layer.pointerPressed(x1, y1, x2, y2))
						{
							mCurPointerLayer = layer;
							return ;
						}
					}
				}
				else
				{
					if (mAnimationRunning != null)
					{
						mAnimationRunning.pointerPressed(x1, y1, x2, y2);
					}
					else
					{
						for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
						{
							pelvabex.gui.ICanvasLayer layer = (pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1);
							
							if (layer.pointerPressed(x1, y1, x2, y2))
							{
								mCurPointerLayer = layer;
								return ;
							}
						}
					}
				}
			}
		}
		
		public virtual bool contains(int x, int y)
		{
			// True if any layer covers the point.
			for (int k = mLayers.size() - 1; k >= 0; k--)
			{
				if (((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k)).contains(x, y))
				{
					return true;
				}
			}
			return false;
		}
		
		public override void  pointerPressed(int x, int y)
		{
			try
			{
				pointerPressedCheck(x, y);
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerPressed1", e);
			}
		}
		
		/// <summary>
		/// Single-pointer press. It returns true only when a layer accepted it. It also feeds the
		/// touch speed calculator and records the press location for click detection.
		/// </summary>
		public virtual bool pointerPressedCheck(int x, int y)
		{
			bool eventUsed = false;
			mIsNoValidPointerClickedAnymore = false;
			mTouchSpeedCalculator.pointerPressed(x, y);
			
			if (mMultiPointer)
			{
				return false;
			}
			
			long now = System.SystemJava.currentTimeMillis();
			// Presses closer than 250 ms apart are ignored, e.g. presses at 1000 and 1200 ms. The
			// timestamp is updated even for ignored presses, so a rapid stream keeps being
			// ignored.
			mIgnorePointer = (now - mLastTimeStamp) < 250;
			mLastTimeStamp = now;
			mCurPointerLayer = null;
			if (mLayers != null)
			{
				
				// The location and time are recorded even for an ignored press.
				mLastPointerPressedLocationX = x;
				mLastPointerPressedLocationY = y;
				mLastPointerPressedTimestamp = System.SystemJava.currentTimeMillis();
				
				if (!mIgnorePointer)
				{
					int e = 0;
					if (!mHasAnimation)
					{
						
						for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
						{
							pelvabex.gui.ICanvasLayer layer = (pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1);
							
							if (layer.pointerPressed(x, y))
							{
								mCurPointerLayer = layer;
								eventUsed = true;
								break;
							}
						}
					}
					else
					{
						if (mAnimationRunning != null)
						{
							mAnimationRunning.pointerPressed(x, y);
						}
					}

                    // Full backlight is restored unless the backlight level is -1.
                    if (GuiMaster.This != null)
                        if (GuiMaster.This.mBackLight.getLevel() != - 1)
                    {
                        GuiMaster.This.mBackLight.setFullLevelTime(2);
                    }

                    // Classifies the tap by region; with bounds x 160..320 and y 200..400,
                    // (100,300) gives 4, (400,300) 8, (250,100) 2, (250,500) 3, and (250,300)
                    // falls through to 1.
                    if (x < mXmin)
                    {
                        e = 4;
                    }
                    else if (x > mXmax)
                    {
                        e = 8;
                    }
					if (e == 0)
					{
						if (y < mYmin)
						{
							e = 2;
						}
						else if (y > mYmax)
						{
							e = 3;
						}
					}
					else if (y < mYmin || y > mYmax)
					{
						return false;
					}
                    if (e != 0) {
                        pointerGesture(e);
                    }
                    else {
                        pointerGesture(1);
                    }
				}
			}
			return eventUsed;
		}
		
		/// <summary>
		/// Two-pointer release: it goes to the captured layer or the first layer that accepts it,
		/// and also to a running animation. It then leaves multi-pointer mode.
		/// </summary>
		public override void  pointerReleased(int x1, int y1, int x2, int y2)
		{
            try
			{
				
				if (mCurPointerLayer != null)
				{
					mCurPointerLayer.pointerReleased(x1, y1, x2, y2);
				}
				else
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						bool check = ((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerReleased(x1, y1, x2, y2);
						
						if (check)
						{
							break;
						}
					}
				}
				
				if (mHasAnimation)
				{
					if (mAnimationRunning != null)
					{
						mAnimationRunning.pointerReleased(x1, y1, x2, y2);
					}
				}
				if (mMultiPointer)
				{
					mMultiPointer = false;
				}
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerReleased2", e);
			}
		}
		
		public override void  pointerReleased(int x, int y)
		{
            try
			{
				mTouchSpeedCalculator.pointerReleased(x, y);
				// While in multi-pointer mode, the release goes to the two-pointer handler with
				// NotSet as the second point.
				if (mMultiPointer)
				{
					pointerReleased(x, y, NotSet, NotSet);
					mMultiPointer = false;
					return ;
				}
				if (!mIgnorePointer)
				{
					if (mCurPointerLayer != null)
					{
						mCurPointerLayer.pointerReleased(x, y);
					}
					else
					{
						for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
						{
							bool check = ((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerReleased(x, y);
							
							if (check)
							{
								break;
							}
						}
					}
					
					if (mHasAnimation)
					{
						if (mAnimationRunning != null)
						{
							mAnimationRunning.pointerReleased(x, y);
						}
					}

					// A click follows only when the pointer stayed within the threshold and was
					// released within MaxClickDurationMs.
					if (!(updateAndCheckIsNoValidPointerClicked(x, y)))
					{
						pointerClicked(x, y);
					}
				}
				mIgnorePointer = false;
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerReleased1", e);
			}
			finally
			{
				// Cleared in finally so the next press starts from NotSet whatever happened here.
				mLastPointerPressedLocationX = NotSet;
				mLastPointerPressedLocationY = NotSet;
			}
		}
		
		/// <summary>
		/// Called from the single-pointer release; goes to the captured layer or the first layer,
		/// top-down, that accepts it.
		/// </summary>
		public virtual void  pointerClicked(int x, int y)
		{
			try
			{
				
				if (mCurPointerLayer != null)
				{
					mCurPointerLayer.pointerClicked(x, y);
				}
				else
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						bool check = ((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerClicked(x, y);
						
						if (check)
						{
							break;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerClicked1", e);
			}
		}

		/// <summary>
		/// Two-pointer drag, with the same capture rule as the release; animations do not receive
		/// it.
		/// </summary>
		public override void  pointerDragged(int x1, int y1, int x2, int y2)
		{
            try
			{
				if (mCurPointerLayer != null)
				{
					mCurPointerLayer.pointerDragged(x1, y1, x2, y2);
				}
				else
				{
					for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
					{
						bool check = ((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerDragged(x1, y1, x2, y2);
						
						if (check)
						{
							break;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerDragged2", e);
			}
		}

		/// <summary>
		/// Returns true once the gesture can no longer be a click. The result latches, so later
		/// calls return true until the next press. If dpToPx(10) gives 20, a press at (100,100)
		/// dragged to (125,100) latches, and so does a release 600 ms after the press.
		/// </summary>
		public virtual bool updateAndCheckIsNoValidPointerClicked(int x, int y)
		{
			if (mIsNoValidPointerClickedAnymore)
			{
				return true;
			}

			int offsetX = mLastPointerPressedLocationX - x;
			int offsetY = mLastPointerPressedLocationY - y;
			if (offsetX < 0)
			{
				offsetX = -1 * offsetX;
			}
			if (offsetY < 0)
			{
				offsetY = -1 * offsetY;
			}

			int minimumPointerClickThreshold = javax.microedition.midlet.MIDlet.dpToPx(NotClickThreshold);
			if ((offsetX > minimumPointerClickThreshold) || (offsetY > minimumPointerClickThreshold))
			{
				mIsNoValidPointerClickedAnymore = true;
			}
			else if ((System.SystemJava.currentTimeMillis() - mLastPointerPressedTimestamp > MaxClickDurationMs))
			{
				mIsNoValidPointerClickedAnymore = true;
			}
			return mIsNoValidPointerClickedAnymore;
		}

		public override void  pointerDragged(int x, int y)
		{
			try
			{
				// Runs before the multi-pointer check, so a two-pointer gesture also stops
				// counting as a click.
				updateAndCheckIsNoValidPointerClicked(x, y);
				
				mTouchSpeedCalculator.pointerDragged(x, y);
				if (mMultiPointer)
					return ;
				// The animation gets the drag only while it is alive and asks for drags. Otherwise
				// the layers get it, even during an animation.
				if (mHasAnimation && mAnimationRunning != null && mAnimationRunning.isAlive() &&
				    mAnimationRunning.needDragged())
				{
					mAnimationRunning.pointerDragged(x, y);
				}
				else
				{
					if (mCurPointerLayer != null)
					{
						mCurPointerLayer.pointerDragged(x, y);
					}
					else
					{
						for (int k1 = mLayers.size() - 1; k1 >= 0; k1--)
						{
							bool check = ((pelvabex.gui.ICanvasLayer) mLayers.elementAt(k1)).pointerDragged(x, y);
							
							if (check)
							{
								break;
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				shared.valderen.util.Log.logErrorNoUi("#pointerDragged1", e);
			}
		}
		
		public override void  sizeChanged(int w, int h)
		{
			bool b = true;
            // On iPhone every call is treated as a change; elsewhere only a real size difference
            // counts, except for the first call.
            if (valderen.platform.Platform.Instance.isIphone())
				b = true;
			else
				b = (mScreenWidth != w || mScreenHeight != h);
			
			if (mInitScreenSize | b)
			{
				mInitScreenSize = false;
				// The resize itself is deferred: the next paint calls initSize.
				mNewScreenSize = true;
				mScreenWidth = w;
				mScreenHeight = h;
				repaint();
			}
		}
		
		public override void  repaint()
		{
          // On Android a normal repaint is skipped while an animation is active; repaintAnim
          // bypasses this.
          if (valderen.platform.Platform.Instance.isAndroid())
			{
				if (!mHasAnimation)
				{
					base.repaint();
				}
			}
			else
				base.repaint();
		}
		
		public virtual void  repaintAnim()
		{
			base.repaint();
		}
		
		public virtual void  onPaint(javax.microedition.lcdui.Graphics g)
		{
			paint(g);
		}
		
		public override void  paint(javax.microedition.lcdui.Graphics g)
		{
            // An IllegalArgumentException from a layer's initSize skips this whole paint.
            if (mNewScreenSize)
			{
				try
				{
					initSize();
				}
				catch (java.lang.IllegalArgumentException)
				{
					return ;
				}
			}
			
			
			
			// Without an animation, only CanvasLayers without a native layer are drawn here;
			// native layers are added to CanvasEx by addLayer.
			if (!mHasAnimation)
			{
				int count = mLayers.size();
				for (int k = 0; k < count; k++)
				{
					System.Object layer = mLayers.elementAt(k);
					
					if (layer is CanvasLayer)
					{
						CanvasLayer canvasLayer = (CanvasLayer) layer;

                        if (((CanvasLayer)layer).getNativeLayer() == null)
                        {
                            canvasLayer.paint(g);
                        }
					}
				}
			}
			
			// Copied to a local because the branches below may clear mAnimationRunning.
			Animation status = mAnimationRunning;
			if (status != null)
			{
				int clipH = status.getClipH();
				int clipW = status.getClipW();
				int clipY = status.getClipY();
				
				int clipGH = g.getClipHeight();
				int clipGW = g.getClipWidth();
				int clipGY = g.getClipY();
				
				bool sendAnimationH = false;
				if (!status.mForceFullRepaint && clipH > 0 && clipW > 0)
				{
					bool firstcond = (clipY != clipGY);
					bool secondcond = (clipH != clipGH);
					if (!firstcond && !secondcond)
                        sendAnimationH = !(clipW == clipGW);
                    else {
                        sendAnimationH = true;
                    }
				}
				else
					sendAnimationH = false;
				
				if (status.isAlive())
				{
					java.lang.Runnable rF;
					// While it has a frame, the animation renders and the foreground layers are
					// painted over it. The Runnable it returns is queued to schedule the next
					// step.
					if (status.hasFrame())
					{
						mHasAnimation = true;
						rF = status.render(g);
						if (status.mHasFg)
						{
							paintFgLayers(status, g);
						}
					}
					else
					{
						// With no frame left, the animation is released and forgotten, which
						// re-enables layer input.
						mHasAnimation = false;
						rF = status.release(g);
						if (status.mHasFg)
						{
							paintFgLayers(status, g);
						}
						mAnimationRunning = null;
					}
					if (rF != null)
						GuiMaster.callSerially(rF);
				}
				else
				{
					// A dead animation that was active is covered by repainting every CanvasLayer,
					// native ones included, before the state is reset.
					if (mHasAnimation)
					{
						for (int k = 0; k < mLayers.size(); k++)
						{
							
							System.Object layer = mLayers.elementAt(k);
							
							if (layer is CanvasLayer)
							{
								((CanvasLayer) layer).paint(g);
							}
						}
					}
					mHasAnimation = false;
					mAnimationExclusive = false;
					mAnimationRunning = null;
				}
			}
		}
		
		public virtual bool contains(pelvabex.gui.ICanvasLayer layer)
		{
			if (mLayers == null)
			{
				return false;
			}
			return mLayers.contains(layer);
		}
		
		/// <summary>
		/// Inserts the layer before the first one with a greater z, so layers with equal z keep
		/// their insertion order. With z values [1, 2, 2, 5], a new z-2 layer goes to index 3.
		/// inserted stays true while no slot has been found.
		/// </summary>
		public virtual void  addLayer(pelvabex.gui.ICanvasLayer layer)
		{
			if (!(mLayers.contains(layer)))
			{
				bool inserted = true;
				int z = layer.getLayerZPosition();
				int sz = mLayers.size();
				for (int i = 0; inserted && i < sz; i++)
				{
					if (((pelvabex.gui.ICanvasLayer) mLayers.elementAt(i)).getLayerZPosition() > z)
					{
                        mLayers.insertElementAt(layer, i);
						inserted = false;
					}
				}
				
				if (inserted)
				{
					mLayers.addElement(layer);
				}
				
				if (layer is CanvasLayer)
				{
					((CanvasLayer) layer).setDisplayable(this);
				}
				inserted = true;
			}
			
			// The native layer is passed to CanvasEx on every call, even when the layer was
			// already in the stack.
			System.Object nativeLayer = layer.getNativeLayer();
			
			if (nativeLayer != null)
			{
                System.Object obj = this;
                if (obj is shared.valderen.microedition.lcdui.CanvasEx)
                {
                    ((shared.valderen.microedition.lcdui.CanvasEx)(obj)).addLayer(nativeLayer);
                }
			}
		}
		
		/// <summary>
		/// Removes the layer from the stack and, on a CanvasEx, its native layer too.
		/// </summary>
		public virtual void  removeLayer(pelvabex.gui.ICanvasLayer layer)
		{
			mLayers.removeElement(layer);
			
			System.Object nativeLayer = layer.getNativeLayer();
			if (nativeLayer != null)
			{
                System.Object obj = this;
                if (obj is shared.valderen.microedition.lcdui.CanvasEx)
                {
                    ((shared.valderen.microedition.lcdui.CanvasEx)(obj)).removeLayer(nativeLayer);
                }
			}
		}
		
		/// <summary>
		/// Returns the layer with the highest z, which gets input first.
		/// </summary>
		public virtual pelvabex.gui.ICanvasLayer getTopLayer()
		{
			if (mLayers == null)
			{
				return null;
			}
			return (pelvabex.gui.ICanvasLayer) mLayers.lastElement();
		}
		
		public virtual void  finalizes()
		{
			if (mLayers != null)
			{
				mLayers.removeAllElements();
			}
		}
		
		public virtual bool isVisible()
		{
			// True only while this canvas is the current displayable of the default display.
			return (System.Object) GuiMaster.getDefaultDisplay().getCurrent() == (System.Object) this;
		}
		
		public override void  finalize()
		{
			base.finalize();
			finalizes();
		}
	
		/// <summary>
		/// Shared by every instance; the constructor adds both commands.
		/// </summary>
		public static javax.microedition.lcdui.Command mBackCommand = GuiMaster.BACK_CMD;
        
        public static javax.microedition.lcdui.Command mOkCommand = new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mOk, javax.microedition.lcdui.Command.OK, 2);
		
		
		/// <summary>
		/// Z position used when this canvas is itself stacked as a layer.
		/// </summary>
		public virtual int getLayerZPosition()
		{
			return 2;
		}
	}
}
