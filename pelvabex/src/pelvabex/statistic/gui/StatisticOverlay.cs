/*
 * Draws a paged table of statistic values, with an optional altitude graph page, into a strip at
 * the bottom of the screen, and lets the user flip pages by dragging or by a timed slide show.
 * initSize picks portrait or landscape from the size. It then runs setViewMode to build the screen
 * geometry, setGraph to decide whether a graph page exists, and setTables to split the provider's
 * values into pages, and each step reads fields the previous one set. draw copies one page-wide
 * window out of a wide off-screen image that drawImage renders with every page side by side. A
 * Timer started by start calls process once per INTERRUPT to show long-press help and advance
 * pages, while MoveAnimation scrolls the window during a drag and commits the page change when it
 * is released.
 */
using System;
namespace pelvabex.statistic.gui
{
	using Image = javax.microedition.lcdui.Image;
	using Graphics = javax.microedition.lcdui.Graphics;
	using CanvasLayer = pelvabex.gui.CanvasLayer;
	using ObjectJava = java.lang.ObjectJava;
	using Timer = java.util.Timer;
	using TimerTask = java.util.TimerTask;
	using Application = pelvabex.apps.common.Application;
	using PhoneInfo = pelvabex.apps.common.PhoneInfo;
	using Coordinate = shared.valderen.location.Coordinate;
	using MenuBarItem = pelvabex.mainmenu.MenuBarItem;
	using AlertBox = pelvabex.gui.AlertBox;
	using Animation = pelvabex.gui.Animation;
	using AnimationValueTranslator = pelvabex.gui.AnimationValueTranslator;
	using GraphicsEx = valderen.gui.GraphicsEx;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using Component = pelvabex.gui.Component;
	using Track = shared.valderen.track.Track;
	using TrackGraph = pelvabex.track.TrackGraph;
	using Log = shared.valderen.util.Log;
	using Icons = pelvabex.util.Icons;
	
	/// <summary>
	/// Subclasses supply onMenuItemSelected, which pointerReleased calls with the menu item that
	/// was pressed above the table.
	/// </summary>
	public abstract class StatisticOverlay:ObjectJava, Component, IStatisticOverlay
	{
		/// <summary>
		/// Divisor for per-mille factors: the cockpit sizes, the OUTER_BAR side margin and the tab
		/// slopes are multiplied by a value and then divided by 1000.
		/// </summary>
		public const int SCALE = 1000;
		public const int OUTER_BAR = 20;
		public const int MENU_BAR = 15;
		/// <summary>
		/// Compared with the squared horizontal drag distance, so a drag must move at least 7 px
		/// (7*7=49 &gt; 40, while 6*6=36 is not).
		/// </summary>
		public const int THRESHOLD = 40;
		/// <summary>
		/// Overwritten by createPotraitTable and createLandscapeTable with the first menu icon's
		/// height plus 5. It is the height of the menu strip between the outer top and the inner
		/// top, and because it is static it is shared by all overlays.
		/// </summary>
		public static int HIGHT_PLUS = 55;
		public static long SECOND = 1000L; //1 second
		public const int COLOUR_BLACK = 0x00000000;
		public const int COLOUR_WHITE = 0x00ffffff;
		public const int COLOUR_GRAY = 0x00d1d1d1;
		/// <summary>
		/// Per-mille of the screen height at which the overlay starts before the menu offset is
		/// subtracted; initSize picks one of these per width band.
		/// </summary>
		public const int COCKPIT_SIZE_TINER = 765;
		public const int COCKPIT_SIZE_TINY = 750;
		public const int COCKPIT_SIZE_SMALLER = 725;
		public const int COCKPIT_SIZE_SMALL = 700;
		public const int COCKPIT_SIZE_NORMAL = 650;
		public const int FONT_SIZE_TINER = 7;
		public const int FONT_SIZE_TINY = 8;
		public const int FONT_SIZE_SMALLER = 10;
		public const int FONT_SIZE_SMALL = 12;
		public const int FONT_SIZE_NORMAL = 15;
		public const int FONT_SIZE_HUGE = 18;
		public const int FONT_SIZE_HUGER = 25;
		public const int FONT_SIZE_HUGEST = 30;
		public const int LANDSCAPE_OFFSET_TINY = 5;
		public const int LANDSCAPE_OFFSET_SMALL = 7;
		public const int LANDSCAPE_OFFSET_NORMAL = 8;
		public const int LANDSCAPE_OFFSET_HUGE = 10;
		public const int ALIGN_X_NAME_TINY = 5;
		public const int ALIGN_X_NAME_SMALLER = 7;
		public const int ALIGN_X_NAME_SMALL = 10;
		public const int ALIGN_X_NAME_NORMAL = 15;
		public const int ALIGN_Y_NAME_TINY = 5;
		public const int ALIGN_Y_NAME_SMALL = 7;
		public const int ALIGN_Y_NAME_NORMAL = 10;
		
		/// <summary>
		/// Cells per page: setViewMode sets 4 in portrait (2x2 grid) and 3 in landscape (one row).
		/// It is static and so shared by all overlays, and setTables must run after setViewMode so
		/// the page count uses the right value.
		/// </summary>
		public static int MAXCELL = 4;
		/// <summary>
		/// Timer period in milliseconds and also the amount process adds to mThreadClock per tick,
		/// so slide time is counted in whole ticks.
		/// </summary>
		public static long INTERRUPT = 1000L;
		
		public int mHight;
		public int mWidth;
		/// <summary>
		/// [1] top of the menu tab, [3] height from there to the screen bottom, [4] left edge of
		/// the tab, [5] top of the wider lower part (60% of HIGHT_PLUS below [1]), [6] x where the
		/// slanted edge meets [5]. drawBG and contains both read this shape.
		/// </summary>
		public int[] mOuterRect;
		/// <summary>
		/// x, y, width and height of the visible table window, then its right edge [4] and bottom
		/// edge [5] in screen coordinates.
		/// </summary>
		public int[] mInnerRect;
		public int[] mTableLineHor;
		public int[] mTableLineVer;
		public int[] mIcon;
		/// <summary>
		/// x of the last press; drag distance and the animation scroll offset are both measured
		/// from it.
		/// </summary>
		public int mDraggedX;
		/// <summary>
		/// Holds x/y pairs for each cell's value text at [2i] and [2i+1], then icon positions.
		/// These are page-relative and get added to mStatisticPageIdx[p][0] when drawn into the
		/// off-screen image.
		/// </summary>
		public int[] mString;
		public int mOverlayStartY;
		/// <summary>
		/// Index in mItems of the pressed menu item, or -1; pointerReleased fires it.
		/// </summary>
		public int mCurIdx = - 1;
		/// <summary>
		/// Screen cell (0 to MAXCELL-1) under a pending long press, or -1; this is a cell position,
		/// not a value index.
		/// </summary>
		public int mInfoCurIdx = - 1;
		public int mNumberOfValues;
		public int mNumberOfItems;
		public int mNumberOfPages;
		public int mOffset;
		public int mMenuOffset;
		public int mPage_Width;
		public int mPage_Height;
		public int mImage_Width;
		public int mTable_Start;
		public int mTable_End;
		public int mStatValue_Width;
		public int mPage_Width_Half;
		public int mPage_Height_Half;
		public int mPage_Width_Drittle;
		public int mPage_Width_TwoDrittle;
		public int mFontSize;
		public int mValueFontSize;
		public int mLandscapeOffset;
		public int mAlignXName;
		public int mAlignYName;
		/// <summary>
		/// 1 is portrait, 2 is landscape, -1 until initSize has run.
		/// </summary>
		public int mViewMode = - 1;
		/// <summary>
		/// [page][cell] index into mStatisticValues, or -1 for an empty cell; the graph page's row
		/// is left at zeros and drawImage never reads it.
		/// </summary>
		public int[][] mStatisticValueIdx;
		/// <summary>
		/// [page] = {start x, end x} in the off-screen image; page p normally spans (p+1)*W to
		/// (p+2)*W, so a blank page width lies before the first page.
		/// </summary>
		public int[][] mStatisticPageIdx;
		public int mCurrentPage = 1;
		/// <summary>
		/// Milliseconds counted toward the slide time; process resets it whenever the user touches
		/// the table or swapping is off.
		/// </summary>
		public long mThreadClock;
		/// <summary>
		/// Time of the press inside a cell; 0 means no long press is pending.
		/// </summary>
		public long mHoldTime;
		
		public bool mEnabled;
		public bool mThreadLoop;
		
		public bool mHasPressedImage;
		
		/// <summary>
		/// Set by stop; while true, process never advances pages.
		/// </summary>
		public bool mWaiting;
		
		/// <summary>
		/// True while a drag MoveAnimation runs, which blocks automatic page advance until
		/// MoveAnimation.release clears it.
		/// </summary>
		public bool mAnimation;
		
		public bool mShortNameEnabled;
		
		public MenuBarItem[] mItems;
		
		public IStatisticProvider mStatisticProvider;
		
		public object[] mStatisticValues;
		public AStatisticValue mCalorien;
		
		public Track mOpenTrack;
		public CanvasLayer mCanvasLayer;
		
		public TrackGraph mGraph;
		
		/// <summary>
		/// Wide off-screen image holding all pages. Callers null it whenever layout or page count
		/// changes so drawImage recreates it at the new mImage_Width.
		/// </summary>
		public Image mStatisticImage;
		public Image mPropertyImage;
		public Image mStartImage;
		public Image mStopImage;
		
		public Timer mTimer;
		
		public abstract int onMenuItemSelected(MenuBarItem item);
		
		/// <summary>
		/// Restores every field to its start value; the constructor calls it first so the parameter
		/// values set afterwards survive.
		/// </summary>
		private void initMembers()
		{
			mHight = 0;
			mWidth = 0;
			mOuterRect = null;
			mInnerRect = null;
			mTableLineHor = null;
			mTableLineVer = null;
			mIcon = null;
			mString = null;
			mOverlayStartY = 0;
			mCurIdx = - 1;
			mInfoCurIdx = - 1;
			mNumberOfValues = 0;
			mNumberOfItems = 0;
			mNumberOfPages = 0;
			mOffset = 0;
			mMenuOffset = 0;
			mPage_Width = 0;
			mPage_Height = 0;
			mImage_Width = 0;
			mTable_Start = 0;
			mTable_End = 0;
			mStatValue_Width = 0;
			mPage_Width_Half = 0;
			mPage_Height_Half = 0;
			mPage_Width_Drittle = 0;
			mPage_Width_TwoDrittle = 0;
			mFontSize = 0;
			mValueFontSize = 0;
			mLandscapeOffset = 0;
			mAlignXName = 0;
			mAlignYName = 0;
			mViewMode = - 1;
			mStatisticValueIdx = null;
			mStatisticPageIdx = null;
			mCurrentPage = 1;
			mThreadClock = 0L;
			mHoldTime = 0L;
			mEnabled = false;
			mThreadLoop = false;
			mHasPressedImage = false;
			mWaiting = false;
			mAnimation = false;
			mShortNameEnabled = false;
			mItems = null;
			mStatisticProvider = null;
			mStatisticValues = null;
			mCalorien = null;
			mOpenTrack = null;
			mCanvasLayer = null;
			mGraph = null;
			mStatisticImage = null;
			mPropertyImage = null;
			mStartImage = null;
			mStopImage = null;
		}
		
		public StatisticOverlay(MenuBarItem[] _buttons, CanvasLayer _layer)
		{
			initMembers();
			mItems = _buttons;
			// _buttons must not be null, and the geometry builders read the icon of the last item
			// after their loops, so at least one item is needed.
			mNumberOfItems = _buttons.Length;
			mStatisticProvider = StatisticProvider.getInstance();
			mCanvasLayer = _layer;
			
			// initMembers has just cleared mPropertyImage, so this branch always loads the three
			// icons.
			if (mPropertyImage == null)
			{
				mPropertyImage = Icons.getIcon("e_prop.png");
				mStartImage = Icons.getIcon("statistic_start.png");
				mStopImage = Icons.getIcon("statistic_stop.png");
			}
			mThreadLoop = true;
		}
		
		public virtual IStatisticProvider getProvider()
		{
			return mStatisticProvider;
		}
		
		/// <summary>
		/// draw, contains and the pointer methods index arrays that only exist after this has run
		/// with a positive width and height.
		/// </summary>
		public virtual void initSize(int _width, int _hight)
		{
			mHight = _hight;
			mWidth = _width;
			
			// A square size counts as landscape.
			if (mHight > mWidth)
				mViewMode = 1;
			else
			{
				mViewMode = 2;
				if (mGraph != null)
				{
					// The altitude graph is only shown in portrait, so landscape drops it.
					mGraph = null;
				}
			}
			
			int cockpitSize = 0;
			
			if (mViewMode == 1)
			{
				// Example: a 480-wide portrait screen gets a font of 15, a value font of 30 and
				// cockpit 750.
				if (_width > 450)
				{
					mFontSize = FONT_SIZE_NORMAL;
					mValueFontSize = FONT_SIZE_HUGEST;
					mAlignXName = ALIGN_X_NAME_TINY;
					mAlignYName = ALIGN_Y_NAME_NORMAL;
					cockpitSize = COCKPIT_SIZE_TINY;
					mShortNameEnabled = false;
				}
				else if (_width > 350)
				{
					mFontSize = FONT_SIZE_NORMAL;
					mValueFontSize = FONT_SIZE_HUGER;
					mAlignXName = ALIGN_X_NAME_TINY;
					mAlignYName = ALIGN_Y_NAME_NORMAL;
					cockpitSize = COCKPIT_SIZE_SMALL;
					mShortNameEnabled = false;
				}
				else if (_width > 250)
				{
					mFontSize = FONT_SIZE_SMALLER;
					mValueFontSize = FONT_SIZE_HUGE;
					mAlignXName = ALIGN_X_NAME_TINY;
					mAlignYName = ALIGN_Y_NAME_SMALL;
					cockpitSize = COCKPIT_SIZE_SMALL;
					mShortNameEnabled = false;
				}
				else
				{
					mFontSize = FONT_SIZE_TINY;
					mValueFontSize = FONT_SIZE_NORMAL;
					mAlignXName = ALIGN_X_NAME_SMALL;
					mAlignYName = ALIGN_Y_NAME_TINY;
					cockpitSize = COCKPIT_SIZE_NORMAL;
					mShortNameEnabled = true;
				}
				
				mLandscapeOffset = 0;
			}
							else
			{
				if (_width >= 800)
				{
					mFontSize = FONT_SIZE_NORMAL;
					mValueFontSize = FONT_SIZE_HUGER;
					mLandscapeOffset = LANDSCAPE_OFFSET_HUGE;
					mAlignXName = 0;
					mAlignYName = 0;
					cockpitSize = COCKPIT_SIZE_TINY;
					mShortNameEnabled = false;
				}
				else if (_width >= 600)
				{
					mFontSize = FONT_SIZE_SMALL;
					mValueFontSize = FONT_SIZE_HUGE;
					mLandscapeOffset = LANDSCAPE_OFFSET_NORMAL;
					mAlignXName = 0;
					mAlignYName = 0;
					cockpitSize = COCKPIT_SIZE_TINY;
					mShortNameEnabled = false;
				}
				else if (_width >= 400)
				{
					mFontSize = FONT_SIZE_SMALLER;
					mValueFontSize = FONT_SIZE_HUGE;
					mLandscapeOffset = LANDSCAPE_OFFSET_SMALL;
					mAlignXName = ALIGN_X_NAME_TINY;
					mAlignYName = 0;
					cockpitSize = COCKPIT_SIZE_SMALLER;
					mShortNameEnabled = false;
				}
				else
				{
					mFontSize = FONT_SIZE_TINY;
					mValueFontSize = FONT_SIZE_SMALL;
					mLandscapeOffset = LANDSCAPE_OFFSET_TINY;
					mAlignXName = ALIGN_X_NAME_NORMAL;
					mAlignYName = 0;
					cockpitSize = COCKPIT_SIZE_NORMAL;
					mShortNameEnabled = true;
				}
			}
			
			mStatisticImage = null;
			
			// Example: a 480x800 portrait screen gives 800*750/1000 = 600.
			mOverlayStartY = (mHight * cockpitSize) / SCALE;
			
			// With a non-positive size the overlay is disabled and the geometry is not rebuilt, so
			// contains returns false.
			if (mWidth <= 0 || mHight <= 0)
			{
				mEnabled = false;
			}
			else
			{
				// 80 is used only when setOffset has not supplied an offset yet.
				if (mMenuOffset == 0)
					mMenuOffset = 80;
				// Order matters: setViewMode sets MAXCELL and mInnerRect, setGraph reads
				// mInnerRect, and setTables reads mPage_Width, mGraph and MAXCELL.
				setViewMode();
				
				if (mViewMode == 1)
					setGraph();
				
				setTables();
			}
		}
		
		public virtual bool draw(Graphics _g)
		{
			drawBG(_g);
			drawItems(_g);
			
			// The whole image is re-rendered when it is missing or the provider reports a new
			// value. Otherwise, on the graph page, only the graph area is repainted so its
			// position marker moves.
			if (mStatisticImage == null || mStatisticProvider.hasNewValue())
				drawImage(_g, 0);
			else if (mGraph != null && mCurrentPage == mNumberOfPages)
				drawGraph(null);
			
			// The source x is the page end minus one page width. For a full page this equals the
			// page start; for a shortened last page it starts earlier. Example with W=460 and 6
			// portrait values: page 2 spans 920..1150, the source x is 690, and the window shows
			// page 1's right column plus page 2's left column.
			_g.drawRegion(mStatisticImage, mStatisticPageIdx[mCurrentPage - 1][1] - mPage_Width, 0, mPage_Width, mPage_Height, Graphics.TOP | Graphics.HCENTER, mInnerRect[0], mInnerRect[1], Graphics.TOP | Graphics.LEFT);
			
			return true;
		}
		
		public virtual void drawBG(Graphics _g)
		{
			GraphicsEx.setAlphaColor(_g, - 1059004192);
			// Lower, wider part of the background from [5] downward across the left side.
			_g.fillRect(mOuterRect[0], mOuterRect[5], mOuterRect[4], mOuterRect[3]);
			// Taller tab from [1] down, from the tab's left edge to the right screen edge.
			_g.fillRect(mOuterRect[4], mOuterRect[1], mWidth - mOuterRect[4], mOuterRect[3]);
			// Triangle filling the slanted edge from ([6],[5]) up to ([4],[1]).
			_g.fillTriangle(mOuterRect[6], mOuterRect[5], mOuterRect[4], mOuterRect[5], mOuterRect[4], mOuterRect[1]);
		}
		
		public virtual void drawGraph(Graphics _g)
		{
			// A null Graphics means draw into the off-screen image, which is how draw refreshes
			// only the graph while the values stay cached.
			if (_g == null)
			{
				_g = mStatisticImage.getGraphics();
				
				if (_g == null)
					return ;
			}
			
			Coordinate coord = Application.getInstance().getMap().getLocation();
			if (coord != null && mOpenTrack != null)
			{
				// The marker sits at the track length up to the current map location, or at 0 when
				// there is no location or open track.
				mGraph.setPos(mOpenTrack.mTrackStatistic.getTrackLength(coord));
			}
			else
			{
				mGraph.setPos(0);
			}
			
			_g.setColor(COLOUR_WHITE);
			// Clears one page width from mTable_End so the old marker disappears before the graph
			// is redrawn there.
			_g.fillRect(mTable_End, 0, mPage_Width, mPage_Height);
			
			mGraph.draw(mTable_End, 3, _g);
		}
		
		public virtual void drawItems(Graphics _g)
		{
			// mIcon[0..1] is the first menu item's position and [2..3] the second's, so this
			// expects at least two items.
			if (mStatisticProvider.isStarted())
				_g.drawImage(mStopImage, mIcon[0], mIcon[1], Graphics.TOP | Graphics.LEFT);
			else
				_g.drawImage(mStartImage, mIcon[0], mIcon[1], Graphics.TOP | Graphics.LEFT);
			
			_g.drawImage(mPropertyImage, mIcon[2], mIcon[3], Graphics.TOP | Graphics.LEFT);
		}
		
		/// <summary>
		/// Renders every page side by side into mStatisticImage; nothing is drawn onto _g.
		/// </summary>
		public virtual void drawImage(Graphics _g, int _offset)
		{
			// Created lazily because its width comes from setTables.
			if (mStatisticImage == null)
				mStatisticImage = Image.createImage(mImage_Width, mPage_Height);
			
			Graphics g = mStatisticImage.getGraphics();
			//image background
			
			g.setColor(COLOUR_WHITE);
			g.fillRect(0, 0, mImage_Width, mPage_Height);
			
			//Draw grey page division lines
			g.setColor(COLOUR_GRAY);
			if (mViewMode == 1)
			{
				// The portrait middle row divider runs across all value pages, from the first page
				// start (x = W) to mTable_End; the next line marks the first page's left border.
				g.drawLine(mPage_Width, mPage_Height_Half, mTable_End, mPage_Height_Half);
			}

			g.drawLine(mPage_Width, 0, mPage_Width, mPage_Height);
			
			//draw the values
			Image icon = null;
			AStatisticValue stat_value = null;
			
			
			for (int p = 0; p < mNumberOfPages; p ++)
			{
				//if Graph --> do not draw value pages in the last page
				if (mGraph == null || (mGraph != null && p < (mNumberOfPages - 1)))
				{
					g.setColor(COLOUR_GRAY);
					
					if (mViewMode == 1)
					{
						g.drawLine(mStatisticPageIdx[p][0] + mPage_Width_Half, 0, mStatisticPageIdx[p][0] + mPage_Width_Half, mPage_Height);
						
						// A shortened last page (span under W) gets no right border.
						if (mStatisticPageIdx[p][0] + mPage_Width > mStatisticPageIdx[p][1])
						{            
						}
						else
						{
							g.drawLine(mStatisticPageIdx[p][0] + mPage_Width, 0, mStatisticPageIdx[p][0] + mPage_Width, mPage_Height);
						}
					}
					else
					{
						if (p != (mNumberOfPages - 1))
						{
							g.drawLine(mPage_Width_Drittle + mStatisticPageIdx[p][0], 0, mPage_Width_Drittle + mStatisticPageIdx[p][0], mPage_Height);
							g.drawLine(mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], 0, mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], mPage_Height);
							g.drawLine(mPage_Width + mStatisticPageIdx[p][0], 0, mPage_Width + mStatisticPageIdx[p][0], mPage_Height);
						}
						else
						{
							// The landscape last page draws dividers only for the cells it holds:
							// remainder 1 draws one line, 2 draws two, and 0 (full page) draws
							// three.
							int last_idx_per_page = (mNumberOfValues % MAXCELL);

							g.drawLine(mPage_Width_Drittle + mStatisticPageIdx[p][0], 0, mPage_Width_Drittle + mStatisticPageIdx[p][0], mPage_Height);
							
							if (last_idx_per_page == 2)
							{
								g.drawLine(mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], 0, mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], mPage_Height);
							}
							else if (last_idx_per_page == 0)
							{
								g.drawLine(mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], 0, mPage_Width_Drittle + mPage_Width_Drittle + mStatisticPageIdx[p][0], mPage_Height);
								g.drawLine(mPage_Width + mStatisticPageIdx[p][0], 0, mPage_Width + mStatisticPageIdx[p][0], mPage_Height);
							}
						}
					}
					g.setColor(pelvabex.gui.GuiMaster.MENU_COLOR);

					for (int i = 0; i < MAXCELL; i ++)
					{

						if (mStatisticValueIdx[p][i] != - 1)
						{
							stat_value = (AStatisticValue) mStatisticValues[mStatisticValueIdx[p][i]];
							icon = stat_value.getImage();
							
							// Portrait puts cells 0 and 1 top and bottom in the left column and
							// cells 2 and 3 in the right column; landscape puts cell i in column
							// i.
							if(mViewMode == 1)
							{
								if (i < 2)
								{
									if (i == 0)
									{
										g.drawImage(icon, mString[8] + mStatisticPageIdx[p][0], mString[10], Graphics.TOP | Graphics.LEFT);
									}
									else
									{
										g.drawImage(icon, mString[8] + mStatisticPageIdx[p][0], mString[11], Graphics.TOP | Graphics.LEFT);
									}
								}
								else
								{
									if (i == 2)
									{
										g.drawImage(icon, mString[9] + mStatisticPageIdx[p][0], mString[10], Graphics.TOP | Graphics.LEFT);
									}
									else
									{
										g.drawImage(icon, mString[9] + mStatisticPageIdx[p][0], mString[11], Graphics.TOP | Graphics.LEFT);
									}
								}
							}
							else
							{
								g.drawImage(icon, mString[6 + (i % 3)] + mStatisticPageIdx[p][0], mString[9], Graphics.TOP | Graphics.LEFT);
							}

							g.setFont(GuiMaster.FONT_LARGE_BOLD);
							g.drawString(stat_value.getFromatedValue(), mString[(i * 2)] + mStatisticPageIdx[p][0], mString[(i * 2) + 1], Graphics.TOP | Graphics.LEFT );
							
						}
					}
				}
				else
					drawGraph(g);
			}
		}
		
		public virtual int keyAction(int key, int key_code)
		{
			return 0;
		}
		
		public virtual string getTxt()
		{
			return null;
		}
		
		public virtual void update()
		{
		}
		
		/// <summary>
		/// The value list may have changed length, so the pages are rebuilt and the image is
		/// dropped to be recreated at the new width.
		/// </summary>
		public virtual void valueChange()
		{
			mStatisticImage = null;
			setTables();
		}
		
		public virtual bool pointerPressed(int x, int y)
		{
			mDraggedX = x;
			// y is split into three bands: at or above the inner top is the menu, inside the table
			// is a cell, and anything else clears all press state.
			if (y <= mInnerRect[1])
			{
				MenuBarItem item = null;
				for (int i = 0; i < mItems.Length; i ++)
				{
					item = mItems[i];
					// Only enabled items with a click region are tested, and the first match wins.
					if (item.mEnabled && item.mClickRegion != null && (item.mClickRegion.contains(x, y)))
					{
						mCurIdx = i;
						GraphicsEx.click();
						return true;
					}
				}
				mCurIdx = - 1;
				return false;
			}
			else if (y >= mInnerRect[1] && y < mInnerRect[5])
			{
				//Moving
				mHasPressedImage = true;
				// On the graph page a press does not start a long press and returns false.
				if (mGraph == null || (mGraph != null && mCurrentPage != mNumberOfPages))
				{
					if (mViewMode == 1)
					{
						// Portrait compares screen x with the screen's vertical midline and y with
						// the table's horizontal midline. Example on a 480-wide screen: x=100
						// below the midline gives cell 1.
						if (x <= mTableLineVer[0])
						{
							if (y <= mTableLineHor[1])
							{
								mInfoCurIdx = 0;
							}
							else
							{
								mInfoCurIdx = 1;
							}
						}
						else
						{
							if (y <= mTableLineHor[1])
							{
								mInfoCurIdx = 2;
							}
							else
							{
								mInfoCurIdx = 3;
							}
						}
					}
					else
					{
						// Landscape compares x with one and two thirds of the page width.
						if (x <= mPage_Width_Drittle)
						{
							mInfoCurIdx = 0;
						}
						else if (x <= mPage_Width_TwoDrittle)
						{
							mInfoCurIdx = 1;
						}
						else
						{
							mInfoCurIdx = 2;
						}
					}
					// Starts the long press; process shows help once the press has been held for
					// more than 800 ms.
					mHoldTime = System.SystemJava.currentTimeMillis();
					return true;
				}
				else
				{
					//the last page is the graph -> do nothing
					mInfoCurIdx = - 1;
					mHoldTime = 0;
					return false;
				}
			}
			else
			{
				mCurIdx = - 1;
				mInfoCurIdx = - 1;
				mHoldTime = 0;
				return false;
			}
		}
		
		public virtual bool pointerReleased(int _x, int _y)
		{
			
			mHasPressedImage = false;
			
			// Releasing always ends a pending long press.
			if (mInfoCurIdx != - 1)
			{
				mInfoCurIdx = - 1;
				mHoldTime = 0;
			}
			
			
			// The selected item fires wherever the release happens, as long as the press started
			// on it.
			if (mCurIdx != - 1)
			{
				onMenuItemSelected(mItems[mCurIdx]);
				mCurIdx = - 1;
				return true;
			}
			else
				return false;
		}
		
		public virtual bool pointerDragged(int _x, int _y)
		{
			int move = _x - mDraggedX;
			
			// Squared distance avoids taking an absolute value; the drag must exceed about 6 px.
			if ((move * move) > THRESHOLD)
			{
				// Any real drag cancels a pending long press.
				if (mInfoCurIdx != - 1)
				{
					mInfoCurIdx = - 1;
					mHoldTime = 0;
				}
				
				if (mHasPressedImage)
				{
					Animation animation = (Animation) GuiMaster.getInstance().mLayerCanvas.getCurrentAnimation();
					// A new animation is only created when none is alive, so repeated drag events
					// reuse the running one.
					if (animation == null || (!animation.isAlive()))
					{
						mAnimation = true;
						// Mode 3 makes MoveAnimation.hasFrame keep the animation alive for the
						// whole drag, and 10000 is the duration passed to the base.
						animation = new MoveAnimation(this, mInnerRect[0], mInnerRect[1], mInnerRect[2], mInnerRect[3], 10000, 3, this);
						GuiMaster.getInstance().mLayerCanvas.getTopLayer().setAnimation(animation);
					}
					return true;
				}
				return false;
			}
			else
			{
				return false;
			}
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
		
		public virtual void setOffset(int y)
		{
			// Rebuilds only the screen geometry for the current orientation; the page table is
			// recomputed by setTables, which start and valueChange call.
			mMenuOffset = y + 15;
			setViewMode();
		}
		
		public virtual void setEnabled(bool _en)
		{
			mEnabled = _en;
		}
		
		public virtual bool isEnabled()
		{
			return mEnabled;
		}
		
		public virtual void stop()
		{
			// Setting mWaiting first keeps an already queued process run from advancing pages.
			mWaiting = true;
			if (mTimer != null)
			{
				mTimer.cancel();
				mTimer = null;
			}
		}
		
		/// <summary>
		/// Refreshes the graph for the current orientation, rebuilds the pages and schedules
		/// process with no delay every INTERRUPT milliseconds.
		/// </summary>
		public virtual void start()
		{
			
			if (mViewMode == 1)
			{
				setGraph();
			}
			else
			{
				if (mGraph != null)
				{
					mGraph = null;
					mStatisticImage = null;
				}
			}
			
			setTables();
			
			try
			{
				mWaiting = false;
				
				Log.println("sss");
				
				// mTimer is replaced without cancelling any earlier Timer, so stop has to run
				// between two calls of start.
				mTimer = new Timer();
				TimerTask task = new Timer_TimerTask(this);
				mTimer.schedule(task, 0, INTERRUPT);
			}
			catch (System.Exception e)
			{
				Log.logErrorNoUi(getClass().getName() + "12: " + e.Message);
			}
		}
		
		public virtual bool contains(int _x, int _y)
		{
			if (!isEnabled())
				return false;
			
			// Mirrors the drawBG shape, treating the slanted edge as vertical at [6] and limiting
			// the bottom to the inner rectangle's bottom.
			if ((_y > mOuterRect[5] && _x < mOuterRect[6] || _y > mOuterRect[1] && _x >= mOuterRect[6]) && _y < mInnerRect[5])
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Runs on the Timer's background thread once per INTERRUPT, via Timer_TimerTask.
		/// </summary>
		public virtual void process()
		{
			bool draw_next = false;
			bool show_cockpit_info = false;
			
			long trigger = 800;
			
			int help_idx = 0;
			
			// A long press has been held for more than 800 ms on a valid cell.
			if (mHoldTime != 0 && mInfoCurIdx != - 1 && mHoldTime < System.SystemJava.currentTimeMillis() - trigger)
			{
				//Show InfoHelp Message
				
				if (mGraph == null && mCurrentPage < mNumberOfPages || (mGraph != null && mCurrentPage < mNumberOfPages - 1))
				{
					help_idx = mStatisticValueIdx[mCurrentPage - 1][mInfoCurIdx];
				}
				else
				{
					//the last page is the graph or on the last page are no information about all avaiable Statistics
					
					
					if (mViewMode == 1)
					{
						// A portrait last page wider than W/2 is full. Otherwise it is shortened:
						// the right screen column shows the current page's cells 0 and 1 (index
						// minus 2), and the left column shows the previous page's cells 2 and 3
						// (index plus 2).
						if ( (mStatisticPageIdx[mCurrentPage - 1][1] - mStatisticPageIdx[mCurrentPage - 1][0]) > mPage_Width_Half)
						{
							help_idx = mStatisticValueIdx[mCurrentPage - 1][mInfoCurIdx];
						}
						else
						{
							if (mInfoCurIdx > 1)
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 1][mInfoCurIdx - 2];
							}
							else
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 2][mInfoCurIdx + 2];
							}
						}
					}
					else
					{
						// The landscape span shows how many thirds belong to the last page, with
						// 50 px of slack for rounding. Example with W=780 and one leftover value:
						// the span is 260, which is below 310, so screen cell 2 is own cell 0,
						// cell 1 is the previous page's cell 2 and cell 0 is its cell 1.
						int rest = (mStatisticPageIdx[mCurrentPage - 1][1] - mStatisticPageIdx[mCurrentPage - 1][0]);
						
						if (rest < (mPage_Width_Drittle + 50))
						{
							if (mInfoCurIdx == 2)
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 1][0];
							}
							else if (mInfoCurIdx == 1)
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 2][2];
							}
							else
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 2][1];
							}
						}
						else if (rest < (mPage_Width - 50))
						{
							if (mInfoCurIdx == 2)
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 1][1];
							}
							else if (mInfoCurIdx == 1)
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 1][0];
							}
							else
							{
								help_idx = mStatisticValueIdx[mCurrentPage - 2][2];
							}
						}
						else
						{
							help_idx = mStatisticValueIdx[mCurrentPage - 1][mInfoCurIdx];
						}
					}
				}
				
				// Empty cells hold -1 and show no help.
				if (help_idx != - 1)
				{
					AlertBox.showInfo2(((AStatisticValue) mStatisticValues[help_idx]).getName(), ((AStatisticValue) mStatisticValues[help_idx]).getDescription());
				}
			}
			else if ( (!mHasPressedImage) && StatisticGeneralSettings.getInstance().mSwapping)
			{
				mThreadClock += INTERRUPT;
			}
			else
			{
				mThreadClock = 0;
			}
			
			// Once the configured slide time has been reached, a page advance is due and the clock
			// starts over.
			if (mThreadClock >= StatisticGeneralSettings.getInstance().mSlideTime)
			{
				show_cockpit_info = true;
				mThreadClock = 0;
			}
			
			// Nothing happens unless an advance is due; when mWaiting is set, the block below is
			// skipped as well.
			if ((!show_cockpit_info) && (!mWaiting))
				return ;
			
			show_cockpit_info = false;
			if (!mWaiting)
			{
				if (mAnimation == false)
				{
					if (StatisticGeneralSettings.getInstance().mSwapping == true)
					{
						// A single page never swaps; after the last page it wraps to page 1.
						if (mNumberOfPages <= 1)
						{
							draw_next = false;
						}
						else
						{
							if (mCurrentPage < mNumberOfPages)
							{
								mCurrentPage ++;
								draw_next = true;
							}
							else
							{
								mCurrentPage = 1;
								draw_next = true;
							}
						}
						
						if (draw_next && mCanvasLayer != null)
						{
							// Repaints the inner table's width over the full overlay height, from
							// the outer top.
							mCanvasLayer.repaint(mInnerRect[0], mOuterRect[1], mInnerRect[2], mOuterRect[3]);
							draw_next = false;
						}
					}
				}
			}
			return ;
		}
		
		public virtual void setTables()
		{
			mStatisticValues = mStatisticProvider.getStatistcValues(1).toArray();
			mNumberOfValues = mStatisticValues.Length;
			
			// Example: 6 values with MAXCELL 4 give remainder 2 and 2 pages, or 3 pages when a
			// graph is present.
			int value_rest = (mNumberOfValues % MAXCELL);
			
			//Calculation of the number of pages
			if (value_rest == 0)
				mNumberOfPages = mNumberOfValues / MAXCELL;
			else
				mNumberOfPages = (mNumberOfValues / MAXCELL) + 1;
			
			// With no values and no graph, one empty page is kept so the [0] lookups in draw stay
			// valid; with a graph, the graph adds a page, and with no values it is the only one.
			if (mNumberOfPages == 0 && mGraph == null)
				mNumberOfPages = 1;
			else if (mGraph != null)
				mNumberOfPages ++;
			
			mStatisticValueIdx = new int[mNumberOfPages][];
			mStatisticPageIdx = new int[mNumberOfPages][];
			
			for (int i = 0; i < mNumberOfPages; i ++)
			{
				mStatisticValueIdx[i] = new int[MAXCELL];
				
				//if Graph --> do not list value pages in the last page
				if (mGraph == null || (mGraph != null && i < (mNumberOfPages - 1)))
				{
					for (int j = 0; j < MAXCELL; j ++)
					{
						if ((i * MAXCELL + j) < mNumberOfValues)
						{
							mStatisticValueIdx[i][j] = i * MAXCELL + j;
						}
						else
							mStatisticValueIdx[i][j] = - 1;
					}
				}
				
				mStatisticPageIdx[i] = new int[2];
				// Page i spans (i+1)*W to (i+2)*W; the shortening below may cut its end.
				mStatisticPageIdx[i][0] = (mPage_Width * (i + 1));
				mStatisticPageIdx[i][1] = (mPage_Width * (i + 2));
			}
			
			mCurrentPage = 1;
			// One extra page width on each side stays blank, so scrolling past the first or last
			// page shows white instead of reading outside the image.
			mImage_Width = (mNumberOfPages + 2) * mPage_Width;
			
			if (mViewMode == 1)
			{
				// A portrait remainder of 1 or 2 values fits in half a page, so the last value
				// page is cut to W/2. With a graph, the graph page is moved to start at that
				// shortened end.
				if (value_rest != 0 && value_rest <= (MAXCELL / 2))
				{
					//Max value mPage_Width_Half is allowed on last page
					if (mGraph == null && mNumberOfPages > 1)
					{
						mStatisticPageIdx[mNumberOfPages - 1][1] -= mPage_Width_Half;
					}
					else if (mGraph != null && mNumberOfPages > 2)
					{
						mStatisticPageIdx[mNumberOfPages - 2][1] -= mPage_Width_Half;
						mStatisticPageIdx[mNumberOfPages - 1][0] = mStatisticPageIdx[mNumberOfPages - 2][1];
						mStatisticPageIdx[mNumberOfPages - 1][1] = mStatisticPageIdx[mNumberOfPages - 1][0] + mPage_Width;
					}
				}
				
				//Last Idx
				if (mGraph == null)
				{
					// mTable_End is where the values stop and where drawGraph draws the graph.
					mTable_End = mStatisticPageIdx[mNumberOfPages - 1][1];
				}
				else
				{
					if (mNumberOfPages > 1)
					{
						//graph if last page
						mTable_End = mStatisticPageIdx[mNumberOfPages - 2][1];
					}
					else
					{
						// A graph-only overlay places the graph at the start of its single page.
						mTable_End = mStatisticPageIdx[mNumberOfPages - 1][0];
					}
					
				}
			}
			else if (mViewMode == 2 && value_rest != 0)
			{
				// Landscape cuts the unused thirds: a remainder of 1 removes two thirds and a
				// remainder of 2 removes one.
				mStatisticPageIdx[mNumberOfPages - 1][1] -= mPage_Width_Drittle * (MAXCELL - value_rest);
				mTable_End = mStatisticPageIdx[mNumberOfPages - 1][1];
			}
			else
			{
				mTable_End = mStatisticPageIdx[mNumberOfPages - 1][1];
			}
		}
		
		public virtual void setViewMode()
		{
			if (mViewMode == 1)
			{
				MAXCELL = 4;
				mOffset = mMenuOffset;
				createPotraitTable();
			}
			else if (mViewMode == 2)
			{
				MAXCELL = 3;
				mOffset = mMenuOffset + mLandscapeOffset;
				createLandscapeTable();
			}
			else
			{
				// An unknown mode is logged and portrait is forced so the geometry arrays still
				// get built.
				Log.logErrorNoUi(getClass().getName() + "55: Orientation unknown! == " + mViewMode);
				mViewMode = 1;
				MAXCELL = 4;
				createPotraitTable();
			}
		}
		
		public virtual void setGraph()
		{
			mOpenTrack = Application.getInstance().getTrack().getOpenedTrackApp();
			// A graph is added only for an open track with points, altitude info and an altitude
			// range. It reads mInnerRect, so setViewMode must have run, and its height is reduced
			// by FONT_SIZE_HUGEST.
			if (mOpenTrack != null && mOpenTrack.getTrackPointCount() > 0 && mOpenTrack.containsAltitudeInfo() && mOpenTrack.hasAltRange())
			{
				mGraph = new TrackGraph(mOpenTrack, mInnerRect[0], mInnerRect[1], mInnerRect[2], mInnerRect[3] - FONT_SIZE_HUGEST, 0, null);
				
				// The page count changes with the graph, so the image is dropped to be rebuilt.
				mStatisticImage = null;
			}
			else
			{
				if (mGraph != null)
				{
					mGraph = null;
					mStatisticImage = null;
				}
			}
		}
		
		public virtual void createPotraitTable()
		{
			MenuBarItem item = null;
			Image icon = null;
			int menu_width = 0;
			int iWidth = mWidth;
			// The icon row sits one pixel below the outer top.
			int iHight = mOverlayStartY - mOffset + 1;
			
			mIcon = new int[mNumberOfItems * 2];
			
			for (int i = 0; i < mNumberOfItems; i ++)
			{
				item = mItems[i];
				icon = item.getIcon();
				// Icons are laid out right to left. Example with a 480-wide screen and two 40x40
				// icons: HIGHT_PLUS is 45, iWidth is 460, the first x is 415, menu_width becomes
				// 105 and the second x is 355.
				if (i == 0)
				{
					HIGHT_PLUS = icon.getHeight() + 5;
					menu_width = HIGHT_PLUS;
					iWidth -= (icon.getWidth() / 2);
					mIcon[i * 2] = iWidth - HIGHT_PLUS;
				}
				else
				{
					menu_width += (int) (icon.getWidth() * 1.5);
					mIcon[i * 2] = iWidth - menu_width;
				}
				
				
				mIcon[i * 2 + 1] = iHight;
				initIcon(item, mIcon[i * 2], mIcon[i * 2 + 1]);
			}


            mOuterRect = new int[9];
            mOuterRect[0] = 0;
            mOuterRect[1] = mOverlayStartY - mOffset;
            mOuterRect[2] = mWidth;
            mOuterRect[3] = mHight - mOuterRect[1];
            // Continuing the example: [4] = 480-105-20 = 355, the leftmost icon's x; [5] = [1]+27;
            // [6] = 355-29 = 326.
            mOuterRect[4] = mWidth - menu_width - (icon.getWidth() / 2);
            mOuterRect[5] = mOuterRect[1] + (HIGHT_PLUS * 600) / SCALE;
            mOuterRect[6] = mOuterRect[4] - (HIGHT_PLUS * 666) / SCALE;
            mOuterRect[7] = OUTER_BAR;
            mOuterRect[8] = mOuterRect[1] + HIGHT_PLUS - 3;
			
			
			mInnerRect = new int[6];
			// 2% side margins, for example 480*20/1000 = 9 px.
			mInnerRect[0] = (mWidth * OUTER_BAR) / SCALE;
			mInnerRect[1] = mOuterRect[1] + HIGHT_PLUS;
			mInnerRect[2] = mWidth - mInnerRect[0] - mInnerRect[0];
			// Portrait subtracts mOffset, which equals mMenuOffset here, from the bottom.
			mInnerRect[3] = mHight - mInnerRect[1] - mOffset;
			mInnerRect[4] = (mInnerRect[0] + mInnerRect[2]);
			mInnerRect[5] = (mInnerRect[1] + mInnerRect[3]);
			
			mTableLineHor = new int[4];
			mTableLineHor[0] = mInnerRect[0];
			// Screen y of the table's middle row; pointerPressed uses it to split top and bottom
			// cells.
			mTableLineHor[1] = (mInnerRect[1] + (mInnerRect[3] / 2));
			mTableLineHor[2] = (mWidth - mInnerRect[0]);
			mTableLineHor[3] = mTableLineHor[1];
			
			mTableLineVer = new int[4];
			// Screen x of the vertical midline; pointerPressed uses it to split the left and right
			// cells.
			mTableLineVer[0] = (mWidth / 2);
			mTableLineVer[1] = mInnerRect[1];
			mTableLineVer[2] = mTableLineVer[0];
			mTableLineVer[3] = (mTableLineVer[1] + mInnerRect[3]);
			
			mPage_Height = (mInnerRect[3]) - 0;
			mPage_Width = mInnerRect[2];
			mPage_Width_Half = mPage_Width / 2;
			mPage_Height_Half = mPage_Height / 2;
			mPage_Width_Drittle = 0;
			mPage_Width_TwoDrittle = 0;
			mString = new int[17];
			
			//Value text paramters
			mString[0] = (mPage_Width_Half / 3);
			mString[1] = 0;
			mString[2] = mString[0];
			mString[3] = mString[1] + mPage_Height_Half;
			mString[4] = mString[0] + mPage_Width_Half;
			mString[5] = mString[1];
			mString[6] = mString[4];
			mString[7] = mString[3];
			mString[8] = 5;
			mString[9] = mString[8] + mPage_Width_Half;
			// Cell icons sit 5 px into each column, centred in a half row using the height of the
			// last menu icon, the one the loop left in icon.
			mString[10] = ((mPage_Height_Half - icon.getHeight()) / 2);
			mString[11] = (mString[10]) + mPage_Height_Half;
			mString[12] = mPage_Width_Half / 4 + mAlignXName;
			mString[13] = mString[12] + mPage_Width_Half;
			mString[14] = (mPage_Height_Half) - mAlignYName;
			mString[15] = (mPage_Height) - mAlignYName;
		}
		
		/// <summary>
		/// Same menu and outer layout as portrait, but the table is a single row of three cells.
		/// </summary>
		public virtual void createLandscapeTable()
		{
			MenuBarItem item = null;
			Image icon = null;
			int menu_width = 0;
			int iWidth = mWidth;
			int iHight = mOverlayStartY - mOffset + 1;
			
			mIcon = new int[mNumberOfItems * 2];
			
			for (int i = 0; i < mNumberOfItems; i ++)
			{
				item = mItems[i];
				
				icon = item.getIcon();
				if (i == 0)
				{
					HIGHT_PLUS = icon.getHeight() + 5;
					menu_width = HIGHT_PLUS;
					iWidth -= icon.getWidth() / 2;
					mIcon[i * 2] = iWidth - HIGHT_PLUS;
				}
				else
				{
					menu_width += (int) (icon.getWidth() * 1.5);
					mIcon[i * 2] = iWidth - menu_width;
				}
				
				
				mIcon[i * 2 + 1] = iHight;
				initIcon(item, mIcon[i * 2], mIcon[i * 2 + 1]);
			}

            mOuterRect = new int[9];
            mOuterRect[0] = 0;
            mOuterRect[1] = mOverlayStartY - mOffset;
            mOuterRect[2] = mWidth;
            mOuterRect[3] = mHight - mOuterRect[1];
            mOuterRect[4] = mWidth - menu_width - (icon.getWidth() / 2);
            mOuterRect[5] = mOuterRect[1] + (HIGHT_PLUS * 600) / SCALE;
            mOuterRect[6] = mOuterRect[4] - (HIGHT_PLUS * 666) / SCALE;
            mOuterRect[7] = OUTER_BAR;
            mOuterRect[8] = mOuterRect[1] + HIGHT_PLUS - 3;
			
			mInnerRect = new int[6];
			mInnerRect[0] = mWidth * OUTER_BAR / SCALE;
			mInnerRect[1] = (mOuterRect[1] + HIGHT_PLUS);
			mInnerRect[2] = mWidth - mInnerRect[0] - mInnerRect[0];
			// Landscape subtracts mMenuOffset, while mOffset also includes mLandscapeOffset.
			mInnerRect[3] = mHight - mInnerRect[1] - mMenuOffset;
			mInnerRect[4] = ((mInnerRect[0]) + (mInnerRect[2]));
			mInnerRect[5] = (mInnerRect[1] + mInnerRect[3]);
			
			mTableLineVer = new int[4];
			mTableLineVer[0] = (mWidth / 2);
			mTableLineVer[1] = mInnerRect[1];
			mTableLineVer[2] = mTableLineVer[0];
			mTableLineVer[3] = (mTableLineVer[1] + mInnerRect[3]);
			
			mPage_Height = mInnerRect[3];
			mPage_Width = mInnerRect[2];
			mPage_Height_Half = 0;
			mPage_Width_Half = 0;
			// Integer thirds; for example W=780 gives 260 and 520.
			mPage_Width_Drittle = mPage_Width / 3;
			mPage_Width_TwoDrittle = (mPage_Width * 2) / 3;
			mString = new int[14];
			
			//Value text paramters
			mString[0] = (mPage_Width_Drittle / 2);
			mString[1] = 0;
			mString[2] = mString[0] + mPage_Width_Drittle;
			mString[3] = mString[1];
			mString[4] = mString[0] + mPage_Width_TwoDrittle;
			mString[5] = mString[1];
			mString[6] = (mPage_Width_Drittle * 50) / SCALE;
			mString[7] = (mString[6] + mPage_Width_Drittle);
			mString[8] = (mString[7] + mPage_Width_Drittle);
			mString[9] = (mPage_Height - icon.getHeight()) / 2;
			mString[10] = (mPage_Width_Drittle / 4) + mAlignXName;
			mString[11] = (mString[10] + mPage_Width_Drittle);
			mString[12] = (mString[11] + mPage_Width_Drittle);
			mString[13] = mPage_Height - ((mPage_Height * 100) / SCALE);
		}
		
		public virtual void initIcon(MenuBarItem _item, int _x, int _y)
		{
			_item.setEnabled(true);
			// The click region is the icon's bounds at its drawn position; pointerPressed tests
			// it.
			_item.initClickRegion(_x, _y, _x + _item.getIcon().getWidth(), _y + _item.getIcon().getHeight());
		}
		
		public  override string ToString()
		{
			return "Statistic";
		}
		
		/// <summary>
		/// Scrolls the off-screen image horizontally with the finger, then on release eases to the
		/// neighbouring page or back, and commits the page change.
		/// </summary>
		public class MoveAnimation:Animation
		{
			public int mScrollPosX;
			
			public long mLastTime;
			public long mCurrTime;
			
			public int mXDrawLast;


            new public bool mStopAnimation;
            /// <summary>
            /// pointerDragged passes the same overlay for both This and mOuter.
            /// </summary>
            new public StatisticOverlay This;
            public AnimationValueTranslator mValueTranslator;
			
			private void initMembers()
			{
				mScrollPosX = 0;
				mLastTime = 0;
				mCurrTime = 0;
				mXDrawLast = - 1;
				mStopAnimation = false;
				This = null;
			}
			
			private StatisticOverlay mOuter;
			/// <summary>
			/// The base gets 15 or 30 depending on a PhoneInfo flag check.
			/// </summary>
			public MoveAnimation(StatisticOverlay _overlay, int _x, int _y, int _width, int _height, int _duration, int _mode, StatisticOverlay _outer):base(_x, _y, _width, _height, PhoneInfo.getPhone().IsFlagSet(16) ? 15 : 30, _duration, _mode, true)
			{
				initMembers();
				this.mOuter = _outer;
				This = _overlay;
				mHasFg = false;
				mDragEnabled = true;
				mStopAnimation = false;
			}
			
			public override bool hasFrame()
			{
				// In mode 3 the base is advanced but the animation is forced alive and repeating,
				// so it lasts as long as the drag.
				if (mDurationMode == 3)
				{
					base.hasFrame();
					mAlive = true;
					mOnce = false;
					return true;
				}
				return base.hasFrame();
			}
			
			public override void draw(Graphics _g)
			{
				// No translator exists until stopSmooth; before that mScrollPosX follows the
				// finger from animate, and afterwards cosine progress interpolates from the
				// release point to the target.
				if (mValueTranslator != null)
				{
					double dx = getProgressCos();
					mScrollPosX = mValueTranslator.getValue(dx);
				}
				
				// A positive scroll moves the source window left toward the previous page, and a
				// negative one moves it right; the blank margins cover the overshoot at the ends.
				_g.drawRegion(mOuter.mStatisticImage, mOuter.mStatisticPageIdx[mOuter.mCurrentPage - 1][1] - mOuter.mPage_Width - mScrollPosX, 0, mOuter.mPage_Width, mOuter.mPage_Height, Graphics.TOP | Graphics.HCENTER, This.mInnerRect[0], This.mInnerRect[1], Graphics.TOP | Graphics.LEFT);
				
			}
			
			public override java.lang.Runnable release()
			{
				java.lang.Runnable ret = base.release();
				
				// Negative scroll (finger moved left) commits the next page and positive scroll
				// commits the previous one, bounded by the first and last page.
				if (mScrollPosX < 0)
				{
					//To the next show page
					if (This.mCurrentPage < This.mNumberOfPages)
					{
						This.mCurrentPage ++;
					}
				}
				else if (mScrollPosX > 0)
				{
					if (This.mCurrentPage > 1)
					{
						//To the last show page
						This.mCurrentPage --;
					}
				}
				
				This.mAnimation = false;
				
				// Resetting the clock gives the user a full slide period before the next automatic
				// advance.
				This.mThreadClock = 0;
				
				return ret;
			}
			
			public virtual void animate(int _x)
			{
				mCurrTime = pelvabex.gui.Animation.time();
				mScrollPosX = _x - mOuter.mDraggedX;
				int xdiff = _x - mXDrawLast;
				// Redraws only when at least 30 ms have passed or the finger moved more than 6 px
				// (36 = 6*6), which limits repaint rate.
				if (((mCurrTime - mLastTime > 30) || (xdiff * xdiff > 36)))
				{
					mLastTime = mCurrTime;
					mXDrawLast = _x;
					run();
				}
			}
			
			public virtual void stopSmooth()
			{
				int begin = mScrollPosX;
				int end = 0;
				
				// The target is the span of the page being entered. Example with W=460 on page 1
				// of 3 after dragging -100: end is -460. Otherwise end stays 0 and the window
				// snaps back.
				if (mScrollPosX < 0 && mOuter.mCurrentPage != mOuter.mNumberOfPages)
				{
					end = - (This.mStatisticPageIdx[This.mCurrentPage][1] - This.mStatisticPageIdx[This.mCurrentPage][0]);
				}
				else if (mScrollPosX > 0 && mOuter.mCurrentPage != 1)
				{
					end = (This.mStatisticPageIdx[This.mCurrentPage - 1][1] - This.mStatisticPageIdx[This.mCurrentPage - 1][0]);
				}
				
				
				mValueTranslator = new AnimationValueTranslator(begin, end);
				
				// The duration is proportional to the remaining distance; 360 in that example.
				int diff = System.MathJava.abs(end - begin);
				setDuration(diff, 2);
				run();
			}
			
			public override void pointerPressed(int x, int y)
			{
				//Handled in parent overlay
			}
			
			public override void pointerDragged(int _x, int _y)
			{
				// Leaving the table vertically ends the drag once and starts the snap, and
				// mStopAnimation ignores further moves.
				if ((_y < This.mInnerRect[1] || _y > This.mInnerRect[5]) && (!mStopAnimation))
				{
					This.mHasPressedImage = false;
					mStopAnimation = true;
					stopSmooth();
				}
				else if (!mStopAnimation)
				{
					animate(_x);
				}
			}
			
			public override void pointerReleased(int x, int y)
			{
				stopSmooth();
			}
			
		}
		
		public class Timer_TimerTask:TimerTask
		{
			private StatisticOverlay mOverlay;
			public Timer_TimerTask(StatisticOverlay _overlay)
			{
				this.mOverlay = _overlay;
			}
			public override void  run()
			{
				// The Timer runs this on its own background thread, so process shares the
				// overlay's fields with the UI thread's pointer handlers.
				mOverlay.process();
			}
		}
	}
}
