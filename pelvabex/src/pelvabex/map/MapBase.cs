/*
 * Shows a tiled map in a screen-sized viewport and moves its anchor in response to keys, pointer
 * drags and geographic coordinates. setAnchor stores the requested anchor in
 * mIntXAnchor/mIntYAnchor and calls run(). If tiles must load first, run() shows loading info and
 * queues itself through GuiMaster.callSerially. Otherwise it calls setAnchorInt, which fetches
 * TiledView tiles from the TiledMap and then notifies a redraw. mSetAnchorLock blocks further
 * anchor changes, key moves and rotations until that sequence ends. The static SEM lock keeps tile
 * loading in setAnchorInt from overlapping draw(). draw() paints the cached views rotated for the
 * current Compass orientation, then adds the end-of-map line, the airway arrow and the position
 * dot.
 */
namespace pelvabex.map
{
    using System;
    using System.Drawing;
    using shared.valderen.map;

    public class MapBase : MapComponentAdapter, java.lang.Runnable, shared.valderen.util.IPropertyListener, TileListener
    {
        /// <summary>
        /// Details of the current descriptor: tile width and height, tile column and row counts,
        /// and the mXCal/mYCal factors that scale descriptor pixel positions into anchor pixels.
        /// clear() sets it to null.
        /// </summary>
        public pelvabex.map.descriptor.MapDescriptor.Details mDescDetails;
        /// <summary>
        /// When true, draw() returns false until every view has an image; the first complete draw
        /// resets it.
        /// </summary>
        public bool mOpenMapMode = false;
        /// <summary>
        /// Makes drawAirway draw the airway even when the airway point lies inside the visible
        /// area.
        /// </summary>
        public bool mAlways;
        public TiledMap mTiledMap;
        /// <summary>
        /// Tile views from the last getViews call. null means no map view: hasMapView returns false
        /// and draw() falls back to the default screen.
        /// </summary>
        public TiledView[] mTiledViews;
        /// <summary>
        /// Scratch buffer shared by drawPosition and drawAirway; each call overwrites it.
        /// </summary>
        public int[] mXY;
        public float[] mXY_f;
        /// <summary>
        /// Scroll step built up by getSkip: 2 after a pause, growing by 2 per call up to 32.
        /// </summary>
        public int mSkip;
        /// <summary>
        /// Last key given to keyAction, or -1 when the key was not handled; requestRotation reads
        /// it to pick a target orientation.
        /// </summary>
        public int mLastKey;
        /// <summary>
        /// Map pixel coordinates of the current airway point. draw() calls drawAirway only when
        /// both are above zero, so zero turns the airway off.
        /// </summary>
        public int mXAirway;
        public int mYAirway;
        /// <summary>
        /// Second airway point; only arrow mode in drawAirway draws it.
        /// </summary>
        public int mXAirway2;
        public int mYAirway2;
        /// <summary>
        /// Requested anchor. refresh() does nothing while either value is zero or negative.
        /// </summary>
        public int mIntXAnchor = 0;
        public int mIntYAnchor = 0;
        /// <summary>
        /// Time of the last update that getSkip recorded while not loading; calls within 1000 ms of
        /// it make the step grow.
        /// </summary>
        public long mLastUpdateTime;
        public pelvabex.gui.Component mDefaultScreen;
        public int mScale;
        /// <summary>
        /// Set by run() when it defers a load. The queued second run then skips the load check, and
        /// setAnchorInt takes the loading lock; run() clears it afterwards.
        /// </summary>
        public bool mToLoad = false;
        /// <summary>
        /// True while setAnchorInt holds the loading lock and fetches tiles; pointerDragged drops
        /// filtered drags while it is set.
        /// </summary>
        public bool mLoading = false;
        /// <summary>
        /// Static, so one lock is shared by every instance. setAnchorInt waits for it with this map
        /// as owner, and draw() tries it with the Graphics object.
        /// </summary>
        public static shared.valderen.util.Lock SEM = new shared.valderen.util.Lock();
        /// <summary>
        /// Set by setAnchor and cleared when run or setAnchorInt finishes, when initSize ends, or
        /// when the pointer is released. While set, setAnchor, keyAction and requestRotation return
        /// without effect.
        /// </summary>
        public bool mSetAnchorLock = false;
        public bool mArrowMode;
        /// <summary>
        /// Mirrors the "map next" property; run() asks for the next map only when it is true.
        /// </summary>
        public bool mMapNext;
        /// <summary>
        /// Cleared by setAnimationMode(true). While false, run() sends no notify codes, never
        /// defers a load and never asks for the next map.
        /// </summary>
        public bool mNotifyDraw;
        public bool mScrollDirection;
        /// <summary>
        /// Off-screen image reused by getTmpImage while its size matches the requested size; on
        /// Android the constructor creates it at full screen size.
        /// </summary>
        public javax.microedition.lcdui.Image mTmpImage;
        public int[] mTmpBuffDst;
        public int[] mTmpBuffSrc;
        public shared.valderen.location.Coordinate mPosition;
        /// <summary>
        /// Notify codes. run() passes the matching literals: 2 before a deferred load, 3 after it
        /// finishes, 1 for a plain redraw, 4 to ask for the next map.
        /// </summary>
        public const int DRAW = 1;
        public const int DRAW_LOADING_INFO = 2;
        public const int DRAW_NO_LOADING_INFO = 3;
        public const int NEXT_MAP = 4;
        /// <summary>
        /// Equal to the smallest step getSkip returns; requestRotation acts only when the step is
        /// larger than this.
        /// </summary>
        public const int SKIP = 2;
        /// <summary>
        /// Property names handled by propertyChanged; the blocking property also sets whether the
        /// constructor and setMap create a non-blocking TiledMap.
        /// </summary>
        public const string PROPERTY_MAP_ROTATION = "map rotation";
        public const string PROPERTY_MAP_BLOCKING = "map blocking";
        public const string PROPERTY_MAP_NEXT = "map next";
        /// <summary>
        /// Rotations of 90, 180 and 270 degrees about the screen centre, built once in the
        /// constructor from the size at that time and used by transform().
        /// </summary>
        public pelvabex.util.AffineTransform mTrans90;
        public pelvabex.util.AffineTransform mTrans180;
        public pelvabex.util.AffineTransform mTrans270;
        /// <summary>
        /// Estimates the time needed to reach the airway point. setAirway resets it and
        /// getTimeToDistanceStr feeds it one distance per airway draw.
        /// </summary>
        public pelvabex.statistic.filter.DurationEstimator mDurationToAirwayPointEstimator;
        /// <summary>
        /// Start of the current drag step; -1 means no drag is in progress, so the next
        /// pointerDragged uses its own point as the start.
        /// </summary>
        public int mLastDragStartX;
        public int mLastDragStartY;
        public int mLastYOffset;
        public int mLastXOffset;
        /// <summary>
        /// One-shot latch for notify(4). tryOpenNextMap clears it; run() sets it again once the
        /// anchor is away from the map edges.
        /// </summary>
        public bool mFirstNextMap;

    	/// <summary>
    	/// Runs first in the constructor, so the scratch buffers, estimator and drag markers exist
    	/// before any rotation or tile setup. The scale starts at 1 and drawing notifications start
    	/// enabled.
    	/// </summary>
    	void initMembers()
        {
            mXY = new int[2];
            mXY_f = new float[2];
            mScale = 1;
            mNotifyDraw = true;
            mTmpImage = null;
            mTmpBuffDst = null;
            mTmpBuffSrc = null;
            mDurationToAirwayPointEstimator = new pelvabex.statistic.filter.DurationEstimator();
            mLastDragStartX = -1;
            mLastDragStartY = -1;
        }

        /// <summary>
        /// Builds the rotation transforms, reads the descriptor details and creates the TiledMap.
        /// With square tiles the tiled view is a square with the longer screen side, so 240x320
        /// becomes 320x320 and mQuatTiled is set. The map counts as single when the descriptor
        /// gives a tile column or row count. It is non-blocking only when it is single and the
        /// blocking property is off. mMuliQuatTiled follows whether TiledMap.mSize is nonzero.
        /// </summary>
        public MapBase(IMapComponentHost mapComponentHost, pelvabex.map.descriptor.MapDescriptor desc, pelvabex.gui.Component defaultScreen) : base(mapComponentHost, desc)
        {
            this.initMembers();
            this.mTrans90 = new pelvabex.util.AffineTransform();
            // The pivot uses integer halves of the screen, so a 240x320 screen rotates about
            // (120,160).
            this.mTrans90.setToRotation((float) System.MathJava.toRadians(90.0), (float) (mWidth / 2), (float) (mHeight / 2));
            this.mTrans180 = new pelvabex.util.AffineTransform();
            this.mTrans180.setToRotation((float) System.MathJava.toRadians(180.0), (float) (mWidth / 2), (float) (mHeight / 2));
            this.mTrans270 = new pelvabex.util.AffineTransform();
            this.mTrans270.setToRotation((float) System.MathJava.toRadians(270.0), (float) (mWidth / 2), (float) (mHeight / 2));
            mDesc = desc;
            this.mDescDetails = mDesc.getDetail();
            int width = mWidth;
            int height = mHeight;
            this.mDefaultScreen = defaultScreen;
            // Square tiles make the view square with the longer side, so rotating by 90 degrees
            // never exposes an uncovered strip.
            if (this.mDescDetails.mTiledWidth == this.mDescDetails.mTiledHeight)
            {
                if (height > width)
                {
                    width = height;
                }
                else
                {
                    height = width;
                }
                mQuatTiled = true;
            }
            else
            {
                mQuatTiled = false;
            }
            // Compass orientation is static, so this resets the orientation for every user of
            // Compass, not only this map.
            pelvabex.location.Compass.setOrientation(4);
            bool single = this.mDescDetails.mTiledColumns != 0 || this.mDescDetails.mTiledRows != 0;
            // The non-blocking flag is true only for single maps whose blocking property is off;
            // other maps always load in blocking mode.
            this.mTiledMap = new TiledMap(width, height, single, !pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_MAP_BLOCKING) && single, desc);
            this.mTiledMap.setTiledListener(this);
            mMuliQuatTiled = this.mTiledMap.mSize != 0;
            // Only Android allocates the temporary image up front; elsewhere getTmpImage creates
            // it on first use.
            if (valderen.platform.Platform.Instance.isAndroid())
            {
                this.mTmpImage = shared.valderen.util.GraphicsImage.createImage(mWidth, mHeight, false);
            }
        }

        /// <summary>
        /// Releases the resources held by the tile map. The TiledMap object itself stays
        /// referenced, and setMap reuses it through initMap.
        /// </summary>
        public override void finalizes()
        {
            this.mTiledMap.finalizes();
        }

        /// <summary>
        /// Does nothing off Android. On Android it runs the base finalizer, releases the tile map,
        /// recycles the temporary image and drops the scratch buffers.
        /// </summary>
        public override void finalize()
        {
            if (valderen.platform.Platform.Instance.isAndroid())
            {
                base.finalize();
                finalizes();
                if (this.mTmpImage != null)
                {
                    this.mTmpImage.recycle(false);
                }
                this.mTmpImage = null;
                this.mTmpBuffSrc = null;
                this.mTmpBuffDst = null;
            }
        }

        /// <summary>
        /// Drawing scale cannot be set through this call; it always reports failure.
        /// </summary>
        public override bool setDrawingScale(float scale)
        {
            return false;
        }

        /// <summary>
        /// Switches map with orientation 4 and no start coordinate, so the anchor is not moved.
        /// </summary>
        public override void setMap(pelvabex.map.descriptor.MapDescriptor desc)
        {
            setMap(desc, 4, null);
        }

        /// <summary>
        /// Under the instance lock, replaces the whole map. The anchor is marked invalid so
        /// setAnchorInt ignores anchors until one matches mCurLocId. The map size is raised to at
        /// least the screen size, so a 200-pixel-tall map on a 320-pixel screen gets mMapHeight
        /// 320. The existing TiledMap is reinitialised rather than replaced. With a coordinate, the
        /// anchor is set so that point ends up at the screen centre.
        /// </summary>
        public virtual void setMap(pelvabex.map.descriptor.MapDescriptor desc, int orientation, shared.valderen.location.Coordinate point)
        {
            lock (this)
            {
                mHasValidAnchor = false;
                // clear() sets mDesc and mDescDetails to null, so it has to run before the new
                // descriptor is assigned.
                this.clear();
                mDesc = desc;
                this.mDescDetails = mDesc.getDetail();
                // The map size is set before the TiledMap is reinitialised.
                mMapHeight = desc.mMapHeight < mHeight ? mHeight : desc.mMapHeight;
                mMapWidth = desc.mMapWidth < mWidth ? mWidth : desc.mMapWidth;
                // Same square-tile sizing as the constructor, written into the existing TiledMap's
                // view size.
                if (this.mDescDetails.mTiledWidth == this.mDescDetails.mTiledHeight)
                {
                    if (mHeight > mWidth)
                    {
                        this.mTiledMap.mViewWidth = mHeight;
                        this.mTiledMap.mViewHeight = mHeight;
                    }
                    else
                    {
                        this.mTiledMap.mViewWidth = mWidth;
                        this.mTiledMap.mViewHeight = mWidth;
                    }
                    mQuatTiled = true;
                }
                else
                {
                    mQuatTiled = false;
                    this.mTiledMap.mViewWidth = mWidth;
                    this.mTiledMap.mViewHeight = mHeight;
                }
                // Unlike the constructor, this uses the caller's orientation.
                pelvabex.location.Compass.setOrientation(orientation);
                bool single = this.mDescDetails.mTiledColumns != 0 || this.mDescDetails.mTiledRows != 0;
                this.mTiledMap.initMap(single, !pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_MAP_BLOCKING) && single, desc);
                this.mTiledMap.setTiledListener(this);
                mMuliQuatTiled = this.mTiledMap.mSize != 0;
                if (point != null)
                {
                    // The descriptor pixel position is scaled by the calibration factors.
                    // Subtracting the screen centre makes the anchor the top-left corner, so the
                    // point appears centred.
                    int[] pos = mDesc.toXyPoint(point);
                    int x = (int) (pos[0] * this.mDescDetails.mXCal);
                    int y = (int) (pos[1] * this.mDescDetails.mYCal);
                    // Calls the base setAnchor directly. This class's setAnchor is bypassed, so
                    // neither the anchor lock nor tile fetching is involved here.
                    base.setAnchor(x - mXCenter, y - mYCenter);
                }
            }
        }

        /// <summary>
        /// Reacts only when a descriptor exists and the size has actually changed. The current
        /// location is saved before init() alters the geometry and is restored afterwards. A
        /// non-square tile image smaller than the view causes an IllegalArgumentException after the
        /// anchor lock is cleared. Failures from TiledMap.initSize or setLocation are logged and
        /// not rethrown, and the lock is cleared in finally.
        /// </summary>
        public override void initSize(int width, int height)
        {
            lock (this)
            {
                if (mDesc != null)
                {
                    if (((mWidth != width) || (mHeight != height)))
                    {
                        this.mDescDetails = mDesc.getDetail();
                        // Read before init(), because init() changes the width and height that
                        // location depends on.
                        int x = this.getXLocation();
                        int y = this.getYLocation();
                        init(width, height, mDesc);
                        if (this.mDescDetails.mTiledWidth == this.mDescDetails.mTiledHeight)
                        {
                            if (mHeight > mWidth)
                            {
                                this.mTiledMap.mViewWidth = mHeight;
                                this.mTiledMap.mViewHeight = mHeight;
                            }
                            else
                            {
                                this.mTiledMap.mViewWidth = mWidth;
                                this.mTiledMap.mViewHeight = mWidth;
                            }
                            mQuatTiled = true;
                        }
                        else
                        {
                            mQuatTiled = false;
                            this.mTiledMap.mViewWidth = mWidth;
                            this.mTiledMap.mViewHeight = mHeight;
                        }
                        // The check covers only non-square tile images; square ones are always
                        // accepted here.
                        if (this.mTiledMap.mImageHeight != this.mTiledMap.mImageWidth)
                        {
                            if (((this.mTiledMap.mImageHeight < this.mTiledMap.mViewHeight) || (this.mTiledMap.mImageWidth < this.mTiledMap.mViewWidth)))
                            {
                                this.mSetAnchorLock = false;
                                throw new java.lang.IllegalArgumentException(shared.valderen.lang.StringTable.mMapBadDisplaySize);
                            }
                        }
                        // From this point the anchor lock is cleared on every exit, whether or not
                        // an exception was thrown.
                        try
                        {
                            this.mTiledMap.initSize(this.mTiledMap.mViewWidth, this.mTiledMap.mViewHeight, false);
                            this.setLocation(x, y);
                        }
                        catch (Exception exp)
                        {
                            shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0057, exp);
                        }
                        finally
                        {
                            this.mSetAnchorLock = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops every cached tile and applies the current anchor again, which forces a reload.
        /// Nothing happens while either anchor value is zero or negative, for example at the left
        /// or top edge. If setAnchor is refused because the lock is held, the tiles are still
        /// cleared and notify(1) is still sent.
        /// </summary>
        public virtual void refresh()
        {
            if (((this.mTiledMap != null) && this.mIntXAnchor > 0 && this.mIntYAnchor > 0))
            {
                this.mTiledMap.clear();
                setAnchor(this.mIntXAnchor, this.mIntYAnchor);
                notify(1);
            }
        }

        /// <summary>
        /// Same as refresh(), but only the tile at the given column and row is dropped.
        /// </summary>
        public virtual void refresh(int col, int row)
        {
            if (((this.mTiledMap != null) && this.mIntXAnchor > 0 && this.mIntYAnchor > 0))
            {
                this.mTiledMap.clearTile(col, row);
                setAnchor(this.mIntXAnchor, this.mIntYAnchor);
                notify(1);
            }
        }

        /// <summary>
        /// TiledMap callback that asks for a redraw with code 1.
        /// </summary>
        public virtual void notifyTiled()
        {
            notify(1);
        }

        /// <summary>
        /// Under the instance lock, applies the three map properties named above and ignores any
        /// other name. A nonzero rotation value turns always-orientation on. name is dereferenced,
        /// so a null name throws.
        /// </summary>
        public virtual void propertyChanged(string name)
        {
            lock (this)
            {
                if (name.Equals(MapBase.PROPERTY_MAP_ROTATION))
                {
                    pelvabex.location.Compass.setOrientationAlways(pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(name) != 0);
                }
                else
                {
                    if (name.Equals(MapBase.PROPERTY_MAP_BLOCKING))
                    {
                        this.mTiledMap.setBlockingMode(pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(name));
                    }
                    else
                    {
                        if (name.Equals(MapBase.PROPERTY_MAP_NEXT))
                        {
                            this.mMapNext = pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the tile map and returns its result.
        /// </summary>
        public virtual bool setBlockingMode(bool b)
        {
            return this.mTiledMap.setBlockingMode(b);
        }

        /// <summary>
        /// Blocking means the tile map is not in non-blocking mode; isBlockingMode returns the same
        /// value.
        /// </summary>
        public virtual bool getBlockingMode()
        {
            return !this.mTiledMap.mNonBlocking;
        }

        /// <summary>
        /// Converts with the calibration factors. For example, pos (100,50) with mXCal 2.0 and
        /// mYCal 1.5 gives (200,75); the casts truncate fractional parts.
        /// </summary>
        public virtual void waitForLocation(shared.valderen.location.Coordinate point)
        {
            int[] pos = mDesc.toXyPoint(point);
            int x = (int) (pos[0] * this.mDescDetails.mXCal);
            int y = (int) (pos[1] * this.mDescDetails.mYCal);
            this.waitForLocation(x, y);
        }

        /// <summary>
        /// With blocking, after the anchor is set it also waits until the tile map has loaded every
        /// tile.
        /// </summary>
        public virtual void waitForLocation(shared.valderen.location.Coordinate point, bool blocking)
        {
            this.waitForLocation(point);
            if (blocking)
            {
                this.mTiledMap.waitForAll();
            }
        }

        public virtual void waitForLocation(int x, int y, bool blocking)
        {
            this.waitForLocation(x, y);
            if (blocking)
            {
                this.mTiledMap.waitForAll();
            }
        }

        /// <summary>
        /// Retries setLocation(x, y, true) up to 40 times with 50 ms pauses, about two seconds of
        /// sleeping at most. It stops at the first success and returns silently if every try fails.
        /// </summary>
        public virtual void waitForLocation(int x, int y)
        {
            for (int i = 0; i < 40; i++)
            {
                if (this.setLocation(x, y, true))
                {
                    break;
                }
                java.lang.Thread.sleep(50);
            }
        }

        /// <summary>
        /// Returns the raw descriptor pixel position, before calibration, not the anchor that was
        /// applied. It returns null when the point, descriptor or details are missing. The result
        /// of setLocation is ignored.
        /// </summary>
        public override int[] setLocation(shared.valderen.location.Coordinate point)
        {
            if (((point != null) && (mDesc != null)) && (this.mDescDetails != null))
            {
                int[] pos = mDesc.toXyPoint(point);
                int x = (int) (pos[0] * this.mDescDetails.mXCal);
                int y = (int) (pos[1] * this.mDescDetails.mYCal);
                this.setLocation(x, y, false);
                return pos;
            }
            else
            {
                return null;
            }
        }

        public virtual bool setLocation(int x, int y)
        {
            return this.setLocation(x, y, false);
        }

        /// <summary>
        /// Zero coordinates turn airway drawing off, because draw() requires both values to be
        /// above zero. The time estimator is also reset.
        /// </summary>
        public virtual void clearAirway()
        {
            setAirway(0, 0, false, false, 0, 0);
        }

        /// <summary>
        /// Resets the duration estimator so estimates for an earlier target do not mix with the new
        /// one.
        /// </summary>
        public virtual void setAirway(int xCurrent, int yCurrent, bool always, bool use_arrow, int xNext, int yNext)
        {
            this.mXAirway = xCurrent;
            this.mYAirway = yCurrent;
            this.mAlways = always;
            this.mArrowMode = use_arrow;
            this.mXAirway2 = xNext;
            this.mYAirway2 = yNext;
            mDurationToAirwayPointEstimator.reset();
        }

        /// <summary>
        /// Predicts whether setAnchorInt would need to load tiles for anchor (x,y). Non-blocking
        /// maps always give false, so run() never defers for them. Each axis keeps the previous
        /// anchor when the new one would push the screen past the tiled map. For example, with
        /// mWidth 240, map width 1000 and x 800, r is 1040, so ax stays unchanged. In quad mode the
        /// offset is removed from the shorter axis and clamped at 0.
        /// </summary>
        public virtual bool hasToLoad(int x, int y)
        {
            if (this.mTiledMap.mNonBlocking)
            {
                return false;
            }
            int ax = this.mIntXAnchor;
            int ay = this.mIntYAnchor;
            int r = x + mWidth;
            int b = y + mHeight;
            if (r < this.mTiledMap.mWidth)
            {
                ax = x;
            }
            if (b < this.mTiledMap.mHeight)
            {
                ay = y;
            }
            if (mQuatTiled)
            {
                if (mHeight > mWidth)
                {
                    ax = (ax > mOffset) ? (ax - mOffset) : 0;
                }
                else
                {
                    ay = (ay > mOffset) ? (ay - mOffset) : 0;
                }
            }
            // Adds the navigation offsets, as setAnchorInt does, so both ask the tile map about
            // the same tile position.
            return this.mTiledMap.hasToLoad(ax + mXOffset, ay + mYOffset, false);
        }

        /// <summary>
        /// Animation mode stops draw notifications and deferred loading in run().
        /// </summary>
        public virtual void setAnimationMode(bool mode)
        {
            this.mNotifyDraw = !mode;
        }

        /// <summary>
        /// Checks the current descriptor, zoom index and anchor through the overload below.
        /// </summary>
        static public void doMapBlockedCheck()
        {
        	shared.valderen.map.IMapDescriptor mapDesc = mDesc;
        	int zoomIndex 	= mDesc.mMapZoomIndex;
        	int x 			= mXAnchor;
        	int y 			= mYAnchor;

        	doMapBlockedCheck(mapDesc, zoomIndex, x, y);
        }

        /// <summary>
        /// Asks Permissions whether the anchor is blocked. GuiLayer decides whether the
        /// blocked-window state changed, and only then is the window shown with the two content
        /// ids.
        /// </summary>
        static public void doMapBlockedCheck(shared.valderen.map.IMapDescriptor mapDesc, int zoomIndex, int x, int y)
        {
            pelvabex.apps.common.PermissionState permissionState = pelvabex.apps.common.Permissions.getPERMISSION_isMapAnchorBlocked(mapDesc, zoomIndex, x, y);
            if (GuiLayer.updateMapBlockedWindowState(mapDesc, permissionState))
            {
                pelvabex.apps.common.Application.getInstance().getGui().displayMapBlockedWindow(new shared.valderen.util.ContentId[] { pelvabex.license.ILicenseManagerImpl.ContentIdApemap, mDesc.getContentId() }, pelvabex.apps.common.Permissions.getPERMISSION_isMapAnchorBlocked_Info(), permissionState);
            }
        }

        /// <summary>
        /// Refuses, returning false with no effect, while an earlier anchor change still holds the
        /// lock. Otherwise it records the anchor and runs run() on the calling thread. If run()
        /// defers a load, the lock stays set until the queued run finishes.
        /// </summary>
        public override bool setAnchor(int x, int y)
        {
            if (!this.mSetAnchorLock)
            {
                this.mSetAnchorLock = true;
                this.mIntXAnchor = x;
                this.mIntYAnchor = y;
                this.run();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts the anchor only when the anchor is already valid or x^y equals mCurLocId, and
        /// the first match makes it valid. For example, x 5 and y 3 give 6, so it is accepted only
        /// if mCurLocId is 6. Each axis is updated only while the screen still fits inside the
        /// tiled map. The tiles are then fetched, taking the SEM loading lock first when a deferred
        /// load is due.
        /// </summary>
        public virtual void setAnchorInt(int x, int y)
        {
            try
            {
                lock (this)
                {
                    int mx = 0;
                    int my = 0;
                    if (mHasValidAnchor || ((x ^ y) == mCurLocId))
                    {
                        mHasValidAnchor = true;
                        int r = x + mWidth;
                        // Uses strict less-than, so with a 240-pixel screen and a 1000-pixel map,
                        // x 760 still moves the anchor (r is exactly 1000) and is not accepted.
                        int b = y + mHeight;
                        if (r < this.mTiledMap.mWidth)
                        {
                            this.mIntXAnchor = x;
                        }
                        if (b < this.mTiledMap.mHeight)
                        {
                            this.mIntYAnchor = y;
                        }
                        // In quad mode the square view is larger than the screen on the shorter
                        // axis, so mOffset is subtracted there. It becomes 0 when there is no
                        // vertical navigation offset and the matching offset is negative.
                        if (mQuatTiled)
                        {
                            if (mHeight > mWidth)
                            {
                                mx = this.mIntXAnchor - mOffset;
                                if ((mNavYOffset == 0) && (mXOffset < 0))
                                {
                                    mx = 0;
                                }
                                my = this.mIntYAnchor;
                            }
                            else
                            {
                                my = this.mIntYAnchor - mOffset;
                                if ((mNavYOffset == 0) && (mYOffset < 0))
                                {
                                    my = 0;
                                }
                                mx = this.mIntXAnchor;
                            }
                        }
                        else
                        {
                            mx = this.mIntXAnchor;
                            my = this.mIntYAnchor;
                        }
                        // The loading lock is taken only for the queued second run that run()
                        // scheduled. Setting mTiledViews to null makes getViews build a new array
                        // instead of reusing the old views.
                        if (this.mToLoad)
                        {
                            if (this.mTiledMap.hasToLoad(mx + mXOffset, my + mYOffset, true))
                            {
                                SEM.waitForLoadingLock(this);
                                this.mLoading = true;
                                this.mTiledViews = null;
                            }
                        }
                        // Passes the previous views so the tile map can reuse them; the result
                        // becomes what draw() paints.
                        this.mTiledViews = this.mTiledMap.getViews(mx + mXOffset, my + mYOffset, this.mTiledViews, false);
                        this.mLoading = false;
                    }
                }
                // Runs outside the instance lock, and also for rejected anchors, in which case it
                // reapplies the previous stored anchor.
                base.setAnchor(this.mIntXAnchor, this.mIntYAnchor);
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                // On every exit, including exceptions, the loading lock is released and the
                // loading and anchor-lock flags are cleared.
                SEM.relaseLoadingLock(this);
                this.mLoading = false;
                this.mSetAnchorLock = false;
            }
        }

        /// <summary>
        /// Under the instance lock, resets the offsets and drops the views, descriptor and details.
        /// It also releases the tile map's resources, requests garbage collection, resets the scale
        /// to 1 and drops the scratch buffers. Until setMap assigns a new descriptor, getLocation
        /// returns null.
        /// </summary>
        public virtual void clear()
        {
            lock (this)
            {
                mXOffset = 0;
                mYOffset = 0;
                this.mTiledViews = null;
                this.mDescDetails = null;
                mDesc = null;
                if (this.mTiledMap != null)
                {
                    this.mTiledMap.finalizes();
                }
                pelvabex.apps.common.Application.gc();
                setScale(1);
                this.clearBuffers();
            }
        }

        /// <summary>
        /// Reads the views under the instance lock so a concurrent clear or setMap is not seen
        /// halfway through.
        /// </summary>
        public virtual bool hasMapView()
        {
            lock (this)
            {
                return this.mTiledViews != null;
            }
        }

        /// <summary>
        /// Does nothing here. An overriding type receives the codes 1 to 4 that run, refresh and
        /// notifyTiled send.
        /// </summary>
        public virtual void notify(int info)
        {
        }

        /// <summary>
        /// Reports the tile map's own loading state. isLoading instead reports this map's mLoading
        /// flag.
        /// </summary>
        public virtual bool isMapLoading()
        {
            return this.mTiledMap.isLoading();
        }

        public override bool isBlockingMode()
        {
            return !this.mTiledMap.mNonBlocking;
        }

        public override bool isLoading()
        {
            return this.mLoading;
        }

        public virtual bool isSingle()
        {
            return this.mTiledMap.isSingle();
        }

        /// <summary>
        /// The step comes from getSkip, so repeated presses scroll faster.
        /// </summary>
        public override int keyAction(int key, int key_code)
        {
            return this.keyAction(key, key_code, this.getSkip());
        }

        /// <summary>
        /// Pans by the drag delta since the last event, turned to match the orientation and divided
        /// by the integer scale. Filtered drags are ignored while the anchor lock is held, while
        /// tiles are loading, or while MathUtil.calcDis from the start point is 16 or less.
        /// Exceptions from setLocation are swallowed. Every drag that gets past the filter returns
        /// true.
        /// </summary>
        public virtual bool pointerDragged(int x, int y, bool filter)
        {
            if (this.mLastDragStartX < 0)
            {
                this.mLastDragStartX = x;
            }
            if (this.mLastDragStartY < 0)
            {
                this.mLastDragStartY = y;
            }
            if (filter && ((((this.mSetAnchorLock || this.mLoading)) || (16 >= shared.valderen.util.MathUtil.calcDis(this.mLastDragStartX, this.mLastDragStartY, x, y)))))
            {
                return false;
            }
            // The step is capped at a tenth of the longer screen side, so 320 gives 32. If that is
            // 0 because the side is under 10 pixels, the cap becomes 100.
            int maxOffset = (mHeight > mWidth) ? (mHeight / 10) : (mWidth / 10);
            if (maxOffset == 0)
            {
                maxOffset = 100;
            }
            int xloc = this.getXLocation();
            int yloc = this.getYLocation();
            int xOffset = 0;
            int yOffset = 0;
            // Orientations other than 4 to 7 leave both offsets at 0, so the drag only moves the
            // start point. In orientation 4, a drag from (100,100) to (130,110) gives yOffset -30
            // and xOffset -10.
            switch (pelvabex.location.Compass.getOrientation())
            {
                case 4:
                    yOffset = -1 * (x - this.mLastDragStartX);
                    xOffset = -1 * (y - this.mLastDragStartY);
                    break;
                case 7:
                    xOffset = x - this.mLastDragStartX;
                    yOffset = -1 * (y - this.mLastDragStartY);
                    break;
                case 5:
                    yOffset = x - this.mLastDragStartX;
                    xOffset = y - this.mLastDragStartY;
                    break;
                case 6:
                    xOffset = -1 * (x - this.mLastDragStartX);
                    yOffset = y - this.mLastDragStartY;
                    break;
            }
            int scale = this.getScale();
            // Integer division, so at scale 2 a 3-pixel move becomes 1 pixel.
            yOffset = yOffset / scale;
            xOffset = xOffset / scale;
            if (yOffset > maxOffset)
            {
                yOffset = maxOffset;
            }
            else
            {
                if (yOffset < -maxOffset)
                {
                    yOffset = -maxOffset;
                }
            }
            if (xOffset > maxOffset)
            {
                xOffset = maxOffset;
            }
            else
            {
                if (xOffset < -maxOffset)
                {
                    xOffset = -maxOffset;
                }
            }
            // yOffset is added to x and xOffset to y. In the orientation-4 example the location
            // moves by (-30,-10).
            xloc = xloc + yOffset;
            yloc = yloc + xOffset;
            // The start point moves to the current point, so the next event measures only its own
            // increment.
            this.mLastDragStartX = x;
            this.mLastDragStartY = y;
            try
            {
                this.setLocation(xloc, yloc);
            }
            catch (Exception)
            {
            }
            return true;
        }

        public override bool pointerDragged(int x, int y)
        {
            return this.pointerDragged(x, y, true);
        }

        /// <summary>
        /// Clears the anchor lock first and then applies the last movement without the filter, so
        /// short final moves still count.
        /// </summary>
        public override bool pointerReleased(int x, int y)
        {
            this.mSetAnchorLock = false;
            return this.pointerDragged(x, y, false);
        }

        /// <summary>
        /// Marks the start as unknown; the first drag event becomes the new start.
        /// </summary>
        public override bool pointerPressed(int x, int y)
        {
            this.mLastDragStartX = -1;
            this.mLastDragStartY = -1;
            return true;
        }

        /// <summary>
        /// Does nothing while the anchor lock is held. getSkip has side effects: after a pause it
        /// returns 2 and nothing happens, while a call within a second of the last update returns 4
        /// or more. The last key then picks a target orientation (2 to 4, 3 to 5, 4 to 6, 8 to 7).
        /// The rotation animation starts only if that differs from the current one.
        /// </summary>
        public virtual void requestRotation()
        {
            if (this.mSetAnchorLock)
            {
                return;
            }
            int lastOri = pelvabex.location.Compass.getOrientation();
            if (this.getSkip() > 2)
            {
                switch (this.mLastKey)
                {
                    case 2:
                        if (lastOri != 4)
                        {
                            MapSymbols.ROT_CROSS.init(lastOri, 4, this);
                            this.setAnimation(MapSymbols.ROT_CROSS);
                        }
                        break;
                    case 3:
                        if (lastOri != 5)
                        {
                            MapSymbols.ROT_CROSS.init(lastOri, 5, this);
                            this.setAnimation(MapSymbols.ROT_CROSS);
                        }
                        break;
                    case 4:
                        if (lastOri != 6)
                        {
                            MapSymbols.ROT_CROSS.init(lastOri, 6, this);
                            this.setAnimation(MapSymbols.ROT_CROSS);
                        }
                        break;
                    case 8:
                        if (lastOri != 7)
                        {
                            MapSymbols.ROT_CROSS.init(lastOri, 7, this);
                            this.setAnimation(MapSymbols.ROT_CROSS);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Atlas changes are ignored by this class.
        /// </summary>
        public virtual void setMapAtlas(pelvabex.map.descriptor.MapAtlas atlas)
        {
        }

        /// <summary>
        /// Returns -1 when the anchor lock is held or skip is -1, and 0 for unhandled keys, with
        /// mLastKey set to -1. After a move it returns 1, with exceptions from setLocation
        /// swallowed. The key is first remapped by orientation and then turned into a step. For
        /// example, in orientation 7 key 3 becomes 8, which adds skip to x. Orientation 4 and any
        /// other value not listed keep the key as it is.
        /// </summary>
        public virtual int keyAction(int key, int key_code, int skip)
        {
            if (this.mSetAnchorLock)
            {
                return -1;
            }
            this.mLastKey = key;
            if (skip != -1)
            {
                int ori = pelvabex.location.Compass.getOrientation();
                int xloc = this.getXLocation();
                int yloc = this.getYLocation();
                this.mLastKey = key;
                switch (key)
                {
                    case 3:
                        switch (ori)
                        {
                            case 7:
                                key = 8;
                                break;
                            case 5:
                                key = 2;
                                break;
                            case 6:
                                key = 4;
                                break;
                        }
                        this.mScrollDirection = true;
                        break;
                    case 4:
                        switch (ori)
                        {
                            case 7:
                                key = 3;
                                break;
                            case 5:
                                key = 8;
                                break;
                            case 6:
                                key = 2;
                                break;
                        }
                        this.mScrollDirection = true;
                        break;
                    case 8:
                        switch (ori)
                        {
                            case 7:
                                key = 2;
                                break;
                            case 5:
                                key = 4;
                                break;
                            case 6:
                                key = 3;
                                break;
                        }
                        this.mScrollDirection = true;
                        break;
                    case 2:
                        switch (ori)
                        {
                            case 7:
                                key = 4;
                                break;
                            case 5:
                                key = 3;
                                break;
                            case 6:
                                key = 8;
                                break;
                        }
                        this.mScrollDirection = true;
                        break;
                    default:
                        this.mLastKey = -1;
                        return 0;
                }
                // After remapping: 3 adds to y, 2 subtracts from y, 8 adds to x and 4 subtracts
                // from x.
                switch (key)
                {
                    case 3:
                        yloc = yloc + skip;
                        break;
                    case 4:
                        xloc = xloc - skip;
                        break;
                    case 8:
                        xloc = xloc + skip;
                        break;
                    case 2:
                        yloc = yloc - skip;
                        break;
                    default:
                        return 0;
                }
                try
                {
                    this.setLocation(xloc, yloc);
                }
                catch (Exception)
                {
                }
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Reapplies the current stored anchor through run().
        /// </summary>
        public override void update()
        {
            this.run();
        }

        /// <summary>
        /// Two-phase load. If drawing is on, no load is pending and tiles are missing, it sends
        /// code 2, queues itself and returns with the anchor lock still set. The queued call finds
        /// mToLoad set, loads through setAnchorInt and sends code 3 instead of 1. The next-map
        /// check runs on both paths. Exceptions clear the lock and are logged.
        /// </summary>
        public virtual void run()
        {
            try
            {
                if (this.mNotifyDraw && !this.mToLoad && this.hasToLoad(this.mIntXAnchor, this.mIntYAnchor))
                {
                    this.mToLoad = true;
                    this.notify(2);
                    pelvabex.gui.GuiMaster.callSerially(this);
                }
                else
                {
                    this.setAnchorInt(this.mIntXAnchor, this.mIntYAnchor);
                    this.mSetAnchorLock = false;
                    if (this.mNotifyDraw)
                    {
                        if (this.mToLoad)
                        {
                            this.notify(3);
                        }
                        else
                        {
                            this.notify(1);
                        }
                    }
                    this.mToLoad = false;
                }
                // At a map end, or with either anchor value zero or negative, the next map is
                // requested once. Otherwise the latch is armed again for the next time an edge is
                // reached.
                if (this.mNotifyDraw && this.mMapNext && (mXEnd || mYEnd || mIntXAnchor <= 0 || mIntYAnchor <= 0))
                {
                    this.tryOpenNextMap();
                }
                else
                {
                    this.mFirstNextMap = true;
                }
            }
            catch (Exception e)
            {
                this.mSetAnchorLock = false;
                shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0057, e);
            }
        }

        /// <summary>
        /// Sends notify(4) only on the first call after the latch was armed, so staying at the edge
        /// does not repeat the request.
        /// </summary>
        public virtual void tryOpenNextMap()
        {
            if (this.mFirstNextMap)
            {
                if (this.mMapNext)
                {
                    this.notify(4);
                    this.mFirstNextMap = false;
                }
            }
        }

        /// <summary>
        /// Position drawn as a dot by drawPosition; null hides it.
        /// </summary>
        public virtual void setPosition(shared.valderen.location.Coordinate p)
        {
            this.mPosition = p;
        }

        /// <summary>
        /// Turns the current location pixels back into a coordinate through the descriptor; returns
        /// null when there is no descriptor.
        /// </summary>
        public override shared.valderen.location.Coordinate getLocation()
        {
            if (mDesc != null)
            {
                return mDesc.toCoordinate(this.getXLocation(), this.getYLocation());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Without a location it returns fixed text; otherwise the formatted coordinate.
        /// </summary>
        public override string getTxt()
        {
            shared.valderen.location.Coordinate c = this.getLocation();
            if (c == null)
            {
                return "ape@map 3.5.0";
            }
            else
            {
                return pelvabex.location.CoordinateUtil.ToString(c);
            }
        }

        /// <summary>
        /// Renders the views into an off-screen image of size screen divided by scale. At scale 2 a
        /// 240x320 screen gives 120x160, with offsets (60,80) that select the centred region. With
        /// existsCheck it returns null while views exist but tiles are still missing. The caller's
        /// image is used when given, otherwise mTmpImage, which is reallocated when its size
        /// differs.
        /// </summary>
        public virtual javax.microedition.lcdui.Image getTmpImage(int scale, int rotation, bool existsCheck, javax.microedition.lcdui.Image img, bool noTrans)
        {
            int orientation = pelvabex.location.Compass.getOrientation();
            int realWidth = mWidth / scale;
            int realHeight = mHeight / scale;
            bool rotationApplied = false;
            int xOffset = (mWidth - realWidth) / 2;
            int yOffset = (mHeight - realHeight) / 2;
            TiledView[] vs = this.mTiledViews;
            if ((existsCheck && (vs != null) && this.mTiledMap.hasToLoad()))
            {
                return null;
            }
            if (img == null)
            {
                if (((((this.mTmpImage == null) || (this.mTmpImage.getWidth() != realWidth)) || (this.mTmpImage.getHeight() != realHeight))))
                {
                    this.mTmpImage = shared.valderen.util.GraphicsImage.createImage(realWidth, realHeight, false);
                }
                img = this.mTmpImage;
            }
            javax.microedition.lcdui.Graphics g = img.getGraphics();
            int curCol = g.getColor();
            // Perspective mode applies only at scale 1 and only when the global GuiMaster flag is
            // set.
            bool perspectiveMode = pelvabex.gui.GuiMaster.PERSPECTIVE_VIEW && (this.getScale() == 1);
            if (perspectiveMode)
            {
                valderen.gui.GraphicsEx.drawPerspectiveOn(g);
            }
            // Rotation through IGraphicsEx applies only when noTrans is false and rotation is
            // nonzero. It rotates by 360 minus rotation and treats the orientation as Desktop, so
            // the views are not transformed a second time.
            if ((!noTrans) && (g is shared.valderen.microedition.lcdui.IGraphicsEx) && (rotation != 0))
            {
                g.setFilterBitmap(true);
                g.setRotationCentered((360 - rotation));
                orientation = pelvabex.location.Compass.Desktop;
                rotationApplied = true;
            }
            // Without multi-quad tiles the views are transformed in place for the orientation, as
            // in draw(). Tile images are drawn only in multi-quad mode, and views without an image
            // get the striped placeholder.
            if (vs != null)
            {
                if (!mMuliQuatTiled)
                {
                    if ((orientation != pelvabex.location.Compass.Desktop) || mQuatTiled)
                    {
                        TiledView.transform(vs, mWidth, mHeight, mOffset, orientation, mQuatTiled);
                    }
                }
                for (int i = 0; i < vs.Length; i++)
                {
                    TiledView v = vs[i];
                    if (v != null)
                    {
                        if (scale != 1)
                        {
                            // Sets the translation absolutely by undoing the current one. If the
                            // current x translation is 10, translate(-60-10) leaves -60.
                            g.translate((-xOffset - g.getTranslateX()), (-yOffset - g.getTranslateY()));
                        }
                        if (v.mImage != null)
                        {
                            if (mMuliQuatTiled)
                            {
                                g.drawImage(v.mImage, v.mXPosition, v.mYPosition, 0);
                            }
                        }
                        else
                        {
                            this.drawCleanArea(g, v, orientation);
                            g.setColor(curCol);
                        }
                    }
                }
            }
			// Turns bitmap filtering off after a rotation; otherwise perspective mode is switched
			// off.
			if (g != null & rotationApplied)
			{
				g.setFilterBitmap(false);
	        }
	        else if (perspectiveMode)
	        {
		        valderen.gui.GraphicsEx.drawPerspectiveOff(g);
	        }
            return img;
        }

        /// <summary>
        /// Builds up the scroll step. More than 1000 ms since the last recorded update resets it to
        /// 2; otherwise it grows by 2 up to 32, so rapid calls give 2, 4, 6 and so on up to 32. The
        /// time is recorded only while not loading, so a long load makes the next call start over
        /// at 2.
        /// </summary>
        public virtual int getSkip()
        {
            long curTime = System.SystemJava.currentTimeMillis();
            if ((curTime - this.mLastUpdateTime) > 1000)
            {
                this.mSkip = 2;
            }
            else
            {
                if (this.mSkip < 32)
                {
                    this.mSkip += 2;
                }
            }
            if (!this.isLoading())
            {
                this.mLastUpdateTime = curTime;
            }
            return this.mSkip;
        }

        /// <summary>
        /// Drops the image and both pixel buffers under the instance lock, but only when an image
        /// exists.
        /// </summary>
        public virtual void clearBuffers()
        {
            lock (this)
            {
                if (this.mTmpImage != null)
                {
                    this.mTmpImage = null;
                    this.mTmpBuffSrc = null;
                    this.mTmpBuffDst = null;
                }
            }
        }

        /// <summary>
        /// Draws the centre crop from getTmpImage, with no rotation, enlarged by an integer factor.
        /// IGraphicsEx scales it straight to the screen size. Otherwise each source pixel is
        /// repeated scale times across a row buffer, and each row is drawn scale times. At scale 2
        /// a 120-pixel row becomes 240 pixels and is drawn on two screen lines.
        /// </summary>
        public virtual void drawScaled(javax.microedition.lcdui.Graphics g, int scale)
        {
            javax.microedition.lcdui.Image img = this.getTmpImage(scale, 0, false, null, true);
            if (img == null)
            {
                return;
            }
            if (g is shared.valderen.microedition.lcdui.IGraphicsEx)
            {
                ((shared.valderen.microedition.lcdui.IGraphicsEx) (object) g).drawImageScaled(img, 0, 0, mWidth, mHeight, true);
                return;
            }
            int imgw = img.getWidth();
            int sw = imgw * scale;
            int imgh = img.getHeight();
            int sh = imgw * scale;
            // The buffers are reallocated only when their lengths no longer match, so same-size
            // frames reuse them.
            if (((this.mTmpBuffDst == null) || (this.mTmpBuffDst.Length != sh) || (this.mTmpBuffSrc.Length != imgw)))
            {
                this.mTmpBuffSrc = new int[imgw];
                this.mTmpBuffDst = new int[sh];
            }
            int yd = 0;
            for (int j = 0; j < imgh; j++)
            {
                int i;
                // lines:
                img.getRGB(this.mTmpBuffSrc, 0, imgw, 0, j, imgw, 1);
                int xd = 0;
                for (i = 0; i < imgw; i++)
                {
                    int col = this.mTmpBuffSrc[i];
                    for (int p = 0; p < scale; p++)
                    {
                        this.mTmpBuffDst[xd + p] = col;
                    }
                    xd += scale;
                }
                for (i = 0; i < scale; i++)
                {
                    g.drawRGB(this.mTmpBuffDst, 0, sw, 0, yd + i, sw, 1, false);
                }
                yd += scale;
            }
        }

        /// <summary>
        /// Only when tiles are not quad and the orientation is E or W, it fills two bars of width
        /// mOffset. They go at the top and bottom on a portrait screen and at the left and right on
        /// a landscape one.
        /// </summary>
        public virtual void drawBorder(javax.microedition.lcdui.Graphics g)
        {
            int orientation = pelvabex.location.Compass.getOrientation();
            if (!mQuatTiled)
            {
                if (((orientation == pelvabex.location.Compass.E) || (orientation == pelvabex.location.Compass.W)))
                {
                    g.setColor(16777215);
                    if (mWidth < mHeight)
                    {
                        g.fillRect(0, 0, mWidth, mOffset);
                        g.fillRect(0, (mHeight - mOffset - 1), mWidth, mHeight);
                    }
                    else
                    {
                        g.fillRect(0, 0, mOffset, mHeight);
                        g.fillRect((mWidth - mOffset), 0, mWidth, mHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Placeholder for a view without an image: a filled rectangle with grid lines every
        /// twenty-fifth of the longer screen side, so 320 gives 12. For E and W the view's width
        /// and height are swapped, matching how the views were rotated.
        /// </summary>
        public virtual void drawCleanArea(javax.microedition.lcdui.Graphics g, TiledView view, int orientation)
        {
            int height = view.mHeight;
            int width = view.mWidth;
            if (((orientation == pelvabex.location.Compass.E) || (orientation == pelvabex.location.Compass.W)))
            {
                height = view.mWidth;
                width = view.mHeight;
            }
            this.drawCleanRect(g, view.mXPosition, view.mYPosition, width, height);
            int stripeSpace = (mHeight > mWidth) ? (mHeight / 25) : (mWidth / 25);
            height = view.mYPosition + height;
            width = view.mXPosition + width;
            // Grid lines stop half a spacing before the far edge, so no line lands right on the
            // border.
            int stop = height - (stripeSpace / 2);
            for (int yCount = view.mYPosition; yCount < stop; yCount += stripeSpace)
            {
                g.drawLine(view.mXPosition, yCount, width, yCount);
            }
            stop = width - (stripeSpace / 2);
            for (int xCount = view.mXPosition; xCount < stop; xCount += stripeSpace)
            {
                g.drawLine(xCount, view.mYPosition, xCount, height);
            }
        }

        /// <summary>
        /// Draws only when mColorSwitch is set and a position and descriptor exist. The descriptor
        /// pixel position, minus the anchor, gives the screen point for the dot.
        /// </summary>
        public virtual void drawPosition(javax.microedition.lcdui.Graphics g, int ax, int ay)
        {
            if ((((mColorSwitch && (mPosition != null))) && (mDesc != null)))
            {
                mDesc.toXyPoint(this.mPosition, this.mXY);
                this.mXY[0] = this.mXY[0] - ax;
                this.mXY[1] = this.mXY[1] - ay;
                MapSymbols.drawBlueDot(g, mXY[0], this.mXY[1]);
            }
        }

        /// <summary>
        /// Fills with the background colour and leaves the grid-line colour set for drawCleanArea.
        /// Callers restore their own colour afterwards.
        /// </summary>
        public virtual void drawCleanRect(javax.microedition.lcdui.Graphics g, int x, int y, int width, int height)
        {
            g.setColor(-2236963);
            g.fillRect(x, y, width, height);
            g.setColor(-5197648);
        }

        /// <summary>
        /// Returns whatever object currently owns the shared loading lock.
        /// </summary>
        public virtual object getSEM()
        {
            return SEM.lockOwner;
        }

        /// <summary>
        /// Rotates a view's top-left corner about the screen centre, then moves it by the view size
        /// so it is again the top-left of the rotated rectangle. For 180 degrees on 240x320, (0,0)
        /// goes to (240,320), and a 100x100 view ends at (140,220). Other orientations leave the
        /// corner unchanged. The returned array is mXY_f, which the next call overwrites.
        /// </summary>
        public virtual float[] transform(int orientation, TiledView view)
        {
            mXY_f[0] = view.mXPosition;
            mXY_f[1] = view.mYPosition;
            switch (orientation)
            {
                case pelvabex.location.Compass.E:
                    mTrans90.transform(this.mXY_f, 0, this.mXY_f, 0, 1);
                    mXY_f[0] = mXY_f[0] - view.mWidth;
                    break;
                case pelvabex.location.Compass.S:
                    mTrans180.transform(this.mXY_f, 0, this.mXY_f, 0, 1);
                    mXY_f[0] = mXY_f[0] - view.mWidth;
                    mXY_f[1] = mXY_f[1] - view.mHeight;
                    break;
                case pelvabex.location.Compass.W:
                    mTrans270.transform(this.mXY_f, 0, this.mXY_f, 0, 1);
                    mXY_f[1] = mXY_f[1] - view.mHeight;
                    break;
            }
            return mXY_f;
        }

        public override bool draw(javax.microedition.lcdui.Graphics g)
        {
            return this.draw(g, true);
        }

        /// <summary>
        /// Returns false without drawing when the loading lock is not available and the clip starts
        /// at y 0. In open-map mode it also returns false until every view has an image. Multi-quad
        /// maps are drawn as Desktop at scale 1, and other maps have their views transformed.
        /// Afterwards come the overlays, the default screen or a filled rectangle, and the position
        /// dot.
        /// </summary>
        public override bool draw(javax.microedition.lcdui.Graphics g, bool hasRotation)
        {
            if (!SEM.getLoadingLock(g) && g.getClipY() == 0)
            {
                return false;
            }
            int orientation = pelvabex.location.Compass.getOrientation();
            bool mapAvailable = false;
            int curCol = g.getColor();
            try
            {
                TiledView[] vs = this.mTiledViews;
                mapAvailable = vs != null;
                TiledView v = null;
                int scale = this.getScale();
                if (mapAvailable)
                {
                    if (mOpenMapMode)
                    {
                        for (var i = 0; i < vs.Length; i++)
                        {
                            v = vs[i];
                            if ((((v == null)) || (v.mImage == null)))
                            {
                                return false;
                            }
                        }
                        mOpenMapMode = false;
                    }
                    // Setting orientation to Desktop here also makes the later overlay switch use
                    // the Desktop centre.
                    if (mMuliQuatTiled)
                    {
                        orientation = pelvabex.location.Compass.Desktop;
                        if (scale > 1)
                        {
                            scale = 1;
                        }
                    }
                    else
                    {
                        if ((((orientation != pelvabex.location.Compass.Desktop)) || mQuatTiled))
                        {
                            TiledView.transform(vs, mWidth, mHeight, mOffset, orientation, mQuatTiled);
                        }
                    }
                    if (scale == 1)
                    {
                        int count = vs.Length;
                        // Tracks the smallest view y so the strip above the topmost tile can be
                        // filled. A topmost view at y 20 causes a fill from 0 to 20.
                        int nonDrawAreaStart = int.MaxValue;
                        for (var i = 0; i < count; i++)
                        {
                            v = vs[i];
                            if (v != null)
                            {
                                if (v.mYPosition < nonDrawAreaStart)
                                {
                                    nonDrawAreaStart = v.mYPosition;
                                }
                                if (((v.mWidth > 0) && (v.mHeight > 0)))
                                {
                                    if (v.mImage != null)
                                    {
                                        // Tile images are painted only in multi-quad mode, and
                                        // only when rotation is allowed or the image is inside the
                                        // screen.
                                        if ((mMuliQuatTiled && (hasRotation || g.containsInScreen(v.mXPosition, v.mYPosition, v.mImage.getWidth(), v.mImage.getHeight()))))
                                        {
                                            g.drawImage(v.mImage, v.mXPosition, v.mYPosition, 0);
                                        }
                                    }
                                    else
                                    {
                                        this.drawCleanArea(g, v, orientation);
                                        g.setColor(curCol);
                                    }
                                }
                            }
                        }
                        if (((nonDrawAreaStart > 0) && (nonDrawAreaStart != int.MaxValue)))
                        {
                            this.drawCleanRect(g, 0, 0, mWidth, nonDrawAreaStart);
                        }
                    }
                    else
                    {
                        this.drawScaled(g, scale);
                    }
                }
            }
            catch (Exception e)
            {
                System.ExceptionEx.printStackTrace(e);
                throw  e;
            }
            finally
            {
                // Restores the colour and releases the loading lock even when an exception is
                // rethrown.
                g.setColor(curCol);
                SEM.relaseLoadingLock(g);
            }
            if (mapAvailable)
            {
                // Overlays are drawn only for a clip starting at x 0. With a vertical navigation
                // offset, the reference point moves along y by mYOffset or mXOffset, with a sign
                // that depends on the orientation.
                if (g.getClipX() == 0)
                {
                    int ax = mXCenter;
                    int ay = mYCenter;
                    if (mNavYOffset != 0)
                    {
                        switch (orientation)
                        {
                            case pelvabex.location.Compass.Desktop:
                                ax = mXCenter;
                                ay = mYCenter - mYOffset;
                                break;
                            case pelvabex.location.Compass.E:
                                ax = mXCenter;
                                ay = mYCenter - mXOffset;
                                break;
                            case pelvabex.location.Compass.S:
                                ax = mXCenter;
                                ay = mYCenter + mYOffset;
                                break;
                            case pelvabex.location.Compass.W:
                                ax = mXCenter;
                                ay = mYCenter + mXOffset;
                                break;
                        }
                    }
                    g.setColor(-16776961);
                    // At a map end it draws a vertical line through the reference point when mXEnd
                    // is set, otherwise a horizontal one, plus an end label.
                    if ((mXEnd || mYEnd))
                    {
                        if (mXEnd)
                        {
                            g.drawLine(ax, 0, ax, mHeight);
                        }
                        else
                        {
                            g.drawLine(0, ay, mWidth, ay);
                        }
                        g.drawString("Ende", (ax + 7), (ay + 7), 5);
                    }
                    if ((((this.mXAirway > 0) && (this.mYAirway > 0))))
                    {
                        this.drawAirway(g, ax, ay);
                    }
                }
            }
            else if (this.mDefaultScreen != null)
            {
                // The default screen is drawn with enabled forced on and then set back to its
                // previous enabled state.
                bool enabled = this.mDefaultScreen.isEnabled();
                this.mDefaultScreen.setEnabled(true);
                this.mDefaultScreen.draw(g);
                this.mDefaultScreen.setEnabled(enabled);
            }
            else
            {
                g.setColor(0);
                g.fillRect(0, 0, this.mTiledMap.mViewWidth, this.mTiledMap.mViewHeight);
            }
            g.setColor(curCol);
            // Runs after every branch that draws, with the base anchor as the screen origin.
            this.drawPosition(g, mXAnchor, mYAnchor);
            return true;
        }

        /// <summary>
        /// Feeds the distance to the estimator, with 0 as the second argument, and returns the
        /// estimated time as minutes after a leading comma. It returns an empty string when the
        /// estimate is not positive.
        /// </summary>
        public virtual String getTimeToDistanceStr(double dist)
        {
            mDurationToAirwayPointEstimator.updateValue(dist, 0);
            double time = mDurationToAirwayPointEstimator.getEstimatedDurationSeconds();
            if (time > 0)
            {
                return "," + shared.valderen.util.StringHelper.formatTimeSpanMinutes(time);
            }
            else
            {
                return "";
            }
        }

    	/// <summary>
    	/// The airway point minus the anchor gives screen coordinates. Drawing happens only when
    	/// that point is off screen or mAlways is set. Arrow mode draws lines from the reference
    	/// point to both airway points. Otherwise an arrow is drawn toward the point, with length
    	/// min(48% of width / scale, two thirds of the distance). It appears only when longer than
    	/// 100 / scale. At width 240 and scale 1 the cap is 115.2, so a distance of 300 gives a
    	/// 115.2-pixel arrow.
    	/// </summary>
    	public virtual void drawAirway(javax.microedition.lcdui.Graphics g, int x, int y)
        {
            int pointCount;
            int xoffset = this.mXAirway - getXAnchor();
            int yoffset = this.mYAirway - getYAnchor();
            if (((xoffset < 0) || (xoffset > mWidth)) || ((yoffset < 0) || (yoffset > mHeight)) || this.mAlways)
            {
				float scale = this.getScale();
                int xCurrent;
                int yCurrent;
                if (this.mArrowMode)
                {
                    g.setColor(MapSymbols.COLOR_BLUE);
                    // Pen width is divided by the scale, so the line keeps its width after
                    // drawScaled enlarges the image.
                    MapSymbols.drawLine(g, x, y, xoffset, yoffset, (int) (MapSymbols.TRACK_PEN_SIZE / scale));
                    xCurrent = this.mXAirway2 - getXAnchor();
                    yCurrent = this.mYAirway2 - getYAnchor();
                    MapSymbols.drawLine(g, x, y, xCurrent, yCurrent, (int) (MapSymbols.TRACK_PEN_SIZE / scale));
                }
                else
                {
                    float dx = xoffset - x;
                    float dy = yoffset - y;
                    double lenpath = System.MathJava.sqrt(dx * dx + dy * dy);
                    float maxlen = (float) (mWidth * 0.48) / scale;
                    float lenarrow = (float) System.MathJava.min(maxlen, lenpath * (float) 0.667);
                    if ((lenpath > 0) && (lenarrow > 100 / scale))
                    {
                        // Six points: the origin, then the tip, the left barb, the tip, the right
                        // barb and the tip. Each barb is set back lenWidth, a tenth of the cap
                        // (11.52 at width 240), from the tip along the arrow and lenWidth to the
                        // side.
                        pointCount = 6;
                        dx = dx / (float) lenpath;
                        dy = dy / (float) lenpath;
                        float dx1 = -dy;
                        float dy1 = dx;
                        float lenWidth = (float) (0.1) * maxlen;
                        float r = lenarrow;
                        int[] outri = new int[12];
                        outri[0] = x;
                        outri[1] = y;
                        this.mXY[0] = (int) (x + dx * lenarrow);
                        this.mXY[1] = (int) (y + dy * lenarrow);
                        outri[2] = this.mXY[0];
                        outri[3] = this.mXY[1];
                        outri[6] = this.mXY[0];
                        outri[7] = this.mXY[1];
                        outri[10] = this.mXY[0];
                        outri[11] = this.mXY[1];
                        float xSide;
                        float ySide;
                        int azoffset = shared.valderen.map.MapUtil.getAngle(x, y, this.mXY[0], this.mXY[1]);
                        xSide = dx * (r - lenWidth) + dx1 * lenWidth;
                        ySide = dy * (r - lenWidth) + dy1 * lenWidth;
                        this.mXY[0] = (int) (x + xSide);
                        this.mXY[1] = (int) (y + ySide);
                        outri[4] = this.mXY[0];
                        outri[5] = this.mXY[1];
                        xSide = dx * (r - lenWidth) - dx1 * lenWidth;
                        ySide = dy * (r - lenWidth) - dy1 * lenWidth;
                        this.mXY[0] = (int) (x + xSide);
                        this.mXY[1] = (int) (y + ySide);
                        outri[8] = this.mXY[0];
                        outri[9] = this.mXY[1];
                        MapSymbols.drawPath(g, outri, pointCount, MapSymbols.COURSE_COLOR_REFERENCE[0], (int) (MapSymbols.TRACK_PEN_SIZE / scale));
                        if ((mDesc != null))
                        {
                            shared.valderen.location.Coordinate c1 = getLocation();
                            shared.valderen.location.Coordinate c2 = mDesc.toCoordinate(this.mXAirway, mYAirway);
                            if (c1 != null && c2 != null)
                            {
                                double length = c1.distance(c2);
                                // Divides by 1000 and keeps one decimal: 12345 gives round(123.45)
                                // = 123, which shows as 12.3.
                                double lenKm = (shared.valderen.util.MathUtil.round((length / 100)) / 10.0);
                                int bearing = shared.valderen.util.MathUtil.round(c1.azimuthTo(c2));
                                String timeStr = getTimeToDistanceStr(length);
                                java.lang.StringBuffer destInfo = new java.lang.StringBuffer();
                                destInfo.append(lenKm);
                                destInfo.append(" ");
                                destInfo.append(shared.valderen.lang.StringTable.mKilometerShort);
                                destInfo.append(" ");
                                destInfo.append(bearing);
                                destInfo.append("°");
                                // The time estimate is added to the text only off Android.
                                if (!valderen.platform.Platform.Instance.isAndroid())
                                {
                                    destInfo.append(timeStr);
                                }
								java.lang.StringBuffer tmp = new java.lang.StringBuffer();
                                tmp.append(shared.valderen.lang.StringTable.mDestinationPointIn);
                                tmp.append(" ");
                                tmp.append(destInfo);
                                // The same text is also sent to the info pane, so the pane updates
                                // on every airway draw.
                                pelvabex.apps.common.Application.getInstance().getGui().setInfoPaneText(tmp.ToString(), 1);
                                // For angles strictly between 90 and 270 degrees the label angle
                                // is turned by 180 and the label goes on the other side of the
                                // arrow.
                                if ((90 < azoffset) && (azoffset < 270))
                                {
                                    azoffset += 180;
                                    xSide = dx * 0.1f + dx1 * 0.1f;
                                    ySide = dy * 0.1f + dy1 * 0.1f;
                                }
                                else
                                {
                                    xSide = dx * 0.1f - dx1 * 0.1f;
                                    ySide = dy * 0.1f - dy1 * 0.1f;
                                }
                                this.mXY[0] = (int) (x + xSide * maxlen);
                                this.mXY[1] = (int) (y + ySide * maxlen);
                                // Font size grows with the screen and shrinks with the scale:
                                // (240+320)/(50*1) gives 11.
                                int fontsize = (int) ((mWidth + mHeight) / (50 * scale));
                                valderen.gui.GraphicsEx.drawString(g, destInfo.ToString(), fontsize, this.mXY[0], this.mXY[1], azoffset, 48);
                            }
                        }
                    }
                }
            }
    	}

        /// <summary>
        /// Fixed name, independent of the loaded map.
        /// </summary>
        public override string ToString()
        {
            return "Map";
        }

    	/// <summary>
    	/// This map always asks to use the map anchor.
    	/// </summary>
    	public override bool useMapAnchor()
        {
            return true;
        }
    }

}
