/*
 * Shows a track on the map and lets the user step through its points, select them or edit them.
 * pointerReleased turns taps and swipes into key codes, and keyAction handles them. Outside
 * editing, keys jump between points with meta info through nextInfo/previousInfo and then
 * setCurrentLocation; while editing, they advance the edit state and call the subclass's
 * editTrack. setAnchor does the main recomputation: it finds the track position nearest the map
 * location, updates mCurIdx, mEditIdx, mEditIdxNext, the direction and the path indices, tracks
 * the off-track state and sets or clears the map's airway line. Methods that change these indices
 * lock on the pane, and run may be handed to pelvabex.util.Executor, with mMapInProgress marking a
 * recentering in progress.
 */
using System;

using shared.valderen.track;
using valderen.platform;
namespace pelvabex.map {
	public abstract class TrackPane : TrackDrawingPane, shared.valderen.util.CallbackRunnable, java.lang.Runnable, shared.valderen.util.IPropertyListener
    {
        /// <summary>
        /// Key of the off-track distance property; propertyChanged reads it and stores its square
        /// in mErrDistance.
        /// </summary>
        public const string PROPERTY_TRACK_ERR_DISTANCE = "trk.error_distance";
        /// <summary>
        /// Length in dp of the path drawn ahead of the position; setAnchor divides it by mScale
        /// before converting to pixels, so at scale 2 it spans 60 dp.
        /// </summary>
        public const int PATH_LENGTH_DP = 120;
        /// <summary>
        /// Square of the base class's mDIST, set in initMembers; pointerReleased treats a release
        /// as a tap when the squared x and y movements are both below it.
        /// </summary>
        public int DIS;

        /// <summary>
        /// Values of mEditState: at EDIT_START_POINT the next confirm key switches to
        /// EDIT_NEXT_POINT, which is move-point mode, where setAnchor follows the nearest track
        /// position and draws the airway line.
        /// </summary>
        public const int EDIT_START_POINT = 0;
        public const int EDIT_NEXT_POINT = 1;
        public int mEditState;
        /// <summary>
        /// Index of the point whose segment is being edited or shown; mEditIdxNext is the other end
        /// of that segment and is used for the airway line.
        /// </summary>
        public int mEditIdx;
        public int mEditIdxNext;

        /// <summary>
        /// Set while run recenters the map; keyAction ignores the navigation keys until it is
        /// cleared.
        /// </summary>
        public bool mMapInProgress;
        /// <summary>
        /// True for a track with a single point or a new hand-made track; such a pane accepts drags
        /// and map-panning keys even when the track is not editable.
        /// </summary>
        public bool mSinglePoint;
        /// <summary>
        /// Press position, compared with the release position in pointerReleased.
        /// </summary>
        public int mPointerX;
        public int mPointerY;
        public int mLastPosX;
        public int mLastPosY;
        /// <summary>
        /// Squared off-track limit; setAnchor sets mMaxDistReached above it and clears it only
        /// below half of it.
        /// </summary>
        public int mErrDistance;
        /// <summary>
        /// Square of one sixteenth of the component height, computed in the constructor; a height
        /// of 320 gives 20 and so 400.
        /// </summary>
        public int mPathDistance;
        /// <summary>
        /// Heading of the position marker in degrees, turned by 180 when the track is followed
        /// backwards.
        /// </summary>
        public int mAngle;
        /// <summary>
        /// Starts at -1 and is changed by setLevel; the track-lost sound plays only when it is
        /// above 2.
        /// </summary>
        public int mLevel;
        public int mDirCount;
        /// <summary>
        /// Name of the track, captured when editing of an existing multi-point track begins.
        /// </summary>
        public string mEditedTrackName;

        /// <summary>
        /// Called by keyAction on the confirm key while the track is editable, after mEditState has
        /// moved to EDIT_NEXT_POINT.
        /// </summary>
        public abstract void editTrack();

        private void initMembers() {
            // mDIST comes from the base class, whose constructor has already run when this is
            // called.
            DIS = mDIST * mDIST;
            mLevel = -1;
        }

        public TrackPane(IMapComponentHost mapComponentHost, platform.map.Map map, int[] track_color_reference)
            : base(mapComponentHost, map, track_color_reference) {
                initMembers();
                // Registers the error distance property with default "100" and this pane as
                // listener, then calls propertyChanged at once so that mErrDistance holds the
                // stored value before the first setAnchor.
                pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_TRACK_ERR_DISTANCE, "100", new shared.valderen.util.PropertyTypeInfo(2, 3, 2, shared.valderen.lang.StringTable.mTrackPropMaxErrorDistance, shared.valderen.lang.StringTable.mTrackPropMaxErrorDistanceInfo, shared.valderen.util.PropertyTypeInfo.NoValidator, this));
                propertyChanged(PROPERTY_TRACK_ERR_DISTANCE);
                // The speed property also names this pane as listener, but propertyChanged reacts
                // only to the error distance key.
                pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo("trk.error_speed", "100", new shared.valderen.util.PropertyTypeInfo(2, 3, 2, shared.valderen.lang.StringTable.mTrackPropMaxSpeed, shared.valderen.lang.StringTable.mTrackPropMaxSpeedInfo, shared.valderen.util.PropertyTypeInfo.NoValidator, this));
                mPathDistance = MapComponentAdapter.mHeight / 16;
                mPathDistance *= mPathDistance;
                
        }

        /// <summary>
        /// Leaves edit mode, hides the pointer by resetting mPosXY and moves back to the first
        /// point.
        /// </summary>
        public virtual void finishTrackEditing() {
            setEditable(false);
            clearPointer();
            setCurrentIdx(0);
        }

        public virtual void setText(string str) {
        }

        public virtual void propertyChanged(string name) {
            if (PROPERTY_TRACK_ERR_DISTANCE.Equals(name)) {
                int dist = pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(name);
                // Positive values below 30 are raised to 30, and 0 and negatives pass unchanged;
                // 20 becomes 30 and is stored as 900, while 100 is stored as 10000.
                dist = dist < 30 && dist > 0 ? 30 : dist;
                mErrDistance = dist * dist;
            }
        }

        public virtual bool hasErrDistance() {
            // True when the squared limit exceeds 900, so a limit at the minimum of 30 or a stored
            // 0 gives false.
            return mErrDistance > 900;
        }

        public virtual void setEditable(bool editable) {
            if (editable && mTrack != null) {
                // A track with more than one point is edited in place in move-point mode.
                // Otherwise its points are cleared and a new hand-made track starts at
                // EDIT_START_POINT with selection on.
                if (mTrack.getTrackPointCount() > 1) {
                    mEditedTrackName = mTrack.getName();
                    mSelectable = false;
                    mSinglePoint = false;
                    mEditState = EDIT_NEXT_POINT;
                } else {
                    mSelectable = true;
                    mSinglePoint = true;
                    mTrack.mHandMade = true;
                    mTrack.getTrackPoints().clear();
                    mEditState = EDIT_START_POINT;
                }
                mTrack.mEditable = true;
                // Removes the airway line of the previous mode; setAnchor draws it again as
                // needed.
                mMap.clearAirway();
            } else {
                if (mTrack != null) {
                    mTrack.mEditable = false;
                }
                mSelectable = false;
            }
        }

        public virtual bool isEditable() {
            if (mTrack == null) {
                return false;
            }
            return mTrack.mEditable;
        }

        public override bool setTrack(Track track) {
            // Locks the pane, as setAnchor and the navigation methods do, so that an index reset
            // cannot interleave with them.
            lock (this) {
                // Setting the same track again only cleans mPath and keeps the current indices.
                if (track == mTrack) {
                    if (mPath != null) {
                        mPath.clean();
                    }
                    return true;
                }
                base.setTrack(track);
                // A new track restarts at the first point; the result is false only when the new
                // track is null.
                mCurIdx = 0;
                mNextIdx = 0;
                if (mTrack != null) {
                    mSinglePoint = mTrack.isSinglePoint();
                    return true;
                }
                return false;
            }
        }

        public override void setScale(int scale) {
            base.setScale(scale);
            // Pixel positions change with the scale, so the anchor and the nearest position are
            // recomputed.
            initAnchor();
        }

        public override void finish() {
            // Calls the base class directly, which skips this class's setEnabled override and its
            // mSinglePoint refresh.
            base.setEnabled(true);
        }

        public override void setEnabled(bool en) {
            // Enabling with a track present also reads mSinglePoint from the track again.
            if (mTrack != null & en) {
                base.setEnabled(en);
                mSinglePoint = mTrack.isSinglePoint();
            } else {
                base.setEnabled(en);
            }
        }

        /// <summary>
        /// Centers the map on the current point, skipping a point whose pixel position is 0 or
        /// below on either axis. mMapInProgress is cleared after the catch, so it is reset even
        /// when an error was logged.
        /// </summary>
        public virtual void run() {
			try  {
				mMapInProgress = true;
				TrackPoint p = getCurrentPoint();
				if (p != null && p.mPixelPosX > 0 && p.mPixelPosY > 0) {
					mMap.setLocation(p.mPixelPosX, p.mPixelPosY);
					setLocation(p.mPixelPosX, p.mPixelPosY, false);
				}
			} catch (System.Exception e) {
				shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0072, e);
			}
			mMapInProgress = false;
		}

        /// <summary>
        /// Text slot used by getTxt.
        /// </summary>
        public override int getTxtSlotNr() {
            return 1;
        }

        /// <summary>
        /// With a track, text appears only in selection mode outside editing: the meta info of
        /// point mEditIdx, or the map's own text when that is null or empty; in other cases the
        /// result is null. Without a track a fixed label is returned.
        /// </summary>
        public override string getTxt() {
            if (mTrack != null) {
                if (mSelectable && !mTrack.mEditable) {
                    string info = mTrack.getTrackPoint(mEditIdx).getMetaInfoText();
                    if (info == null || info.Length <= 0) {
                        return mMap.getTxt();
                    }

                    return info;
                }
                return null;
            }
            return "ape@map 3.5.0";
        }

        public virtual void setSelectable(bool s) {
            mSelectable = s;
        }

        public virtual bool isSelectable() {
            return mSelectable;
        }

        public override bool setAnchor(int x, int y) {
            // Passing -1 for both locations means setAnchor sets no pointer location.
            return setAnchor(x, y, -1, -1);
        }

        /// <summary>
        /// Recenters only when the current point lies outside the visible area, and returns true
        /// when a recentering was started or done. With noBlocking the pane is passed to
        /// pelvabex.util.Executor; otherwise run executes here while the lock is held.
        /// </summary>
        public virtual bool setCurrentLocation(bool noBlocking) {
			lock (this) {
				try {
					TrackPoint p = getCurrentPoint();
					if (p != null && !contains(p)) {
						if (noBlocking) {
							pelvabex.util.Executor.exec(this);
						} else {
							run();
						}
						return true;
					}
				}catch (System.Exception e) {
					shared.valderen.util.Log.logErrorNoUi("TrackPane.setCurrentLocation() " + e);
				}
				return false;
			}
		}

        public override void initAnchor() {
            // Uses the component's anchor and the map's current location as the pointer location,
            // so the pointer is shown unless the pane is selectable.
            setAnchor(MapComponentAdapter.getXAnchor(), MapComponentAdapter.getYAnchor(), mMap.getXLocation(), mMap.getYLocation());
        }

        #region Reticle
        public override bool isReticleEnabled() {
            // Reticle mode depends on the application's map and is off when there is none;
            // setAnchor then uses the map slot instead of GPS.
            return pelvabex.apps.common.Application.getInstance().getMap() != null && pelvabex.apps.common.Application.getInstance().getMap().isReticleEnabled();
        }
        #endregion



        /// <summary>
        /// Wraps the navigation utility so that a failure is logged and yields index 0 instead of
        /// aborting setAnchor.
        /// </summary>
        public static double calcEndIndexPreTrackPathPixelNoThrow(double startIdx, shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> points, int pathLengthPx)
        {
            try
            {
                return shared.valderen.track.navigation.TrackNavigationUtil.calcEndIndexPreTrackPathPixel(startIdx, points, pathLengthPx);
            }
            catch (System.Exception e)
            {
                shared.valderen.util.Log.logErrorNoUi("calcEndIndexPreTrackPathPixelNoThrow '" + e.getMessage() + "'", e);
                return 0d;
            }

        }

        /// <summary>
        /// Recomputes the track state for anchor (ax, ay) and pointer location (xl, yl). Returns
        /// false when there is no track, the pane is disabled, the track has no points or no
        /// pointer is shown; otherwise it returns true, also after a logged exception.
        /// </summary>
        public virtual bool setAnchor(int ax, int ay, int xl, int yl)
        {
            lock (this)
            {
                try
                {
                    mMap.clearAirway();
                    if (mTrack == null || !isEnabled())
                    {
                        return false;
                    }

                    // A pointer is shown only for a real location and never in selection mode.
                    this.mHasPointerLocation = xl != -1 && yl != -1 && !mSelectable;

                    // Editable tracks reset their clipping; any other track forces the state back
                    // to EDIT_START_POINT, so move-point mode applies only while editing.
                    if (mTrack.mEditable)
                    {
                        mTrackClipping.Reset();
                    }
                    else
                    {
                        mEditState = EDIT_START_POINT;
                    }
                    shared.valderen.util.VectorNS<TrackPoint> points = mTrack.getSmartTrackPoints();
                    mViewPoints = points;
                    // mRange spans the whole point list; with an empty list mRange[1] is -1, and
                    // the method returns at the size check below.
                    mRange[0] = 0;
                    mRange[1] = mViewPoints.size() - 1;
                    mEditIdx = mCurIdx;
                    // The next index is mCurIdx + 1 only when that is below the last index; with 5
                    // points and mCurIdx 3, 4 is not below 4, so both indices stay 3.
                    mEditIdxNext = mCurIdx + 1 < mRange[1] ? mCurIdx + 1 : mCurIdx;
                    if (points.size() == 0)
                    {
                        return false;
                    }
                    // Expand mode, reported by the host's track edit listener, pins editing to the
                    // last point.
                    bool hasExpandMode = getMapComponentHost().getTrackEditListener() != null ? getMapComponentHost().getTrackEditListener().hasExpandMode() : false;

                    bool isMovePointMode = mEditState == EDIT_NEXT_POINT;

                    // mDrawKringel is true exactly when the pane is not in move-point mode.
                    this.mDrawKringel = !isMovePointMode;


                    shared.valderen.location.Coordinate coord;
                    if (mHasPointerLocation)
                    {
                        // Shifts the pointer location by one pixel on each axis before it is
                        // compared with the track position below.
                        xl++;
                        yl++;
                        int end = mRange[1];

                        if (hasExpandMode)
                        {
                            mEditIdx = end;
                        }
                        mCurIdx = mEditIdx;
                    }
                    coord = mMap.getLocation();
                    if (coord != null)
                    {
                        if (isMovePointMode)
                        {
                            // Move-point mode snaps to the nearest track position and edits the
                            // segment that starts at its whole index.
                            shared.valderen.track.navigation.TrackPosition pos = mTrack.getNearestTrackPosition(coord);
                            if (pos != null)
                            {
                                MapComponentAdapter.mDesc.toXyPoint(pos.getTrackPointCoordinate(), mPosXY);
                                double trackIdxDouble = pos.getTrackPointIndex();
                                // Truncates the fractional track index and clamps it to the last
                                // point; 4.2 with 4 points gives 3.
                                mCurIdx = (int)trackIdxDouble >= points.size() ? points.size() - 1 : (int)trackIdxDouble;
                                if (!hasExpandMode)
                                {
                                    mEditIdx = mCurIdx;
                                    // An index of 0.01 or less, at the track start, keeps both
                                    // ends on the same point; otherwise the segment runs to the
                                    // following point, clamped to mRange[1].
                                    mEditIdxNext = trackIdxDouble <= 0.01f ? mEditIdx : mEditIdx + 1;
                                    if (mEditIdxNext > mRange[1])
                                    {
                                        mEditIdxNext = mRange[1];
                                    }
                                }
                                else
                                {
                                    mEditIdx = mRange[1];
                                    mEditIdxNext = mEditIdx;
                                }
                            }




                        }
                        else
                        {
                            // Outside move-point mode, the track navigation gives the nearest
                            // position, using the GPS slot when the reticle is enabled and the map
                            // slot otherwise. Once off track this is skipped and the plain nearest
                            // position is used instead.
                            shared.valderen.track.LocationSourceSlot gpsSource = isReticleEnabled() ? shared.valderen.track.LocationSourceSlot.Gps : shared.valderen.track.LocationSourceSlot.Map;
                            shared.valderen.track.navigation.NearestTrackPositionInfo npInfo = mMaxDistReached ? null : mTrack.mTrackNavigation.calcCurrentNearestTrackPosition(coord, gpsSource);
                            if (npInfo != null)
                            {
                                mIsBackwards = npInfo.isBackwards();
                                // When moving backwards the position without backward penalties is
                                // used; otherwise the one with all penalties.
                                shared.valderen.track.navigation.TrackPosition pos = npInfo.isBackwards() ? npInfo.getPosNoBackPenalties() : npInfo.getPosAllPenalties();
                                if (pos.getTrackPointCoordinate() != null)
                                {
                                    MapComponentAdapter.mDesc.toXyPoint(pos.getTrackPointCoordinate(), mPosXY);
                                    mStartPathIdxDouble = pos.getTrackPointIndex();
                                    // The path starts at the point after the fractional index,
                                    // clamped to the last point: 3.4 gives 4.
                                    mStartPathIdx = (int)mStartPathIdxDouble + 1;
                                    if (mStartPathIdx >= points.size())
                                    {
                                        mStartPathIdx = points.size() - 1;
                                    }

                                    mEndPathIdxDouble = calcEndIndexPreTrackPathPixelNoThrow(mStartPathIdxDouble, points, javax.microedition.midlet.MIDlet.dpToPx(PATH_LENGTH_DP / mScale));
                                    mEndPathIdx = (int)mEndPathIdxDouble;
                                    // Forwards, the current index is that start; backwards, it is
                                    // the point before it, never below 0. So 3.4 gives 4 forwards
                                    // and 3 backwards.
                                    mCurIdx = !mIsBackwards ? mStartPathIdx : mStartPathIdx > 0 ? mStartPathIdx - 1 : 0;
                                    mInvDirection = mIsBackwards;
                                    mAngle = pelvabex.location.Compass.getOrientationAngle((int)pos.getPosAngle());
                                    if (mIsBackwards)
                                    {
                                        // Backward travel turns the heading around: 270 becomes
                                        // 450 and then 90.
                                        mAngle += 180;
                                        mAngle %= 360;
                                    }
                                    mPosXY[2] = mAngle;
                                    mTrack.setCurrentDisplIdx(mIsBackwards, mCurIdx);
                                }
                            }
                            else
                            {
                                shared.valderen.track.navigation.TrackPosition pos = mTrack.getNearestTrackPosition(coord);
                                if (pos != null)
                                {
                                    MapComponentAdapter.mDesc.toXyPoint(pos.getTrackPointCoordinate(), mPosXY);
                                    double trackIdxDouble = pos.getTrackPointIndex();
                                    mCurIdx = (int)trackIdxDouble >= points.size() ? points.size() - 1 : (int)trackIdxDouble;
                                }
                                // Without navigation info the path indices are zeroed, so no path
                                // ahead is kept.
                                mEndPathIdxDouble = 0;
                                mStartPathIdxDouble = 0;
                            }



                        }

                    }



                    // mPosXY[0] is -1 after clearPointer or when no position was found, and the
                    // off-track check is then skipped.
                    if (mPosXY[0] != -1)
                    {
                        // Makes both points relative to their anchors before the distance is
                        // taken.
                        mPosXY[0] -= ax;
                        mPosXY[1] -= ay;
                        xl -= MapComponentAdapter.getXAnchor();
                        yl -= MapComponentAdapter.getYAnchor();
                        double distPro = (double)MapComponentAdapter.mDistProPx * MapComponentAdapter.mDistProPx;
                        // Multiplies the distance by mDistProPx squared and compares it with
                        // mErrDistance, which also holds a squared value.
                        double trackDist = TrackDrawingPane.calcDis(mPosXY[0], mPosXY[1], xl, yl) * distPro;
                        // The off-track flag is set above mErrDistance and cleared only below half
                        // of it; with 10000 it sets above 10000 and clears below 5000.
                        if (!mMaxDistReached && trackDist > mErrDistance)
                        {
                            mMaxDistReached = true;
                            // The track-lost sound needs a distance under 1000000, a compass and
                            // mLevel above 2.
                            if (trackDist < 1000000 && pelvabex.location.Compass.hasCompass() && mLevel > 2)
                            {
                                pelvabex.sound.SoundManager.me.TrackLost.play();
                            }

                        }
                        else if (mMaxDistReached && trackDist < mErrDistance / 2)
                        {
                            mMaxDistReached = false;
                        }
                    }
                    TrackPoint currentPointToDraw = points.elementAt(mEditIdx);
                    TrackPoint nextPointToDraw = points.elementAt(mEditIdxNext);
                    /*
                        * keine pointer und airway-Linie bei einem NewSegmentSeparator
                        */
                    if (currentPointToDraw != null && currentPointToDraw.isNewSegmentSeparator()
                            || (nextPointToDraw != null && nextPointToDraw.isNewSegmentSeparator()))
                    {
                        mHasPointerLocation = false;
                    }

                    // The non-short-circuit | evaluates both sides. Outside selection mode or in
                    // move-point mode, the airway line runs from the edit point to the next one
                    // when off track or while moving points; in every other case it is cleared.
                    if (!isSelectable() | isMovePointMode)
                    {
                        if (currentPointToDraw != null && (mMaxDistReached || (isMovePointMode && points.size() > 0)))
                        {
                            mMap.setAirway(currentPointToDraw.mPixelPosX, currentPointToDraw.mPixelPosY, true, isEditable(), nextPointToDraw.mPixelPosX, nextPointToDraw.mPixelPosY);
                        }
                        else
                        {
                            mMap.clearAirway();
                        }
                    }
                    else
                    {
                        mMap.clearAirway();
                    }

                    // Without a pointer location the pointer is cleared and false is returned.
                    if (!this.mHasPointerLocation)
                    {
                        clearPointer();

                        return false;
                    }
                    return true;
                }
                catch (System.Exception e)
                {
                    shared.valderen.util.Log.logErrorNoUi("TrackPane.setAnchor '" + e.getMessage() + "'", e);
                }
                // Reached only after a logged exception, and still reports true.
                return true;

            }
        }


        /// <summary>
        /// Scans forward from the point after the current one for a point with meta info; the first
        /// step wraps from the last point to 0, and the scan ends at the end of the track. With no
        /// hit, mCurIdx and mEditIdx return to the old index. A hit is also stored in
        /// mCurrentNaviPointIdx for showNavigationPointInfo.
        /// </summary>
        public virtual int nextInfo() {
            lock (this) {
                int oldIdx = mCurIdx;
                int count = mTrack.getTrackPointCount();
                for (int i = incrementCurIdx(1); i < count; i++) {
					if (mTrack.getTrackPoint(i).hasMetaInfo()) {
						mCurIdx = i;
                        mEditIdx = mCurIdx;
						mCurrentNaviPointIdx = mCurIdx;
						return mCurIdx;
					}
				}
                mCurIdx = oldIdx;
                mEditIdx = mCurIdx;
				return oldIdx;
			}
		}

        /// <summary>
        /// Backward counterpart of nextInfo: starting at 0 wraps to the last point, and the scan
        /// ends at index 0.
        /// </summary>
        public virtual int previousInfo() {
			lock (this) {
				int oldIdx = mCurIdx;
				for (int i = incrementCurIdx(-1); i >= 0; i--) {
					if (mTrack.getTrackPoint(i).hasMetaInfo()) {
						mCurIdx = i;
                        mEditIdx = mCurIdx;
						mCurrentNaviPointIdx = mCurIdx;
						return mCurIdx;
					}
				}
                mCurIdx = oldIdx;
                mEditIdx = mCurIdx;
				return oldIdx;
			}
		}

        /// <summary>
        /// Opens the document linked from the navigation point, or from mCurIdx when no navigation
        /// point is set. Returns -1 when a document was opened and 0 otherwise, including when the
        /// point has no link or an error was logged.
        /// </summary>
        public virtual int showNavigationPointInfo() {
			lock (this) {
				int idx = mCurrentNaviPointIdx;
				if (idx < 0) {
					idx = mCurIdx;
				}
				if (idx < 0) {
					return 0;
				}
				try {
					TrackPoint tp = mTrack.getSmartTrackPoints().elementAt(idx);
					string url = tp.getMetaInfoDocumentUrl();
					if (url != null) {
						string absUrl = mTrack.getName();
						// Resolves the relative link against the track name: the part before the
						// last '/' goes through ensureSlashAtTheEnd and the link is appended. A
						// name without '/' makes Substring throw, and the catch logs it.
						absUrl = shared.valderen.util.StringHelper.ensureSlashAtTheEnd(absUrl.Substring(0, absUrl.LastIndexOf('/'))) + url;
						int titlePos = tp.mPixelPosY - MapComponentAdapter.mYAnchor;
						int orientation = 1;
						// Orientation 2 is used when the point lies in the upper half of the
						// component, and 1 otherwise.
						if (titlePos < MapComponentAdapter.mHeight / 2) {
							orientation = 2;
						}
						pelvabex.gui.doc.Document.buildAndShowDocumentAsync(absUrl, orientation, pelvabex.track.tour.TrackDB.getTypeIcon(mTrack.mTypeIdx, false), pelvabex.track.tour.TrackDB.getTypeString(mTrack.mTypeIdx));
						return -1;
					}
				}catch (System.Exception e) {
					shared.valderen.util.Log.logErrorNoUi(shared.valderen.lang.StringTable.mError_0150, e);
				}
				return 0;
			}
		}

        /// <summary>
        /// Inclusive range check that accepts the borders in either order: isBetween(10, 2, 5) and
        /// isBetween(2, 10, 10) are both true.
        /// </summary>
        public static bool isBetween(int border1, int border2, int value) {
            if (border1 < border2) {
                return border1 <= value && !(value > border2);
            }
            return border2 <= value && !(value > border1);
        }

        public virtual TrackPoint getNextPoint() {
            if (mTrack == null) {
                return null;
            }
            // mNextIdx is reset to 0 by setTrack and is not changed elsewhere in this class.
            return mTrack.getTrackPoint(nextMatch());
        }

        /// <summary>
        /// Moves mCurIdx by offset and wraps around the track: with 5 points, 4 + 1 becomes 0 and 0
        /// - 1 becomes 4. mEditIdx follows only when a wrap happens.
        /// </summary>
        public virtual int incrementCurIdx(int offset) {
            this.mCurIdx += offset;
            if (offset > 0 && this.mCurIdx >= mTrack.getTrackPointCount()) {
                this.mCurIdx = 0;
                this.mEditIdx = mCurIdx;
            }
            if (offset < 0 && mCurIdx < 0) {
                this.mCurIdx = mTrack.getTrackPointCount() - 1;
                this.mEditIdx = mCurIdx;
            }
            return this.mCurIdx;
        }

        /// <summary>
        /// Returns the index unchanged when no track is set.
        /// </summary>
        public virtual int next() {
			lock (this) {
				if (mTrack == null) {
					return this.mCurIdx;
				}
				return incrementCurIdx(1);
			}
		}

        public virtual int previous() {
            lock (this) {
                if (mTrack == null) {
                    return this.mCurIdx;
                }
                return incrementCurIdx(-1);
            }
        }

        public virtual int current() {
            return mCurIdx;
        }

        public virtual int nextMatch() {
            return mNextIdx;
        }

        /// <summary>
        /// -1 in mPosXY marks that there is no pointer position, and setAnchor then skips its
        /// off-track check.
        /// </summary>
        public virtual void clearPointer() {
            lock (this) {
                mPosXY[0] = -1;
                mPosXY[1] = -1;
            }
        }

        /// <summary>
        /// Only records the press; the gesture is evaluated on release.
        /// </summary>
        public override bool pointerPressed(int x, int y) {
            mPointerX = x;
            mPointerY = y;
            return false;
        }

        /// <summary>
        /// Turns a press-release pair into a key. Movement below DIS on both axes is a tap (key 1);
        /// otherwise the larger axis picks the direction, and direction keys are sent only when the
        /// track is not editable. Pressing at (100, 100) and releasing at (40, 105) gives dx 60 and
        /// dy -5, so with a small DIS it sends key 8.
        /// </summary>
        public override bool pointerReleased(int x, int y) {
			if (mTrack != null) {
				if (!mSinglePoint || mTrack.mEditable) {
					int dx = (mPointerX - x);
					int dy = (mPointerY - y);
					int ad = dx * dx;
					int bd = dy * dy;
					if (ad < DIS && bd < DIS) {
						keyAction(1, 0);
					}else {
						if (ad > bd && !mTrack.mEditable) {
							if (dx > 0) {
								keyAction(8, 0);
							} else {
								keyAction(4, 0);
							}
						} else {
							if (!mTrack.mEditable) {
								if (dy > 0) {
									keyAction(3, 0);
								} else {
									keyAction(2, 0);
								}
							}
						}

					}
				}
			}

			return false;
		}

        /// <summary>
        /// While editing, redraws the airway line from mEditIdx to mEditIdxNext on each drag and
        /// then passes the drag to the map.
        /// </summary>
        public override bool pointerDragged(int x, int y) {
            if (mTrack != null && (mTrack.mEditable || mSinglePoint)) {
                if (mTrack != null && mTrack.mEditable) {
                    int size = mTrack.getTrackPointCount();
                    if (mEditIdx < size) {
                        TrackPoint start = mTrack.getTrackPoint(mEditIdx);
                        TrackPoint end = mTrack.getTrackPoint(mEditIdxNext);
                        mMap.setAirway(start.mPixelPosX, start.mPixelPosY, true, true, end.mPixelPosX, end.mPixelPosY);
                    }
                }
                return mMap.pointerDragged(x, y);
            }
            return false;
        }

        /// <summary>
        /// In edit or single-point mode, key 1 confirms an edit step and direction keys 2, 3, 4 and
        /// 8 pan the map and re-anchor. Otherwise soft keys return 0, 2 and 4 jump to the previous
        /// point with meta info, 3 and 8 to the next, 1 opens its document, and every other key
        /// returns -1.
        /// </summary>
        public override int keyAction(int key, int key_code) {
            if (mTrack == null) {
                return 0;
            }
            if (mTrack.mEditable || mSinglePoint) {
                if (key == 1) {
                    if (mTrack.mEditable) {
                        if (mEditState == EDIT_START_POINT) {
                            mEditState = EDIT_NEXT_POINT;
                        }
                        editTrack();
                        return -1;
                    }
                } else if (key == 8 || key == 4 || key == 2 || key == 3) {
                    mMap.keyAction(key, key_code);
                    initAnchor();
                    return -1;
                }
                return 0;
            }
            if (key_code == shared.valderen.gui.ICanvasLayerImpl.SOFT1 || key_code == shared.valderen.gui.ICanvasLayerImpl.SOFT2) {
                return 0;
            }
            switch (key) {
                case 2:
                case 4:
                    // Ignored while run is recentering.
                    if (!mMapInProgress) {
                        previousInfo();
                        setCurrentLocation(true);
                    }
                    break;
                case 3:
                case 8:
                    if (!mMapInProgress) {
                        nextInfo();
                        setCurrentLocation(true);
                    }
                    break;
                case 1:
                    return showNavigationPointInfo();
            }
            return -1;
        }

        public override string ToString() {
            return "TrackPane";
        }

        public virtual void setLevel(int level) {
            mLevel = level;
        }
    }

    /// <summary>
    /// Has no members beyond its empty constructor.
    /// </summary>
    public class Zoom : java.lang.ObjectJava 
    {
        public Zoom() {
        }
    }
}
