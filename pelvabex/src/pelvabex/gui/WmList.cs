/*
 * Implements a pop-up menu layer: a WmMenuList of items drawn above a bottom bar whose two
 * soft-key labels come from the registered commands. Command 0 goes on the left soft key. When
 * there are more commands than the right key can hold, a second WmMenuList of the extra commands
 * opens from a "more" label. Key and pointer input goes to whichever list mCommandListActive
 * selects, and executed items or commands reach the CommandListener through onItemSelected.
 * Showing slides the menu up from the screen bottom by animating mOffsetY, either natively or
 * through the nested SlideAnimation.
 */
using System;
using System.Collections.Generic;

using javax.microedition.lcdui;

using pelvabex.util;
using pelvabex.lang;
using pelvabex.gui;
using pelvabex.apps.common;

using java.util;
using java.lang;
using pelvabex.mainmenu;
using shared.valderen.gui;
using shared.valderen.util;
using valderen.gui;
using shared.valderen.lang;

namespace pelvabex.gui
{	
	public class WmList : pelvabex.gui.CanvasLayer, pelvabex.gui.IWmItemSelectListener, pelvabex.gui.Style
	{
        // Basic List properties
        public WmMenuList mMenuList;
        /// <summary>
        /// Created by addCommand once the overflow threshold is reached and null until then;
        /// keyPressed tests it to decide what SOFT2 does.
        /// </summary>
        public WmMenuList mCommandList;
        /// <summary>
        /// True while the command list is open; painting, keys and pointer events then go to
        /// mCommandList instead of mMenuList.
        /// </summary>
        public bool mCommandListActive;
        public bool mAutoUpateState;
        public CommandListener mCommandListener;
        public Command mSelectCommand;
        public Vector<object> mCommands;
        public Font mFont;
        public Region mBottomBarLeftRegion;
        public Region mBottomBarRightRegion;
        // Animates the list. Only in paint mode available
        public int mOffsetY;
		/// <summary>
		/// Set on the first overflow of the available height and never cleared here, so the width
		/// recalculation in updateMenuInternals runs at most once.
		/// </summary>
		public bool mScrollBarsRequired;
        /// <summary>
        ///  if true uses animation to show the menu
        /// </summary>        
        public bool mUseAnimation;        
        public bool mShowTextInInfopane;
        /// <summary>
        /// Single-command mode: with two or more commands, every command including command 0 goes
        /// into the command list, and the bottom bar shows only the "more" label.
        /// </summary>
        public bool mSingleCmdList;
        /// <summary>
        /// Caps how many rows are shown before scrolling; 0 or less means no cap, because
        /// doItemAutoSize only applies it when positive.
        /// </summary>
        public int mMaxVisibleItemCount;
        private void initMembers()
        {
            mMenuList = new WmMenuList();
            mCommandListActive = false;
            mAutoUpateState = true;
            mCommands = new Vector<object>();
            mFont = GuiMaster.FONT_LARGE;
            mBottomBarLeftRegion = new Region();
            mBottomBarRightRegion = new Region();
            mOffsetY = -50;
            mUseAnimation = true;
            mMaxVisibleItemCount = 0;
        }
        public virtual void setShowTextInInfopane(bool f)
        {
            mShowTextInInfopane = f;
            mMenuList.mSelectItemMode = f;
        }
        public override void showDisplayable()
        {
            // Visibility is read before showing, so the slide-in runs only on a change from hidden
            // to visible.
            bool oldState = isVisible();
            bool aniAvailable = false;
            if (mUseAnimation && getNativeLayer() is Painter)
            {
                // A Painter layer may animate natively; if it reports success, the manual slide
                // below is skipped.
                aniAvailable = ((Painter)getNativeLayer()).enableNativeMoveInOutAnimation(getPaintedHeight());
            }

            base.showDisplayable();

            // Rests the list at its final position; showHideAnimate(true), when it runs, sets the
            // offset back to the painted height to start the slide.
            mOffsetY = 0;
            if (!oldState && mUseAnimation && !aniAvailable)
            {
                showHideAnimate(true);
            }
        }
		public virtual void setFont(Font f)
		{
			mFont = f;
		}

		public virtual Font getFont()
		{
			return mFont;
		}
		public virtual void hide()
		{
			mMenuList.release();
			setTicker(null);
			base.hideDisplayable();
		}
		public virtual void release()
		{
			mMenuList.release();
		}	

		public virtual void updateMaxWidth()
		{
			// Leaves a margin of a sixth of the width, at least 17 px: width 240 gives 240-40=200,
			// width 90 gives 90-17=73.
			int xoff = getWidth()/6;
			if (xoff < 17)
			{
				xoff = 17;
			}
			mMenuList.mMaxWidth = getWidth()-xoff;
		}

		public WmList(String name) 
		{
			initMembers();
			updateMaxWidth();
			
			mMenuList.mDontUseSmallFont = true;
			mMenuList.setItemSelectListener(this);
			mMenuList.setStyle(this);
            // Border is the larger screen dimension divided by 50, e.g. 6 for 320x240.
            mMenuList.setBorder(getHeight() > getWidth() ? getHeight() / 50 : getWidth() / 50); 

		}

		public WmList() : this("")
		{
		}
		public WmList(String name, int mode) : this(name)
		{
		}
		public virtual void setFitPolicy(int val)
		{
		}
		public virtual void setFont(int idx, Font font)
		{
		}
		public virtual void setSelectedIndex(int idx, bool f)
		{
			mMenuList.setSelectedIndex(idx, f);
		}

		public virtual String getString(int idx)
		{
			return mMenuList.getString(idx);
		}

		public virtual void setTicker(Ticker ticker)
		{
			if (ticker != null)
			{
				// A non-null ticker is shown as a centred progress animation with radius width/3,
				// capped at 200: width 240 gives 80, width 900 gives 200; null stops it.
				int r = getWidth()/3;
                if (r > 200) r = 200;
                setAnimation(new ProgressAnimation(getWidth() / 2, getHeight() / 2, r, false));
			}
			else
			{
				stopAnimation();
			}
		}

        public virtual int append(String name, Image image)
		{
			mMenuList.add(image, name, null);

			// With auto update off, sizing is deferred until setAutoUpdateState(true) runs it
			// once.
			if (mAutoUpateState) 
			{
				updateMenuInternals();
			}
			return mMenuList.size();
		}
		public virtual int size()
		{
			return mMenuList.size();
		}
		public virtual void remove(int idx) 
		{ 
			mMenuList.remove(mMenuList.getChild(idx));
		}
		public virtual void removeAll() 
		{ 
			mMenuList.removeAll();
		}
		public virtual void deleteAll() 
		{ 
			removeAll();
		}

		public virtual void addCommand(Command c) 
		{ 
			mCommands.addElement(c);	
			int s=mCommands.size();
			// Overflow starts at the third command normally, or at the second in single-command
			// mode.
			if (s > 2 || (s > 1 && mSingleCmdList))
			{
				// create command list
				if (mCommandList == null)
				{
					mCommandList = new WmMenuList();
					mCommandList.setStyle(this);
                    mCommandList.setBorder(getHeight() > getWidth() ? getHeight() / 50 : getWidth() / 50); 
					mCommandList.setItemSelectListener(this);
					// The command list mirrors mCommands from index 1, or from 0 in single mode,
					// so on creation that leading command is added before c: adding A, B, C
					// normally builds [B, C]; in single mode adding A, B builds [A, B].
					Command first_cmd = (mSingleCmdList) ? (Command)mCommands.elementAt(0):(Command)mCommands.elementAt(1);
					if (first_cmd != c)
					{
						if (first_cmd is ImageCommand)
						{
							mCommandList.add(((ImageCommand)first_cmd).mImage, first_cmd.getLabel(), null);
						}
						else
						{
							mCommandList.add(null, first_cmd.getLabel(), null);
						}
					}
				}
				// add command
				if (c is ImageCommand)
				{
					mCommandList.add(((ImageCommand)c).mImage, c.getLabel(), null);
				}
				else
				{
					mCommandList.add(null, c.getLabel(), null);
				}
				mCommandList.doItemAutoSize();
			}
		}  

		public virtual void setSelectCommand(Command c) 
		{ 
			mSelectCommand = c; 
		}	
		public virtual void setCommandListener(CommandListener c ) 
		{
			mCommandListener = c;
		}
		public virtual int getSelectedIndex()
		{
			return mMenuList.getSelectedIndex();
		}
		public virtual void setSelectedIndex(int idx)
		{
			mMenuList.setSelectedIndex(idx, true);
		}
        
        public virtual void setAutoUpdateState(bool f)
        {
            mAutoUpateState = f;
            if (mAutoUpateState)
            {
                updateMenuInternals();
            }
        }
        public virtual void setMaxItemsHeight(int mh)
        {
            // Finds the largest n with n*itemHeight < mh: item height 30 and mh 100 count up to 4
            // and step back to 3, while mh 90 gives 2 because equality ends the loop. mh of 0 or
            // less yields -1, and a zero item height leaves the cap unchanged.
            int pixel_height=WmImageItem.getMinItemHeight();
            if (pixel_height!=0)
            {
                mMaxVisibleItemCount=0;
                while (mh > pixel_height*mMaxVisibleItemCount ) mMaxVisibleItemCount++; 
                mMaxVisibleItemCount--;
            }
        }
        public virtual int doItemAutoSize()
        {
            mMenuList.doItemAutoSize();
            // Room for the list is the screen height minus the bottom bar and 15 px above and
            // below: with a 30 px bar, 320 - 30 - 30 = 260.
            int avHeight = getHeight()-getBottomBarHeight()-(15*2);
            if (mMaxVisibleItemCount > 0)
            {
                // The cap uses the first item's height for every row: 3 rows of 40 px give 120,
                // which is used because 0 < 120 < 260.
                int real=mMenuList.getItemHeight(0)*mMaxVisibleItemCount;
                if (real > 0 && real < avHeight) avHeight=real;
            }
            mMenuList.setMaxHeight(avHeight);
            return avHeight;
        }

        public virtual void updateMenuInternals()
		{
            int available_height=doItemAutoSize();
            // On the first overflow, the width is recalculated and the items resized again before
            // the scroll-bar flag is set.
            if (!mScrollBarsRequired && mMenuList.getHeightTotal() > available_height)
            {
                updateMaxWidth();

                mMenuList.doItemAutoSize();
                mScrollBarsRequired = true;
            }
		}

		public virtual void paintClientArea(Graphics g)
        {
            int height = getHeight();

            // Puts the list directly above the bottom bar at the screen bottom; a positive
            // mOffsetY pushes it down during the slide.
            int client_start_y = mOffsetY + height - getPaintedHeight() - 1;
            // left corner x
            int frame_spacing = height / 50;
            mMenuList.draw(frame_spacing, client_start_y - frame_spacing, g);

        }
		public override void paint(Graphics g)
		{
			try
			{
				if (mCommandListActive)
				{
					int height = getHeight();
					int frame_spacing = height/50;
					// The command list sits just above the bottom bar, inset by height/50 on the
					// left and below.
					mCommandList.draw(frame_spacing, (height-getBottomBarHeight()-mCommandList.getHeight()-frame_spacing), g);
				}
				else
				{
                    paintClientArea(g);
				}

				String soft1 = null;
				String soft2 = null;

				int showcmds = mCommands.size();
				// Command 0 goes on the left. The right label is command 1 when there are exactly
				// two commands, the select command when there is one, and "more" when there are
				// more than two. Single mode with two or more commands shows only "more".
				if (mSingleCmdList && showcmds > 1)
				{
					soft2 = StringTable.mMore;
				}
				else 
				{
					// set up soft buttons
					if (mCommands.size() > 0)
					{
						soft1 = ((Command)mCommands.elementAt(0)).getLabel();
					}

					if (mCommands.size() == 2)
					{
						soft2 = ((Command)mCommands.elementAt(1)).getLabel();
					}
					else if (mCommands.size() == 1 && mSelectCommand != null)
					{
						soft2 = mSelectCommand.getLabel();
					}
					else if (mCommands.size() > 2)
					{
						soft2 = StringTable.mMore;
					}
				}
				
				drawBottomBar(g, soft1, soft2, getWidth()-10);
			}
			catch (Exception ex)
			{
				// Paint failures are logged without UI and swallowed.
				Log.logErrorNoUi("WMList", ex);
			}
		}

		public static int getBottomBarHeight()
		{
			return (GuiMaster.FONT_MEDIUM_BOLD.getHeight())+15;
		}

		public virtual void drawBottomBar(Graphics g, String text1, String text2, int width2)
		{
			int height= getBottomBarHeight();
			int height2 = (GuiMaster.FONT_MEDIUM_BOLD.getHeight())+10;

			g.setColor(16777215);
			int startx=5;
			int starty=mOffsetY+getHeight()-height;
            if (GuiMaster.ALPHA_SUPPORT)
            {
                // Where alpha is supported, the fill colour is replaced by a translucent one.
                GraphicsEx.setAlphaColor(g, unchecked((int)0xC0E0E0E0));
            }
			g.fillRoundRect(startx,starty,width2,height2,10,10);
			g.setColor(14737632);
			g.drawRoundRect(startx,starty,width2,height2,10,10);

			g.setColor(GuiMaster.MENU_COLOR);
			g.setFont(GuiMaster.FONT_MEDIUM_BOLD);
			if (text1 != null)
			{
				g.drawString(text1, startx+10, starty+7, 5);
			}
			if (text2 != null)
			{
				g.drawString(text2, startx+width2-10, starty+7, 6);
			}

			// The bar is split into two half-width hit regions, refreshed on every paint; the
			// pointer handlers test them to act as SOFT1 and SOFT2.
			mBottomBarLeftRegion.updateRegionWidth(startx, starty, width2/2, height);
			mBottomBarRightRegion.updateRegionWidth(startx+width2/2, starty, width2/2, height);
		}

        public virtual bool onItemSelected(bool executed, object selected_item, int selected_item_idx)
        {
            if (executed)
            {
                if (mCommandListActive)
                {
                    mCommandListActive = false;

                    if (mSingleCmdList)
                    {
                        executeCommand(mCommandList.getSelectedIndex());
                    }
                    else
                    {
                        // Outside single mode, command-list index 0 holds mCommands[1], so the
                        // index is shifted by one.
                        executeCommand(mCommandList.getSelectedIndex() + 1);
                    }
                }
                else
                {
                    executeCommand(mSelectCommand);
                }
                return true;
            }
            else
            {
                // A selection that is not executed only updates the info pane, using the main
                // list's text at that index.
                if (!mCommandListActive && mShowTextInInfopane)
                {
                    Application.getInstance().getInfoPane().setText(getString(selected_item_idx), 1);
                }
            }
            return false;
        }

		public virtual void executeCommand(Command c)
		{
			// Without a listener, commands are dropped with no click feedback.
			if (mCommandListener != null)
			{
				GraphicsEx.click();
				mCommandListener.commandAction(c,null);			
			}
		}
		public virtual bool executeCommand(int nr)
		{
			// Returns false when nr is past the last command, which lets keyPressed fall back to
			// list navigation.
			if (mCommands.size() <= nr) return false;
			executeCommand((Command)mCommands.elementAt(nr));
			return true;
		}
		public override bool pointerPressed(int x, int y)
		{
			// coordinates are relative to display
			if (mCommandListActive)
			{
				mCommandList.pointerPressed(x, y);
			}
			else
			{
				if (!mMenuList.pointerPressed(x, y))
				{
					// A press that the main list does not take and that misses the bottom bar
					// dismisses the menu and returns without repainting.
					if (!mBottomBarLeftRegion.contains(x, y) && !mBottomBarRightRegion.contains(x, y))
					{
						hide();
						return true;
					}
				}
			}
			repaint();
			return true;
		}

		public override bool pointerGesture(int gesture)
		{
			// Gestures and multi-point events are swallowed by returning true.
			return true;
		}

		public override bool pointerPressed(int x1, int y1, int x2, int y2)
		{
			return true;
		}
		public override bool pointerReleased(int x1, int y1, int x2, int y2)
		{
			return true;
		}
		public override bool pointerDragged(int x1, int y1, int x2, int y2)
		{
			return true;
		}
		public override bool pointerDragged(int x, int y)
		{
			// coordinates are relative to display
			if (mCommandListActive)
			{
				mCommandList.pointerDragged(x, y);
				repaint();
			}
			else
			{
				if	(mMenuList.pointerDragged(x, y))
				{
					repaint();
				}
			}
            return true;
		}
		public override bool pointerReleased(int x, int y)
		{
			if (mCommandListActive)
			{
				if (!mCommandList.pointerReleased(x, y))
				{
					mCommandListActive = false;    
				}				
			}
			else
			{
				if (mBottomBarLeftRegion.contains(x, y))
				{
					// Bottom-bar taps are replayed as soft-key presses, so touch and keys share
					// one path.
					keyPressed(ICanvasLayerImpl.SOFT1);
				}
				else if (mBottomBarRightRegion.contains(x, y))
				{
					keyPressed(ICanvasLayerImpl.SOFT2);
				}
				else
				{
					mMenuList.pointerReleased(x, y, pointerXSpeed(), pointerYSpeed());
				}
			}

            repaint();
			return true;
		}

        public override bool keyPressed(int k)
        {
			if (mCommandListActive)
			{
				// While the command list is open, either soft key closes it; other keys move
				// within it as game actions.
				if (k == ICanvasLayerImpl.SOFT1||k==ICanvasLayerImpl.SOFT2)
				{
					mCommandListActive = false;
				}
				else
				{
					mCommandList.keyAction(getGameAction(k));
				}
                repaint();
				return true;
			}

            // SOFT1 always runs command 0. SOFT2 also runs it when it is the only command and no
            // select command is set, and then falls through to the SOFT2 branch below.
            if (k==ICanvasLayerImpl.SOFT1 || (mCommands.size()==1 && mSelectCommand == null && k==ICanvasLayerImpl.SOFT2)) { executeCommand(0); }
            if (k == ICanvasLayerImpl.SOFT2)
            {
                // With an overflow list, SOFT2 only opens it; a command runs once an item there is
                // executed.
                if (mCommandList != null)
                {
                    mCommandListActive = true;
                }
                else if (mCommands.size()==1 && mSelectCommand != null)
                {
                    executeCommand(mSelectCommand);
                }
                else
                    if (!executeCommand(1))
                    {
                        // There is no command 1 to run, so SOFT2 goes to the list as key action 1.
                        mMenuList.keyAction(1);
                    }
            }

			else
			{
				int ga = getGameAction(k);

				mMenuList.keyAction(ga);
			}

            repaint();
			return true;
		}

		public virtual int getPaintedHeight()
		{
			return mMenuList.getHeight()+getBottomBarHeight();
		}
		public virtual void showHideAnimate(bool show)
		{
			int toValue = getPaintedHeight();
			int alixedValue = 0;
            // done to prevent "donweward" sliding
            if (show) { mOffsetY = toValue; }
            else { alixedValue = toValue; }
            // get fitting value...
            int toLift=mOffsetY;
            // Maps progress between two offsets: showing goes from the painted height to 0, hiding
            // from the current offset to the painted height.
            AnimationValueTranslator anim = new AnimationValueTranslator(toLift,alixedValue);
            int dy = MathJava.abs(toLift - alixedValue);
            // Duration is twice the travel distance: a 200 px menu slides in over 400.
            int aniDuration = dy * 2;
			// Animates the band from the list's top edge, less two borders, down to the screen
			// bottom; a background is requested only when the layer canvas has none.
			Animation a = new WmList.SlideAnimation(0, getHeight() - toValue - mMenuList.getBorder() * 2, getWidth(), GuiMaster.getInstance().getHeight() - (getHeight() - toValue - mMenuList.getBorder() * 2), 15, aniDuration, 2, true,anim,!GuiMaster.getInstance().mLayerCanvas.hasBg(), this, this);
			a.mHasFg = false;
			GuiMaster.getInstance().mLayerCanvas.setAnimation(a);					
		}

        public static WmList create(String title, bool animated, int maxItems, bool showTextInInfoPane)
        {
            WmList menu = new WmList(title);
            menu.mMaxVisibleItemCount = maxItems;
            menu.mUseAnimation = animated;
            menu.setShowTextInInfopane(showTextInInfoPane);
            return menu;
        }
		public override String ToString()
		{
			return "WmList";
		}

        /// <summary>
        /// Moves the list by the translated progress and repaints it.
        /// </summary>
        public class SlideAnimation : Animation
        {
            private AnimationValueTranslator value_translator;
            private bool value_needBg;
            private WmList mPaintedList;
            private WmList mMovedList;

            public SlideAnimation(int p0, int p1, int p2, int p3, int p4, AnimationValueTranslator value_translator, bool value_needBg, WmList paintedList, WmList movedList)
                : base(p0, p1, p2, p3, p4)
            {
                this.value_translator = value_translator;
                this.value_needBg = value_needBg;
                this.mPaintedList = paintedList;
                this.mMovedList = movedList;
            }

            public SlideAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, bool p7, AnimationValueTranslator value_translator, bool value_needBg, WmList paintedList, WmList movedList)
                : base(p0, p1, p2, p3, p4, p5, p6, p7)
            {
                this.value_translator = value_translator;
                this.value_needBg = value_needBg;
                this.mPaintedList = paintedList;
                this.mMovedList = movedList;
            }

            public SlideAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, bool p8, AnimationValueTranslator value_translator, bool value_needBg, WmList paintedList, WmList movedList)
                : base(p0, p1, p2, p3, p4, p5, p6, p7, p8)
            {
                this.value_translator = value_translator;
                this.value_needBg = value_needBg;
                this.mPaintedList = paintedList;
                this.mMovedList = movedList;
            }

            public virtual bool needBg(Graphics g)
            {
                return value_needBg;
            }

            public override void draw(Graphics g)
            {
                if (value_needBg)
                {
                    base.draw(g);
                }
                double progress = getProgressCos();
                // Each frame writes the offset into the moved list and repaints the painted list;
                // showHideAnimate passes the same instance for both.
                mMovedList.mOffsetY = value_translator.getValue(progress);
                mPaintedList.paint(g);
            }
        }
	}

}
