/*
 * Shows statistic values as a horizontally swipeable, paged table, which can be preceded by an
 * altitude graph of the opened track. The table is drawn into one wide off-screen image, and one
 * frame-wide window of it is copied to the screen. createTable sizes the table, lays out the slots
 * and computes each page's x offset in mPageMarker. draw repaints the image only when mChanged is
 * set or the image was dropped, then copies the window at mPageMarker[mPageIdx]. Once a drag
 * passes the threshold, a MoveAnimation moves that window with the finger, snaps it to a page and
 * steps mPageIdx. Page changes reach observers as {page number, page count, self-repaint flag}.
 */
using System;
using pelvabex.gui;
using pelvabex.statistic.helper;
using pelvabex.track;
using pelvabex.location;
using javax.microedition.lcdui;
using shared.valderen.location;

namespace pelvabex.statistic.gui.renderitems {
	public class StatisticValueImg : RenderItem {
		/// <summary>
		/// callChanged marks the observable as changed just before notifyPageObserver notifies the
		/// observers.
		/// </summary>
		public class PageObservable : pelvabex.util.Observable {
			public PageObservable() {
			}

			public virtual void callChanged() {
				this.setChanged();
			}
		}

		public class MoveAnimation : pelvabex.gui.Animation {
			private Position mFrame;
			/// <summary>
			/// In the only construction shown, this field and This both receive the same owning
			/// image.
			/// </summary>
			private StatisticValueImg This_xx_StatisticValueImg_0;
			public int mScrollPosX;
			public long mLastTime;
			public long mCurrTime;
			public int mXDrawLast;
			public bool mStopAnimation;
			public pelvabex.gui.AnimationValueTranslator mValueTranslator;
			public StatisticValueImg This;

			private void initMembers() {
				mScrollPosX = 0;
				mLastTime = 0L;
				mCurrTime = 0L;
				mXDrawLast = -1;
				mStopAnimation = false;
				mValueTranslator = null;
				This = null;
			}

			public MoveAnimation(StatisticValueImg _image, int _x, int _y, int _width, int _height, int _duration, int _mode, Position mFrame, StatisticValueImg This_xx_StatisticValueImg_0) : base(_x, _y, _width, _height, pelvabex.apps.common.PhoneInfo.getPhone().IsFlagSet(16) ? 15 : 30, _duration, _mode, true) {
				initMembers();
				this.mFrame = mFrame;
				this.This_xx_StatisticValueImg_0 = This_xx_StatisticValueImg_0;
				This = _image;
				mHasFg = false;
				mDragEnabled = true;
				mStopAnimation = false;
			}

			public override bool hasFrame() {

				// Duration mode 3 is the mode pointerDragged starts with. It keeps the animation
				// alive and repeating while the finger drags. stopSmooth switches to mode 2 so
				// that the base logic can finish the animation.
				if (mDurationMode == 3) {
					base.hasFrame();
					mAlive = true;
					mOnce = false;
					return true;
				}

				else
					return base.hasFrame();
			}

			public override bool needBg() {
				return false;
			}

			public override void draw(Graphics _g) {
				if (mValueTranslator != null) {
					// Once stopSmooth has set a translator, the offset eases from the release
					// position to the snap target along cosine progress.
					double b = this.getProgressCos();
					mScrollPosX = mValueTranslator.getValue(b);
				}
				// The source x is the page offset minus the drag offset, so dragging right (a
				// positive offset) reveals content to the left of the current page.
				_g.drawRegion(This.mImage, This_xx_StatisticValueImg_0.mPageMarker[This_xx_StatisticValueImg_0.mPageIdx] - mScrollPosX, 0, This.mFrame.mWidth, mFrame.mHeight, 4, This.mFrame.mStart_XPosition, This.mFrame.mStart_YPosition, 5);
			}

			public override java.lang.Runnable release() {
				java.lang.Runnable b = base.release();
				// A negative offset is a leftward drag and advances to the next page, but not past
				// the last page. A positive offset goes back, but not before page 0.
				if ((mScrollPosX < 0) && (This.mPageIdx < This.mNumberOfPages - 1)) {
					This_xx_StatisticValueImg_0.mPageIdx++;
					This_xx_StatisticValueImg_0.notifyPageObserver(false);
				} else if ((mScrollPosX > 0) && (This.mPageIdx > 0)) {
					This_xx_StatisticValueImg_0.mPageIdx--;
					This_xx_StatisticValueImg_0.notifyPageObserver(false);
				}
				// Clears the flag so that isAnimated reports false after the release.
				This.mAnimation = false;
				return b;
			}

			public virtual void animate(int _x) {
				mCurrTime = Animation.time();
				mScrollPosX = _x - This.mPressedXAt;
				int count = _x - mXDrawLast;
				// Redraws are throttled to moments when more than 30 time units have passed or the
				// finger has moved more than 6 pixels (36 is 6 squared). mXDrawLast starts at -1,
				// so the first call usually draws.
				if ((mCurrTime - mLastTime > 30) || (count * count > 36)) {
					mLastTime = mCurrTime;
					mXDrawLast = _x;
					this.run();
				}
			}

			public virtual void stopSmooth() {
				// c is the target offset: minus one frame width for the next page, plus one for
				// the previous page, or 0 to snap back. Near the table end the step is cut short
				// so that it matches setPageMarker. With width 240, mTableBegin 240, page 0 and
				// mTableEnd 600, d is 480 and c becomes -(600-480) = -120.
				int b = mScrollPosX;
				int c = 0;
				int d = 0;
				if ((mScrollPosX < 0) && (This.mPageIdx < This.mNumberOfPages - 1)) {
					c -= This.mFrame.mWidth;
					d = This.mTableBegin + (This.mPageIdx + 1) * This.mFrame.mWidth;
					if (d + This.mFrame.mWidth >= This.mTableEnd + 10) {
						if (d < This_xx_StatisticValueImg_0.mTableEnd - 10) {
							c = 0;
							c -= (This.mTableEnd - d);
						}
					}
				} else if ((mScrollPosX > 0) && (This.mPageIdx > 0)) {
					c += This.mFrame.mWidth;
					d = (This.mPageIdx + 1) * This.mFrame.mWidth;
					if (d + This.mFrame.mWidth >= This.mTableEnd + 10) {
						if (d < This_xx_StatisticValueImg_0.mTableEnd - 10) {
							c = 0;
							c += (This.mTableEnd - d);
						}
					}
				}
				mValueTranslator = new AnimationValueTranslator(b, c);
				// The duration equals the pixel distance, so a longer remaining slide takes
				// proportionally longer.
				int duration = MathJava.abs(c - b);
				setDuration(duration, 2);
				this.run();
			}

			public override void pointerPressed(int x, int y) {
			}

			public override void pointerDragged(int _x, int _y) {
				// Leaving the frame's vertical band ends the drag. The animation snaps, and
				// further drag events are ignored.
				if (((mFrame.mStart_YPosition > _y) || (_y > mFrame.mEnd_YPosition)) && (!mStopAnimation)) {
					This.mHasPressedImage = false;
					mStopAnimation = true;
					this.stopSmooth();
				} else if (!mStopAnimation) {
					this.animate(_x);
				}
			}

			public override void pointerReleased(int x, int y) {
				this.stopSmooth();
			}
		}

		public pelvabex.gui.CanvasLayer mCanvasLayer;
		public Image mImage;
		public IStatisticProvider mStatisticProvider;
		public StatisticValueSlot[] mSlots;
		public shared.valderen.track.Track mOpenTrack;
		public TrackGraph mGraph;
		public PageObservable mPageObservable;
		public int mTableWidth;
		/// <summary>
		/// mTableBegin is the left margin, one frame width. mTableEnd is the x where slot content
		/// ends. mTableWidth is the width of the whole image.
		/// </summary>
		public int mTableBegin;
		public int mTableEnd;
		public int mNumberOfValues;
		/// <summary>
		/// mPageMarker holds the x offset into mImage where each page's window starts.
		/// </summary>
		public int[] mPageMarker;
		public int mPageIdx;
		public int mNumberOfPages;
		public const int PORTRAIT_VIEW = 4;
		public const int LANDSCAPE_VIEW = 3;
		public int mCurViewMode;
		public int mFontSize;
		public int mPressedXAt;
		public int mPressedYAt;
		public const int THRESHOLD = 60;
		public bool mShortName;
		public bool mAnimation;
		public bool mHasPressedImage;
		public bool mIsHoldingImage;
		public bool mChanged;

		private void initMembers() {
			mCanvasLayer = null;
			mImage = null;
			mStatisticProvider = null;
			mSlots = null;
			mOpenTrack = null;
			mGraph = null;
			mPageObservable = null;
			mTableWidth = 0;
			mTableBegin = 0;
			mTableEnd = 0;
			mNumberOfValues = 0;
			mPageMarker = null;
			mPageIdx = 0;
			mNumberOfPages = 0;
			// Starts at 1, which is neither named constant, so the first setViewMode call rebuilds
			// the table. Mode 1 lays slots out two per column, and any other mode uses three
			// columns per page.
			mCurViewMode = 1;
			mFontSize = 0;
			mPressedXAt = 0;
			mPressedYAt = 0;
			mShortName = false;
			mAnimation = false;
			mHasPressedImage = false;
			mIsHoldingImage = false;
			// Starts true so that the first draw renders the table.
			mChanged = true;
		}

		public StatisticValueImg(CanvasLayer _layer) {
			initMembers();
			mCanvasLayer = _layer;
			mStatisticProvider = StatisticProvider.getInstance();
			mPageObservable = new PageObservable();
		}

		public override void setEnabled(bool _enable) {
			base.setEnabled(_enable);
			if (mImage != null) {
				// Dropping the image makes the next draw re-create it and repaint it fully.
				mImage = null;
			}
		}

		public override void draw(Graphics _g) {
			// The image spans the whole table width, so changing page only changes the source
			// offset.
			if (mImage == null) {
				try {
					mImage = Image.createImage(mTableWidth, mFrame.mHeight);
				} catch (Exception) {
				}
				mChanged = true;
			}
			if (mChanged) {
				mChanged = false;
				Graphics a_graph = mImage.getGraphics();
				{
					Graphics graph = a_graph;
					graph.setColor(mBG_Colour);
					graph.fillRect(0, 0, mTableWidth, mFrame.mHeight);
					Position pos = null;
					int realStatCount;
					int graphWidth;
					Coordinate coord;
					int i;
					if (mCurViewMode == 1) {
						realStatCount = 0;
						graphWidth = 0;
						if (mGraph != null) {
							coord = pelvabex.apps.common.Application.getInstance().getMap().getLocation();
							if ((coord != null) && (mOpenTrack != null)) {
								// The graph's cursor is the track distance at the map's current
								// location, or 0 when there is no location or no track.
								mGraph.setPos(mOpenTrack.mTrackStatistic.getTrackLength(coord));
							} else {
								mGraph.setPos(0f);
							}
							// The graph fills the start of the table. Every slot position and grid
							// line is then shifted right by the graph's width.
							mGraph.draw(mTableBegin, LANDSCAPE_VIEW, graph);
							graphWidth = mGraph.getWidth();
						}
						for (i = 0; i < mNumberOfValues; i++) {
							if (mSlots[i] != null) {
								pos = mSlots[i].getImagePosition();
								mSlots[i].draw(mShortName, mFontSize, pos.mStart_XPosition + graphWidth, pos.mStart_YPosition, graph);
								realStatCount++;
							}
						}
						graph.setColor(COLOUR_GRAY);
						graph.drawLine(mTableBegin + graphWidth, mFrame.mHeight / 2, mTableEnd + graphWidth, mFrame.mHeight / 2);
						// Only every second slot starts a new column in the two-row layout, so
						// separators are drawn at even indices.
						for (i = 0; i < mNumberOfValues; i += 2) {
							if (mSlots[i] != null) {
								pos = mSlots[i].getImagePosition();
								graph.drawLine(pos.mStart_XPosition + graphWidth, 0, pos.mStart_XPosition + graphWidth, mFrame.mHeight);
							}
						}
						graph.drawLine(mTableEnd + graphWidth, 0, mTableEnd + graphWidth, mFrame.mHeight);
					} else {
						for (i = 0; i < mNumberOfValues; i++) {
							if (mSlots[i] != null) {
								pos = mSlots[i].getImagePosition();
								if (mSlots[i] != null)
									mSlots[i].draw(mShortName, mFontSize, pos.mStart_XPosition, pos.mStart_YPosition, graph);
							}
						}
						graph.setColor(COLOUR_GRAY);
						for (i = 0; i < mNumberOfValues; i++) {
							pos = mSlots[i].getImagePosition();
							graph.drawLine(pos.mStart_XPosition, 0, pos.mStart_XPosition, mFrame.mHeight);
						}
						graph.drawLine(mTableEnd, 0, mTableEnd, mFrame.mHeight);
					}
				}
			}
			_g.drawRegion(mImage, mPageMarker[mPageIdx], 0, mFrame.mWidth, mFrame.mHeight, 4, mFrame.mStart_XPosition, mFrame.mStart_YPosition, 5);
		}

		public virtual void swap() {
			bool fsRepaint = false;
			if (mNumberOfPages <= 1) {
				fsRepaint = false;
				mPageIdx = 0;
			}
			else {
				mChanged = true;
				fsRepaint = true;
				int resCount;
				// Steps forward cyclically: with 3 pages, index 2 wraps to 0. With a single page,
				// the index resets and nothing is repainted.
				if (mPageIdx >= mPageMarker.Length - 1) resCount = 0; else resCount = mPageIdx = mPageIdx + 1;
				this.mPageIdx = resCount;
			}
			if ((fsRepaint) && (mCanvasLayer != null)) {
				notifyPageObserver(true);
				repaint();
			}
		}

		public virtual void repaint() {
			if (mFrame != null)
				mCanvasLayer.repaint(mFrame.mStart_XPosition, mFrame.mStart_YPosition, mFrame.mWidth, mFrame.mHeight);
		}

		public virtual void createTable() {
			if (mImage != null) {
				mImage = null;
			}
			// The page count is the ceiling of values per page. rest trims the unused width of a
			// partial last page. With frame width 240 in mode 1 and 5 values: 2 pages, rest 120,
			// mTableWidth 960, mTableBegin 240, mTableEnd 600. In the other mode, 4 values leave
			// rest = 240*2/3 = 160.
			object[] vals = mStatisticProvider.getStatistcValues(1).toArray();
			mNumberOfValues = vals.Length;
			int numberElement = 0;
			Position frame = new Position();
			if (mCurViewMode == 1) {
				numberElement = 4;
				frame.setPosition(0, 0, mFrame.mWidth / 2, mFrame.mHeight / 2);
			} else {
				numberElement = 3;
				frame.setPosition(0, 0, mFrame.mWidth / 3, mFrame.mHeight);
			}
			int rest = 0;
			if (mNumberOfValues % numberElement == 0) {
				mNumberOfPages = mNumberOfValues / numberElement;
			} else {
				mNumberOfPages = (mNumberOfValues / numberElement) + 1;
				if (mCurViewMode == 1) {
					rest = (mNumberOfValues % numberElement <= 2) ? mFrame.mWidth / 2 : 0;
				} else {
					rest = mFrame.mWidth * (numberElement - (mNumberOfValues % numberElement)) / numberElement;
				}
			}
			mTableWidth = (mNumberOfPages + 2) * mFrame.mWidth;
			mTableBegin = mFrame.mWidth;
			mTableEnd = mTableWidth - mFrame.mWidth - rest;
			setGraph();
			// With no values and no graph there is still one page. A graph adds one page and one
			// frame width for itself.
			if ((mNumberOfPages == 0) && (mGraph == null)) {
				mNumberOfPages = 1;
			} else if (mGraph != null) {
				mNumberOfPages++;
				mTableWidth += mFrame.mWidth;
			}
			mSlots = StatisticValueSlotFactory.getInstance().createSlots(mSlots, vals, frame);
			// Must run after the page count and slots are final. It also resets mPageIdx to 0.
			setPageMarker();
			notifyPageObserver(false);
			int step_X;
			int step_Y;
			int i;
			if (mCurViewMode == 1) {
				// In mode 1, an even index opens a new column half a frame further right in the
				// top row, and an odd index takes the bottom row of the same column. With width
				// 240, slots 0 and 1 sit at x 240 and slot 2 at x 360.
				step_X = mTableBegin - mFrame.mWidth / 2;
				step_Y = 0;
				for (i = 0; i < mNumberOfValues; i++) {
					if (i % 2 == 0) {
						step_X += mFrame.mWidth / 2;
						step_Y = 0;
					} else {
						step_Y = mFrame.mHeight / 2;
					}
					if (mSlots[i] != null)
						mSlots[i].setImagePosition(step_X, step_Y, mFrame.mWidth / 2, mFrame.mHeight / 2);
				}
			} else {
				step_X = mTableBegin;
				for (
					i = 0; i < mNumberOfValues; i++) {
					if (mSlots[i] != null)
						mSlots[i].setImagePosition(step_X, 0, mFrame.mWidth / 3, mFrame.mHeight);
					// mTableBegin equals the frame width, so each step is one third of a page.
					step_X += (mTableBegin / 3);
				}
			}
		}

		public override bool pointerPressed(int x, int y) {
			// Only presses inside the frame's vertical band are claimed. The press point becomes
			// the drag origin and the hit-test point for getPressedValue.
			if ((mFrame.mStart_YPosition <= y) && (y <= mFrame.mEnd_YPosition)) {
				mPressedXAt = x;
				mPressedYAt = y;
				mHasPressedImage = true;
				mIsHoldingImage = true;
				return true;
			}

			else {
				mHasPressedImage = false;
				mIsHoldingImage = false;
				return false;
			}
		}

		public override bool pointerDragged(int x, int y) {
			int count = x - mPressedXAt;
			// The squared horizontal distance must exceed 60, so the finger has to move at least 8
			// pixels (64). A new MoveAnimation starts only when no current animation is alive.
			// Duration 10000 in mode 3 keeps it running until stopSmooth.
			if (count * count > THRESHOLD) {
				mIsHoldingImage = false;
				if (mHasPressedImage) {
					Animation move = (Animation) pelvabex.gui.GuiMaster.getInstance().mLayerCanvas.getCurrentAnimation();
					if ((move == null) || (!move.isAlive())) {
						mAnimation = true;
						move = new MoveAnimation(this, mFrame.mStart_XPosition, mFrame.mStart_YPosition, mFrame.mWidth, mFrame.mHeight, 10000, 3, mFrame, this);
						pelvabex.gui.GuiMaster.getInstance().mLayerCanvas.setAnimation(move);
					}
					return true;
				}

				else
					return false;
			}

			else {
				return false;
			}
		}

		public override bool pointerReleased(int x, int y) {
			// Not consumed. Releasing ends holding, and the animation's own pointerReleased does
			// the snap.
			mIsHoldingImage = false;
			return false;
		}

		public virtual void setViewMode(int _mode) {
			if (mCurViewMode != _mode) {
				mCurViewMode = _mode;
				createTable();
			}
		}

		public virtual void setShortName(bool _enable) {
			mShortName = _enable;
		}

		public virtual void setFontSize(int _size) {
			mFontSize = _size;
		}

		public virtual AStatisticValue getPressedValue() {
			// Only a press that has not yet turned into a drag or been released counts. The x is
			// moved into table coordinates by adding the current page offset.
			if (mIsHoldingImage) {
				int idx = -1;
				for (int i = 0; i < mNumberOfValues; i++) {
					if (mSlots[i].contains(mPageMarker[mPageIdx] + mPressedXAt, mPressedYAt - mFrame.mStart_YPosition)) {
						idx = i;
						break;
					}
				}
				return (idx < mNumberOfValues) && (idx != -1) ? mSlots[idx].getStatisticValue() : null;
			} else return null;
		}

		public virtual int getNumberOfPages() {
			return mNumberOfPages;
		}

		public virtual void registerObserver(pelvabex.util.Observer _observer) {
			mPageObservable.addObserver(_observer);
		}

		public virtual void unregisterObserver(pelvabex.util.Observer _observer) {
			mPageObservable.deleteObserver(_observer);
		}

		public virtual bool isAnimated() {
			return mAnimation;
		}

		public virtual bool isHolding() {
			return mIsHoldingImage;
		}

		public override void init() {
			if (mFrame != null) {
				createTable();
			}
		}

		/// <summary>
		/// Each page normally starts one frame width after the previous one, but a page that would
		/// reach past mTableEnd is shortened. With width 240, mTableBegin 240 and mTableEnd 600,
		/// the markers are 240 and 360. Pages past the content get mTableEnd when a graph exists,
		/// and 0 otherwise.
		/// </summary>
		public virtual void setPageMarker() {
			mPageIdx = 0;
			if (mSlots != null) {
				mPageMarker = new int[mNumberOfPages];
				mPageMarker[0] = mTableBegin;
				for (int i = 1; i < mPageMarker.Length; i++) {
					mPageMarker[i] = mPageMarker[i - 1] + mFrame.mWidth;
					if (mPageMarker[i] + mFrame.mWidth >= mTableEnd + 10) {
						if (mPageMarker[i] < mTableEnd - 10) {
							mPageMarker[i] = mPageMarker[i - 1] + (mTableEnd - mPageMarker[i]);
						} else if (mGraph != null) {
							mPageMarker[i] = mTableEnd;
						} else {
							mPageMarker[i] = 0;
						}
					}
				}
			} else {
				mPageMarker = new int[1];
				mPageMarker[0] = mTableBegin;
			}
		}

		public virtual void setGraph() {
			mOpenTrack = pelvabex.apps.common.Application.getInstance().getTrack().getOpenedTrackApp();
			// A graph is built only for an opened track with points, altitude info and an altitude
			// range. Adding or removing the graph drops mImage so that it is re-created at the new
			// width.
			if ((mOpenTrack != null) && (mOpenTrack.getTrackPointCount() > 0) && mOpenTrack.containsAltitudeInfo() && mOpenTrack.hasAltRange()) {
				mGraph = new TrackGraph(mOpenTrack, mFrame.mStart_XPosition, mFrame.mStart_YPosition, mFrame.mWidth, mFrame.mHeight - 30, 0, null);
				mImage = null;
			}

			else {
				if (mGraph != null) {
					mGraph = null;
					mImage = null;
				}
			}
		}

		public virtual void notifyPageObserver(bool _selfrepaint) {
			int a_selfrepaint = _selfrepaint ? 1 : 0;
			// The page number is 1-based: index 0 of 3 pages sends {1, 3, flag}.
			int[] page = new[] { (mPageIdx + 1), mNumberOfPages, a_selfrepaint };
			mPageObservable.callChanged();
			mPageObservable.notifyObservers(page);
		}
	}
}
