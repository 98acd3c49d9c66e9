using System;

using javax.microedition.lcdui;

namespace pelvabex.map
{
	using ClippingPath = shared.valderen.gui.ClippingPath;
	using GraphicsEx = valderen.gui.GraphicsEx;
	using Path = valderen.gui.Path;
	using Platform = valderen.platform.Platform;
	using Log = shared.valderen.util.Log;
	using MathUtil = shared.valderen.util.MathUtil;
	using Point2d = valderen.clustering.Point2d;
	using Track = shared.valderen.track.Track;
	using TrackPoint = shared.valderen.track.TrackPoint;
	using TrackNavigationUtil = shared.valderen.track.navigation.TrackNavigationUtil;
	using shared.valderen.util;
	using Compass = pelvabex.location.Compass;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using MapDescriptor = pelvabex.map.descriptor.MapDescriptor;
	using TrackClipping = pelvabex.track.TrackClipping;
	using Icons = pelvabex.util.Icons;
	using PropertyManagerMe = pelvabex.util.PropertyManagerMe;

	/// <summary>
	/// Draws the Track.
	/// </summary>
	public class TrackDrawingPane : MapComponentAdapter
	{
		private void initMembers()
		{
			// A value of -1 means unset. mPosXY holds x, y and heading, and an x of -1 means no
			// position is known, which draw checks.
			mRange = new int[2];
			// Starting at -1 makes the first draw call initAnchor, because a real count of zero
			// returns before the comparison.
			mTrackPointCount = -1;
			mCurrentNaviPointIdx = -1;
			mXY = new int[2];
			mPosXY = new int[]
			{
				-1,
				-1,
				-1
			};
			mTrackColor = null;
			mTrackClipping = new TrackClipping();
			mLastCurrentTrackPoint = null;
		}

		/// <summary>
		/// The map object.
		/// </summary>
		public platform.map.Map mMap;

		/// <summary>
		/// The points that ar to be displayed.
		/// </summary>
		public VectorNS<TrackPoint> mViewPoints;

		/// <summary>
		/// The range.
		/// </summary>
		public int[] mRange;

		/// <summary>
		/// The track.
		/// </summary>
		public Track mTrack;

		/// <summary>
		/// The amount of points so far displayed.
		/// </summary>
		public int mTrackPointCount;

		/// <summary>
		/// Indicates if the track is selectable. Then all gray points will be
		/// ignored.
		/// </summary>
		public bool mSelectable = false;

		/// <summary>
		/// Indicates that the max. distance was reached.
		/// </summary>
		public bool mMaxDistReached = false;

		/// <summary>
		/// Indicates that the last rendered view was in perspective view.
		/// </summary>
		public bool mLastPerspectiveView = false;

		/// <summary>
		/// Max intern TrkPoints that were processed. This gets reset by setTrack.
		/// </summary>
		public int mLimit;

		/// <summary>
		/// The current index of the track.
		/// </summary>
		public int mCurIdx;

		/// <summary>
		/// The next index after current point of the track.
		/// </summary>
		public int mNextIdx;

		/// <summary>
		/// The current Navigation index of the track. Only to be set in
		/// Track#setDirectionPoint(TrackPoint) .
		/// </summary>
		public int mCurrentNaviPointIdx = -1;

		/// <summary>
		/// The start path index in track. Without kringel drawing. Only to be set
		/// in Track#setDirectionPoint(TrackPoint) .
		/// </summary>
		public int mStartPathIdx;

		/// <summary>
		/// The end path index in track.Without kringel drawing. Only to be set
		/// in Track#setDirectionPoint(TrackPoint) .
		/// </summary>
		public int mEndPathIdx;

		/// <summary>
		/// The start path index in track. Without kringel drawing. Only to be set
		/// in Track#setDirectionPoint(TrackPoint) .
		/// 
		/// @since 0.0.9 build 2
		/// </summary>
		public double mStartPathIdxDouble;

		/// <summary>
		/// The end path index in track.Without kringel drawing. Only to be set
		/// in Track#setDirectionPoint(TrackPoint) .
		/// 
		/// @since 0.0.9 build 2
		/// </summary>
		public double mEndPathIdxDouble;

		/// <summary>
		/// direction to calc path
		/// 
		/// @since 0.0.7.build 5
		/// </summary>
		public bool mIsBackwards = false;

		/// <summary>
		/// Indicates that we should draw the kringel.
		/// </summary>
		public bool mDrawKringel;

		public int[] mXY;

		/// <summary>
		/// The position XY on the map.
		/// </summary>
		public int[] mPosXY;

		/// <summary>
		/// Indicates that the position pointer should be drawed.
		/// </summary>
		public bool mHasPointerLocation;

		/// <summary>
		/// A flag indicates if the navigation reticle should not be drawed.
		/// </summary>
		public bool mHideReticle;

		/// <summary>
		/// A flag indicates if the navigation reticle should not draw preTrack.
		/// </summary>
		public bool mEnablePrePath;

		/// <summary>
		/// Indicates that the inverted compass icon should be drawed.
		/// </summary>
		public bool mInvDirection = false;

		/// <summary>
		/// The color of the track-color.
		/// </summary>
		public int[] mTrackColor;

		/// <summary>
		/// mTrackClipping controls the painting clipping on track path.
		/// It will be active on scaling {@link #setDrawingScale(float)}
		/// 
		/// @since 0.0.9
		/// </summary>
		public TrackClipping mTrackClipping;

		/// <summary>
		/// The current track path, contains lines animates over all points. This
		/// path must be regenerated at draw, if a chunk of points is invalid.
		/// </summary>
		public ClippingPath mPath = null;

		/// <summary>
		/// The connection path.
		/// </summary>
		public ClippingPath mPathCnct = null;

		/// <summary>
		/// remember last recorded trackpoints to detect changes
		/// 
		/// @since 0.0.8
		/// </summary>
		public TrackPoint mLastCurrentTrackPoint = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mapComponentHost"> the host of this component </param>
		/// <param name="map"> the map </param>
		/// <param name="track_color_reference"> the track color </param>
		public TrackDrawingPane(IMapComponentHost mapComponentHost, platform.map.Map map, int[] track_color_reference) : base(mapComponentHost)
		{
			initMembers();

			mMap = map;

			mViewPoints = new VectorNS<TrackPoint>();
			mTrackColor = track_color_reference;
			try
			{
				   // load properties
				mHideReticle = PropertyManagerMe.getInstance().getPropertyInt("trk.navigation") == 0;
				mEnablePrePath = PropertyManagerMe.getInstance().getPropertyBool("trk.prepath");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Hook method. Intended to be used to update drawing elements dependent
		/// from the drawing scale.
		/// </summary>
		/// <param name="scale"> the new scale </param>
		/// <returns> true if the new scale makes a change necessary.
		/// 
		/// @since 0.0.9 </returns>
		public override bool setDrawingScale(float scale)
		{
			setDrawingScaleImpl(scale);
			return true;
		}

		/// <summary>
		/// sets the map descriptor.
		/// 
		/// @since 0.0.7
		/// </summary>
		/// <param name="mapdesc"> the map descriptor to set. </param>
		public virtual void updateMapDescriptor(MapDescriptor mapdesc)
		{
			// setTrack resets the indices and paths before initAnchor reloads the view points from
			// the updated track.
			lock (this)
			{
				if (mapdesc != null && mTrack != null)
				{
					mTrack.setMapDescriptor(mapdesc);
					setTrack(mTrack);
					initAnchor();
				}
			}
		}

		/// <summary>
		/// Sets a track object to the map.
		/// </summary>
		/// <param name="track"> the trackobject with its parameters </param>
		/// <returns> <em>true</em> if success </returns>
		public virtual bool setTrack(Track track)
		{
			// Indices are reset to -1 so that no stale current, next or navigation point is drawn
			// against a new track. A null track also disables the component.
			lock (this)
			{
				mCurIdx = -1;
				mNextIdx = -1;
				mCurrentNaviPointIdx = -1;
				if (track != null)
				{
					mTrack = track;
				} // end if
				else
				{
					base.setEnabled(false);
					mTrack = null;
				} // end else

				mTrackClipping.Reset();

				// mPathCnct is always created together with mPath, so checking mPath covers both.
				if (mPath != null)
				{
					   // release graphics path
					mPath.clean();
					mPathCnct.clean();
				}

				mMap.clearAirway();
				return false;
			} // end synchronized
		}

		/// <summary>
		/// Sets a new scale and notifies this component. This implementation will
		/// expand its functionality from MapComponentAdapter#setScale(int) with
		/// cleaning graphics path.
		/// 
		/// @since 0.0.7
		/// </summary>
		/// <param name="scale"> the new scale </param>
		public override void setScale(int scale)
		{
			// Cleaned paths force the next draw to rebuild them at the new scale.
			base.setScale(scale);
			if (mPath != null)
			{
				mPath.clean(); // release graphics path
				mPathCnct.clean();
			}
		}

		/// <summary>
		/// Sets the enabled.
		/// </summary>
		/// <param name="en"> the new enabled </param>
		public override void setEnabled(bool en)
		{
			base.setEnabled(en);
			if (!en)
			{
				mMap.clearAirway(); // remove track/airway data
			}
		}

		/// <summary>
		/// sets the current index of the track.
		/// </summary>
		/// <param name="idx"> the index you want to update on other reasons </param>
		public virtual void setCurrentIdx(int idx)
		{
			lock (this)
			{
				mCurIdx = idx;
			}
		}

		public virtual int getCurrentIdx()
		{
			lock (this)
			{
				return mCurIdx;
			}
		}

		public virtual TrackPoint getCurrentPoint()
		{
			lock (this)
			{
				if (mTrack != null && mCurIdx != -1)
				{
					// The index is checked against the list, since the list may have shrunk after
					// mCurIdx was set.
					VectorNS<TrackPoint> list = mTrack.getSmartTrackPoints();
					if (list.size() > mCurIdx)
					{
						return list.elementAt(mCurIdx);
					} // end if
				}
				return null;
			}
		}

		/// <summary>
		/// Override to init start and end points of track and setting the excanged
		/// screen variable. For increasing performance this is only called when a
		/// changed screen-size was detected. To be called from initDisplay() .
		/// </summary>
		public override void initAnchor()
		{
			lock (this)
			{
				if (mTrack == null)
				{
					return;
				}
				mViewPoints = mTrack.getSmartTrackPoints();
			}
		}

		/// <summary>
		/// Draw with anchor 0/0 .
		/// </summary>
		/// <param name="g"> the <seealso cref="Graphics"/> context </param>
		/// <returns> whether the last point was in view range </returns>
		public override bool draw(Graphics g)
		{
			return draw(g, false, -1, -1);
		}

		/// <summary>
		/// is track updated since last call?
		/// the test will reset the state!
		/// 
		/// @since 0.0.8
		/// </summary>
		/// <returns> </returns>
		public virtual bool trackHasChanged()
		{
			// This is true when a recorded point exists and differs from the last one joined in
			// draw. mLastCurrentTrackPoint is only updated in draw.
			TrackPoint currentrectraining = mTrack.getCurrentRecTrackPoint();
			return currentrectraining != null && mLastCurrentTrackPoint != currentrectraining;
		}

		/// <summary>
		/// draw current path as unclipped path.
		/// </summary>
		/// <param name="g"> the <seealso cref="Graphics"/> context </param>
		public virtual void drawCurrentPath(Graphics g)
		{
			drawCurrentPathXY(g, 0, 0, false);
		}

		/// <summary>
		/// draw current path as unclipped path.
		/// </summary>
		/// <param name="g"> the <seealso cref="Graphics"/> context </param>
		/// <param name="x"> x anchor </param>
		/// <param name="y"> y anchor </param>
		/// <param name="bXY"> </param>
		public virtual void drawCurrentPathXY(Graphics g, int x, int y, bool bXY)
		{
			// Drawing effects are set back to 0 after each path so later drawing is not affected.
			g.setColor(mTrackColor[0]);

			int trackPenSize = MapSymbols.TRACK_PEN_SIZE;

			   // empty track path quit
			if (mPath == null || !mPath.hasLine())
			{
				return;
			}

			mPath.setEffect(1, g); // Drawing speciality
			if (bXY)
			{
				mPath.draw(g, x, y);
			}
			else
			{
				mPath.draw(g);
			}
			mPath.setEffect(0, g); // revert drawing speciality

			// empty connection path quit
			if (mPathCnct != null && !mPathCnct.hasLine())
			{
				return;
			}

			// The connection line uses a pen 2 narrower and forces the alpha byte to opaque. The
			// pen size is restored at the end.
			GraphicsEx.setPenSize(g, trackPenSize - 2);
			g.setColor(MapSymbols.TRACE_COLOR_REFERENCE[0] | unchecked((int)0xFF000000));
			mPathCnct.setEffect(3, g); // Drawing speciality
			if (bXY)
			{
				mPathCnct.draw(g, x, y);
			}
			else
			{
				mPathCnct.draw(g);
			}
			mPathCnct.setEffect(0, g); // revert drawing speciality
			GraphicsEx.setPenSize(g, trackPenSize);
		}

		/// <summary>
		/// Draw the current track with forcing init of anchor points.
		/// 
		/// @since 0.0.6
		/// </summary>
		/// <param name="g">   the <seealso cref="Graphics"/> context </param>
		/// <param name="forceInitAnchor"> </param>
		/// <param name="ax"> 
		/// @return </param>
		public virtual bool draw(Graphics g, bool forceInitAnchor, int ax, int ay)
		{
			lock (this)
			{
				if (!mEnabled)
				{
					return false;
				}

				// OMG the following beans will be overflowed if the track
				// contains more than 32500 TrkPoints. So these int values are no
				// longer no-go's
				int points_size;

				g = getScaledGraphics(g);

				// get single points
				if (mTrack == null)
				{
					return false;
				}

				if ((points_size = mTrack.getTrackPointCount()) == 0)
				{
					return false;
				}

				if (mMap != null)
				{
					// View points are reloaded only when the point count changed or when forced.
					if (forceInitAnchor || mTrackPointCount != points_size)
					{
						initAnchor();
						mTrackPointCount = points_size;
					}
				}

				VectorNS<TrackPoint> v = mViewPoints;

				int vsize = v.size();
				object[] arr = v.getAllElements();

				if (vsize == 0)
				{
					return false;
				}

				int arrsize = (arr).Length;
				TrackPoint lastpos = null;
				if (mCurIdx >= 0 && arrsize > mCurIdx)
				{
					lastpos = (TrackPoint)arr[mCurIdx];
				}


				TrackPoint CurrentNaviPoint = null;
				if ((mCurrentNaviPointIdx >= 0) && (arrsize > mCurrentNaviPointIdx))
				{
					CurrentNaviPoint = (TrackPoint)arr[mCurrentNaviPointIdx];
				}

				TrackPoint nextpos = null;
				if (mNextIdx >= 0 && arrsize > mNextIdx)
				{
					nextpos = (TrackPoint)arr[mNextIdx];
				}

				TrackPoint lastp = null;

				int pwid = MapSymbols.getPointSize();

				// Half the point size centres the marker icons on their point.
				pwid /= 2;
				bool curpos = false;

				int ox = 0, oy = 0, nx = 0, ny = 0;


				int trackPenSize = MapSymbols.TRACK_PEN_SIZE;

				int trackColor = mTrackColor[0];

				int orgPenSize = GraphicsEx.setPenSize(g, trackPenSize);
				GraphicsEx.setAntiAlias(g, true);

				bool inOut = true;

				TrackPoint tp = null;

				// An anchor of -1 means the component's own anchor is used.
				if (ax == -1)
				{
					ax = MapComponentAdapter.getXAnchor();
				}
				if (ay == -1)
				{
					ay = MapComponentAdapter.getYAnchor();
				}

				int org_color = g.getColor(); // store color
				g.setColor(trackColor);

				// The first point's screen position is the offset a cached path is drawn at.
				tp = (TrackPoint) arr[0];
				mXY[0] = tp.mPixelPosX - ax;
				mXY[1] = tp.mPixelPosY - ay;
				bool scaled = transform(mXY);

				// is path perspective enabled? every track needs recalc!!!
				if (GuiMaster.PERSPECTIVE_VIEW || mLastPerspectiveView || scaled || mTrack.mEditable || mLimit != vsize || trackHasChanged())
				{
					if (mPath != null)
					{
						mPath.clean(); // release graphics path
						mPathCnct.clean();
					}
					mLastPerspectiveView = GuiMaster.PERSPECTIVE_VIEW;
				}

				// mLimit is remembered so that a change in count triggers a rebuild on the next
				// draw.
				mLimit = vsize;

				ox = mXY[0];
				oy = mXY[1];

				// path already initialized#can clip resumed track without
				// redrawing?
				if (mPath != null && !mPath.isClean())
				{
					drawCurrentPathXY(g, ox, oy, true);
					curpos = lastpos != null;
				}
				else
				{
					for (int i = 0; i < vsize; i++)
					{
						tp = (TrackPoint) arr[i];
						if (tp == null)
						{
							continue;
						}

						// Points lying too close to the last drawn point are skipped, so the path
						// only gets a vertex once the track has moved on.
						if (lastp != null && tp.calcDis(lastp) < 16)
						{
							continue;
						}
						bool has_meta_info = tp.mMetaInfo != null;

						if (has_meta_info && tp.hasCommand())
						{
							// A command point with a real position ends the current run: the main
							// path jumps to it, and at a segment separator the connection path
							// gets a line from the old end to the new start, which draws the gap.
							// A command point with no real position clears lastp, so the next
							// point starts a new subpath instead of joining across.
							if (tp.mPixelPosX > 0) // only draw real positions
							{
								mXY[0] = tp.mPixelPosX - ax;
								mXY[1] = tp.mPixelPosY - ay;
								transform(mXY); // display scaling transformation
								nx = mXY[0];
								ny = mXY[1];

								if (!inOut)
								{
									Point2d oldp = mPath.getPosition();
									mPath.moveTo(nx, ny);
									if (tp.isNewSegmentSeparator())
									{
										mPathCnct.moveTo((float) oldp.x, (float) oldp.y);
										mPathCnct.lineTo(nx, ny);
									}
								}
							}
							else
							{
								lastp = null;
								continue;
							}
						}

						mXY[0] = tp.mPixelPosX - ax;
						mXY[1] = tp.mPixelPosY - ay;
						transform(mXY); // display scaling transformation
						ox = mXY[0];
						oy = mXY[1];

						// The first point drawn initialises both paths. They are created once at
						// screen size and only cleaned after that, so mPathCnct is never null
						// while mPath is set.
						if (inOut)
						{
							inOut = false;
							if (mPath == null)
							{
								   // init once
								mPath = new ClippingPath(GuiMaster.getInstance().getWidth(), GuiMaster.getInstance().getHeight(), true);
								mPathCnct = new ClippingPath(GuiMaster.getInstance().getWidth(), GuiMaster.getInstance().getHeight(), false);
							}
							else
							{
								mPath.clean();
								mPathCnct.clean();
							}
							mPath.initTo(ox, oy);
							mPathCnct.initTo(ox, oy);
						}

						// After a break (lastp null) the pen moves without drawing, so separate
						// runs stay unconnected.
						if (lastp == null)
						{
							nx = ox;
							ny = oy;
							mPath.moveTo(nx, ny);
						}

						if (lastp != null)
						{
							// In perspective a segment is only drawn when one of its ends lies
							// inside the view. If only the new end is inside, the pen moves first
							// so that no line comes in from off screen.
							if (!GuiMaster.PERSPECTIVE_VIEW)
							{
								mPath.lineTo(ox, oy);
							}
							    // otherwise only make point visible if its at perspective axis
							else if (contains(lastp, ax, ay))
							{
								mPath.lineTo(ox, oy);
							}
							else if (contains(tp, ax, ay))
							{
								mPath.moveTo(nx, ny); // don't connect lastp with tp.
								mPath.lineTo(ox, oy);
							}
						}
						// curpos turns true once the current point is met. Unless the track is
						// selectable, meeting the next point also counts, and so does a point
						// equal to lastp.
						if (curpos == false && lastpos != null)
						{
							if (!mSelectable && (lastpos == tp || nextpos == tp || lastp == tp))
							{
								curpos = true;
							}
							else if (mSelectable && lastpos == tp)
							{
								curpos = true;
							}
						}

						if (!GuiMaster.PERSPECTIVE_VIEW)
						{
							// The red markers are only put on the first and last index, and only
							// when that point has meta info. Points that merely lie near the ends
							// get none.
							if (has_meta_info && (i == 0 || i == vsize - 1))
							{
								g.drawImage(MapSymbols.POINT_RED, ox - pwid, oy - pwid, 5);
							}
							else if (mTrack.mEditable)
							{
								// Editable tracks show a small filled square at each vertex. The
								// track colour is restored afterwards so the path keeps its
								// colour.
								g.setColor(0xff);
								int checkrad = trackPenSize / 2;
								GraphicsEx.setScalingCenter(g, ox - 2 + 3, oy - 2 + 3);
								g.fillRect(ox - checkrad, oy - checkrad, trackPenSize, trackPenSize);
								GraphicsEx.clearScalingCenter(g);
								g.setColor(trackColor);
							}
						}
						lastp = tp;
						nx = ox;
						ny = oy;
					} // end for (all track points)

					// connect last recorded position
					TrackPoint crt = mTrack.getCurrentRecTrackPoint();
					if (crt != null)
					{

						if (contains(crt, ax, ay))
						{
							mXY[0] = crt.mPixelPosX - ax;
							mXY[1] = crt.mPixelPosY - ay;
							transform(mXY); // display scaling transformation
							mPath.lineTo(mXY[0], mXY[1]);
							mLastCurrentTrackPoint = crt;
						}
					}

					// At least two view points are needed before there is a line to stroke.
					if (vsize > 1)
					{
						drawCurrentPath(g);
					}
				}
				GraphicsEx.setPenSize(g, orgPenSize);

				if (CurrentNaviPoint != null && contains(CurrentNaviPoint, ax, ay))
				{
					mXY[0] = CurrentNaviPoint.mPixelPosX - ax;
					mXY[1] = CurrentNaviPoint.mPixelPosY - ay;
					transform(mXY); // display scaling transformation
					g.drawImage(MapSymbols.POINT_BLUE, mXY[0] - pwid, mXY[1] - pwid, 5);
				} // end if
				// The direction point is cleared on every frame. It is set again below only when
				// the guide line to the route is drawn, so it never points at an old index.
				mTrack.setDirectionPoint(null);

				if (curpos)
				{
					if (mHasPointerLocation && mPosXY[0] != -1)
					{
						// CurrentPoint
						// determine current position on track for preTrack entry
						if ((!mTrack.mEditable) && (mEndPathIdxDouble > 0) && (mEndPathIdxDouble >= mStartPathIdxDouble))
						{
							mXY[0] = mPosXY[0];
							mXY[1] = mPosXY[1];
							transform(mXY); // display scaling transformation
							nx = mXY[0];
							ny = mXY[1];


							g.setColor(MapSymbols.TRACE_COLOR_REFERENCE[0] | unchecked((int)0xFF000000));
							v = mTrack.getSmartTrackPoints();
							vsize = v.size();
							GraphicsEx.setPenSize(g, trackPenSize - 2);

							mTrack.setDirectionPoint(v.elementAt(mStartPathIdx));
							if (mEnablePrePath)
							{
								if (mIsBackwards)
								{
									g.setColor(0xff, 0, 0);
								}
								drawPreTrackPath(g, mStartPathIdxDouble, mEndPathIdxDouble, v, ax, ay);
							}

							GraphicsEx.setPenSize(g, orgPenSize);
						}


						// Without max distance, selection or editing, and with the nav pointer
						// present, draw returns true at this point. The kringel and the edit icon
						// are then skipped, and drawPosition is left to draw the pointer.
						if (mMaxDistReached || mSelectable || mTrack.mEditable || MapSymbols.POINTER_NAV == null)
						{
							mXY[0] = mPosXY[0];
							mXY[1] = mPosXY[1];
							transform(mXY); // display scaling transformation
						}
						else
						{
							GraphicsEx.setAntiAlias(g, false);
							g.setColor(org_color);
							return true;
						}

					}
					else
					{
						mXY[0] = lastpos.mPixelPosX - ax;
						mXY[1] = lastpos.mPixelPosY - ay;
						transform(mXY); // display scaling transformation
					}
					ox = mXY[0];
					oy = mXY[1];
					// The kringel is drawn only when the point lies strictly inside the component.
					// Edges at 0, mWidth or mHeight do not count.
					if ((ox > 0) && (ox < MapComponentAdapter.mWidth) && (oy > 0) && (oy < MapComponentAdapter.mHeight))
					{
						if (mDrawKringel)
						{
							MapSymbols.drawKringel(g, ox, oy);
						}
					}
				}
				GraphicsEx.setAntiAlias(g, false);
				g.setColor(org_color);
				if (mTrack.mEditable)
				{
					// editable track: deside close or continue
					bool closer = lastpos != null && MathUtil.checkLowerDis(mMap.getXLocation(), mMap.getYLocation(), lastpos.mPixelPosX, lastpos.mPixelPosY, mDIST);
					if (!closer)
					{
						// deny close
						lastpos = mTrack.getLastTrackPoint();
						closer = MathUtil.checkLowerDis(mMap.getXLocation(), mMap.getYLocation(), lastpos.mPixelPosX, lastpos.mPixelPosY, mDIST);
					}

					javax.microedition.lcdui.Image symbol = closer ? Icons.getIcon("close_track.svg") : Icons.getIcon("pen.svg");
					GraphicsEx.disableScalingOnce(g);
					g.drawImage(symbol, MapComponentAdapter.mXCenter + trackPenSize, MapComponentAdapter.mYCenter - (symbol.getHeight() + trackPenSize), 0);
				}
				return false;
			} // end synchronized
		}

		public virtual void drawPreTrackPath(Graphics g, double startPathIdx, double endPathIdx, VectorNS<TrackPoint> points, int anchorX, int anchorY)
		{
			try
			{
				int pointcount = points.size();
				// The indices are fractional positions between nodes, and a cast truncates them.
				// For example, start 3.6 and end 7.2 give the point at 3.6, then nodes 4 to 7,
				// then the point at 7.2.
				if ((int) startPathIdx >= pointcount || startPathIdx > endPathIdx || (startPathIdx < 0))
				{
					return;
				}

				// --- test if point is really on track? new segment/track? curve?
				TrackPoint trkpoint = points.elementAt((int) startPathIdx);
				// No guide is drawn when the start node carries meta info or begins a new segment
				// or track, because then the position cannot be joined onto a line of plain nodes.
				if ((trkpoint == null) || (trkpoint.mMetaInfo != null) || trkpoint.isNewSegmentSeparator() || trkpoint.isNewTrackSeparator())
				{
					return;
				}

				// --- calc position of start node
				Point2d p = TrackNavigationUtil.getPixelPosFromDoubleIndex(startPathIdx, points, null);
				if (p == null)
				{
					return;
				}

				// --- draw a line from current position to next track node
				Path path = new Path();
				path.initTo(transformX((int)p.x - anchorX), transformY((int)p.y - anchorY));
				for (int i = (int) startPathIdx + 1; i <= endPathIdx && i < pointcount; i++)
				{
					trkpoint = points.elementAt(i);
					// Walking stops at the first meta or separator node, so the guide never
					// crosses into another segment.
					if ((trkpoint == null) || (trkpoint.mMetaInfo != null) || trkpoint.isNewSegmentSeparator())
					{
						break;
					}
					path.lineTo(transformX(trkpoint.mPixelPosX - anchorX), transformY(trkpoint.mPixelPosY - anchorY));
				}
				// repaint affected area includes area around tip head
				p = TrackNavigationUtil.getPixelPosFromDoubleIndex(endPathIdx, points, null);
				if (p != null)
				{
					path.lineTo(transformX((int)p.x - anchorX), transformY((int)p.y - anchorY));
				}
				path.setEffect(2, g);
				path.draw(g);
				path.setEffect(0, g);
			}
			catch (Exception exp)
			{
				Log.logErrorNoUi("drawPreTrackPath '" + exp.Message + "'", exp);
			}
		}

		/// <summary>
		/// Draws the position of the Pointer.
		/// </summary>
		/// <param name="g"> the graphics context </param>
		public virtual void drawPosition(Graphics g)
		{
			if (Platform.Instance.isIphone())
			{
				// iPhone needs special scaling, because the canvas size is smaller
				g = getScaledGraphics(g);
			}
			mXY[0] = mPosXY[0];
			mXY[1] = mPosXY[1];
			transform(mXY);

			GraphicsEx.setAntiAlias(g, true);

				// we need to determine which icon to choose
			if (MapComponentAdapter.mColorSwitch)
			{
				if (mInvDirection)
				{
					// mPosXY[2] is passed as the pointer's heading.
					MapSymbols.POINTER_NAV.draw(g, mXY[0], mXY[1], mPosXY[2], true, 0xF00000);
				}
				else
				{
					MapSymbols.POINTER_NAV.draw(g, mXY[0], mXY[1], mPosXY[2], true, MapSymbols.TRACE_COLOR_REFERENCE[0]);
				}
			}
			else
			{
				MapSymbols.POINTER_NAV.draw(g, mXY[0], mXY[1], mPosXY[2], true, 0x000000);
			}
			GraphicsEx.setAntiAlias(g, false);
		}

		/// <summary>
		/// Draws the last position of the track.
		/// </summary>
		/// <param name="g">  the graphics context </param>
		/// <param name="ax"> the x of the anchor </param>
		/// <param name="ay"> the y of the anchor </param>
		public virtual void drawLastPosition(Graphics g, int ax, int ay)
		{
			// The route is drawn first with anchor reinit forced, and the blue dot is drawn on top
			// of it.
			draw(g, true, ax, ay);
			if (Platform.Instance.isIphone())
			{
				// iPhone needs special scaling, because the canvas size is smaller
				g = getScaledGraphics(g);
			}

			if (mTrack != null)
			{
				TrackPoint tp = null;

				if (MapComponentAdapter.mColorSwitch)
				{
					tp = mTrack.getCurrentRecTrackPoint();

					if (tp != null)
					{
						mXY[0] = tp.mPixelPosX - ax;
						mXY[1] = tp.mPixelPosY - ay;
						transform(mXY);
						MapSymbols.drawBlueDot(g, mXY[0], mXY[1]);
					}
				}
			}
		}

		public static int calcDis(TrackPoint tp1, TrackPoint tp2)
		{
			return calcDis(tp1.mPixelPosX, tp1.mPixelPosY, tp2.mPixelPosX, tp2.mPixelPosY);
		}

		public static int calcDis(int x1, int y1, int x2, int y2)
		{
			long x = x1 - x2;
			long y = y1 - y2;

			long res = x * x + y * y;

			// This is the squared distance, capped so the cast to int cannot overflow. For
			// example, a difference of (3, 4) gives 25, and (50000, 0) gives 2,500,000,000, which
			// is capped to 2,000,000,000.
			if (res > 2000000000L)
			{
				return 2000000000;
			}

			return (int)res;
		}

		/// <summary>
		/// Gets the outer point from a given point. The line given by the points
		/// gives direction to find the outer point. With the return values it is
		/// possible to set the current position correct.
		/// </summary>
		/// <param name="intp">  the first point of the line </param>
		/// <param name="outtp"> a point with direction that the result should be </param>
		/// <returns> the point on border of display or the direction point </returns>
		public virtual int[] getOuterPoint(TrackPoint intp, TrackPoint outtp)
		{
			// The result depends only on outtp, shifted by the anchor and scaled.
			return new int[]
			{
				scaleX(outtp.mPixelPosX - MapComponentAdapter.getXAnchor()),
				scaleY(outtp.mPixelPosY - MapComponentAdapter.getYAnchor())
			};
		}

		/// <summary>
		/// determines wether a given TrkPoint is in the actual range.
		/// </summary>
		/// <param name="tp"> the TrkPoint </param>
		/// <returns> <em>true</em> if inside </returns>
		public virtual bool contains(TrackPoint tp)
		{
			return contains(tp, MapComponentAdapter.getXAnchor(), MapComponentAdapter.getYAnchor());
		}

		/// <summary>
		/// Determines wether the given trackpoint is visible in current map
		/// section.
		/// </summary>
		/// <param name="tp"> </param>
		/// <param name="ax"> x anchor-position to examine </param>
		/// <param name="ay"> y anchor-position to examine </param>
		/// <returns> <em>true</em> iff tp is inside </returns>
		public virtual bool contains(TrackPoint tp, int ax, int ay)
		{
			// in 3d 2d mode we may cut of lower border part of track
			if (Compass.mOrientation == 4 || Compass.mOrientation == 5)
			{
				return (tp != null) && tp.mPixelPosX >= ax && tp.mPixelPosX <= ax + MapComponentAdapter.mWidth && tp.mPixelPosY >= ay && tp.mPixelPosY <= ay + MapComponentAdapter.mHeight;
			}
			// in 2d modes we have to increase border checked area
			else
			{
				return (tp != null) && tp.mPixelPosX >= ax - MapComponentAdapter.mOffset && tp.mPixelPosX <= ax + MapComponentAdapter.mWidth + MapComponentAdapter.mOffset && tp.mPixelPosY >= ay + MapComponentAdapter.mOffset && tp.mPixelPosY <= ay + MapComponentAdapter.mHeight - MapComponentAdapter.mOffset;
			}
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <returns> "" </returns>
		public override string getTxt()
		{
			return "";
		}


		/// <summary>
		/// Not used.
		/// </summary>
		/// <returns> 0 </returns>
		public override int keyAction(int key, int key_code)
		{
			return 0;
		}

		/// <summary>
		/// Hook method. To be overridden to perform close operations, except
		/// StringItem
		/// </summary>
		public virtual void finish()
		{

		}

		/// <summary>
		/// getter method.
		/// </summary>
		/// <returns> the track this pane belongs to. </returns>
		public virtual Track getTrack()
		{
			return mTrack;
		}

		/// <summary>
		/// returns wether this is the mapdrawingpane or not.
		/// </summary>
		/// <returns> true </returns>
		public override bool useMapAnchor()
		{
			return true;
		}
	}

}
