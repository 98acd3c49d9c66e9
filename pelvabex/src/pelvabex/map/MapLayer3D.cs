/*
 * Connects a native 3D map object (GLMap) to the application's map-layer, location, touch and
 * sensor interfaces. The view is created through CreateViewTask on the Executor. open then loads
 * the height map and an optional texture atlas and starts OpenTask, which waits for the native map
 * before placing the camera and replaying any track. While the map is open, the layer forwards
 * positions, tracks, touches and sensor readings to it. The native side calls back through the
 * nested LayerGLMap to request elevation and texture tiles, fetch POIs for each height tile and
 * check licences. State such as mGLMap, mHasView, mPaused and mCurrentPoint is kept in public
 * fields that the nested tasks and timers read and write directly. A typical sequence is
 * showDisplayable, then open, then hideDisplayable or pause, and finally close.
 */
using System;
using shared.valderen.util;
using pelvabex.gui;
using shared.valderen.location;
using shared.valderen.gui;
using pelvabex.map.descriptor;
using shared.valderen.track;
using pelvabex.apps.common;
using pelvabex.map;
using pelvabex.util;
using shared.valderen.mapobject;
using shared.valderen.mapobject.importer;
using pelvabex.poi;
using pelvabex.license;
using shared.valderen.lang;
using pelvabex.track;
using valderen.platform;
using javax.microedition.lcdui;
using Compass = pelvabex.location.Compass;

namespace pelvabex.map
{
    /// <summary>
    /// Implementierung des IMapLayer für die dreidimensionale Karte
    /// </summary>
    public class MapLayer3D : CanvasLayer, IMapLayer, shared.valderen.location.ILocationListener, pelvabex.gui.ICanvasLayer, shared.valderen.microedition.lcdui.ILayerPos, pelvabex.apps.common.IMap, AccelerometerListener, SensorEventListenerEx, pelvabex.location.IMinimalMapProjection, shared.valderen.elevation.IElevationTileListener
    {
        /// <summary>
        /// Builds the options object with a reference back to this layer; the constructor calls it
        /// first, so mOptions is set before any other member runs.
        /// </summary>
        private void initMembers()
        {
            mOptions = new MapLayer3D_Options(this);
        }

        /// <summary>
        /// Erstellt neue MapLayer3D und setzt GUI
        /// </summary>
        /// <param name="gui">Gui, an die gesetzt wird</param>
        public MapLayer3D(IGui gui) : base()
        {
            initMembers();
            this.mGui = gui;
            // The shared layer canvas is used later for the shadow ticker and for the press
            // location that pointerReleased compares against.
            mCanvas = (GuiMaster.getInstance().mLayerCanvas);
            // The reticle controller comes from a virtual factory, so a subclass can supply its
            // own controller before any reticle call is made.
            mReticleController = createReticlePaneStateController();

            // Only these two POI categories are ever requested for 3D tiles: getPois always passes
            // mCategories to the provider and ignores its own categories argument.
            mCategories.addElement((java.lang.Integer)OsmCategories.getInstance().NATURAL_PEAK.getCategory());
            mCategories.addElement((java.lang.Integer)OsmCategories.getInstance().TOURISM_ALPINE_HUT.getCategory());
        }

        public virtual void refreshApp()
        {
        }

        public virtual void refreshApp(int col, int row)
        {
        }

        public virtual void init3D()
        {
            // Creation is deferred to CreateViewTask: its init creates the cleanup and loading
            // timers, and its show builds the GLMap and attaches this layer.
            Executor.exec(new CreateViewTask(this), ExecutorId.INIT_3D);
        }

        public override object getNativeLayer()
        {
            return mGLMap;
        }

        public virtual void cleanGL()
        {
            // Clearing mHasView first makes isOpen false at once, so the other members stop
            // calling into the native map while it closes; mGLMap must be non-null here.
            mHasView = false;
            mGLMap.close();
        }

        public virtual void setNorth()
        {
            setMode(1003, 0);
        }

        public override void showDisplayable()
        {
            // An open map is only resumed. If there is no view yet, creation is started. A view
            // that is flagged but not yet open is left alone.
            if (isOpen())
            {
                resume();
            }
            else if (!mHasView)
            {
                init3D();
            }
            // Cancels the delayed close that hideDisplayable may have scheduled, so a layer that
            // is shown again within the delay keeps its native map.
            if (mCleanUpTask != null)
            {
                mCleanUpTask.cancel();
            }
            // Registers for elevation tile callbacks (notifyTile); hideDisplayable removes the
            // registration again.
            global::valderen.elevation.Elevations.getDefaultModel().addElevationTileListener(this);
        }

        /// <summary>
        /// Reads the elevation straight from the default elevation model. Any exception is logged
        /// and 0 is returned, so a 0 can mean either sea level or a failed lookup.
        /// </summary>
        public virtual int getAltitude(Coordinate c)
        {
            try
            {
                return global::valderen.elevation.Elevations.getDefaultModel().getElevation(c);
            }
            catch (Exception ex)
            {
                ExceptionEx.printStackTrace(ex);
            }
            return 0;
        }

        public virtual int[] getAltitudeAndHeightDiff(Coordinate c)
        {
            return null;
        }

        /// <summary>
        /// On iPhone an existing view is closed at once. Elsewhere the map is paused and a
        /// CleanUpTimerTask is scheduled to call close after 600 * 1000 = 600000 ms, that is 10
        /// minutes.
        /// </summary>
        public override void hideDisplayable()
        {
            MapLayer3D layer = this;

            if (Platform.Instance.isIphone())
            {
                if (mHasView)
                {
                    close();
                }
            }
            else
            {
                pause();
                mCleanUpTask = new CleanUpTimerTask(layer);
                // If close has already discarded the timer, the task is created but never
                // scheduled, so no delayed close happens.
                if (mCleanUpTimer != null)
                    mCleanUpTimer.schedule(mCleanUpTask, 600 * 1000);
            }
            global::valderen.elevation.Elevations.getDefaultModel().removeElevationTileListener(this);
        }

        public virtual int getZoom()
        {
            int zoom = 1;
            try
            {
                // The stored property "prop_3d_zoom" maps "1" to zoom 1 and any other value to
                // zoom 2; if reading the property throws, zoom 1 is kept. openZoom writes the
                // property.
                zoom = PropertyManagerMe.getInstance().getProperty("prop_3d_zoom", "1").Equals("1") ? 1 : 2;
            }
            catch (Exception e)
            {
                ExceptionEx.printStackTrace(e);
            }
            return zoom;
        }

        /// <summary>
        /// Stores the size first. An existing open map is only resumed. When no view exists, a new
        /// LayerGLMap is built at the stored zoom. The menu index is zoom - 1, so zoom 1 selects
        /// entry 0 and zoom 2 selects entry 1.
        /// </summary>
        public virtual void createNewView(int w, int h)
        {
            MapLayer3D layer = this;
            this.mWidth = w;
            this.mHeight = h;

            GLMap glMap = this.mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.resume();
                int zoom = getZoom();
                mGui.setMenuZoomIdx(zoom - 1);
            }
            else if (!this.mHasView)
            {
                MapLayer3D layer0 = this;
                int zoom0x = getZoom();
                mGui.setMenuZoomIdx(zoom0x - 1);
                // The same layer instance is passed three times: as the IMapLayer for the GLMap
                // base, and as both back-references that LayerGLMap uses for tiles and licence
                // checks.
                this.mGLMap = new LayerGLMap(this, zoom0x, layer0, layer);
                // The sensor manager exists only on iPhone and is created once; setCompass skips
                // it when it is null.
                if (Platform.Instance.isIphone() && this.mSensorManager == null)
                {
                    this.mSensorManager = SensorManagerEx.create();
                }
                // mHasView turns true before native creation is confirmed; isOpen also requires
                // isCreated, and OpenTask polls for exactly that.
                this.mHasView = true;
            }
        }

        /// <summary>
        /// The controller changes the reticle state and, through externalSetReticleEnabled, calls
        /// updateReticleDependentStates. When the reticle is enabled and a position is known, the
        /// compass is switched on and the position is pushed again.
        /// </summary>
        public virtual void enableReticle(bool f)
        {
            mReticleController.setEnabledAndUpdateExternalStates(f);
            if (f && (this.mCurrentPoint != null))
            {
                Compass.enableCompass(f);
                // With a non-zero orientation mode, the native compass angle (or 0 without a map)
                // is used as alpha and the arrow is 0; otherwise the one-argument overload reads
                // the compass course itself.
                if (Compass.mOrientationMode != 0)
                {
                    int c = (mGLMap != null) ? mGLMap.mAngleCompass : 0;
                    setLocation(mCurrentPoint, c, 0);
                }
                else
                {
                    setLocation(mCurrentPoint);
                }
            }
            else
            {
                // Disabling, or enabling without a position, clears GuiLayer.mPos flags 2 and 64,
                // the two flags that setLocation checks.
                GuiLayer.mPos.clearFlag(2);
                GuiLayer.mPos.clearFlag(64);
            }
        }

        public virtual bool isReticleEnabled()
        {
            // Returns false while no controller exists.
            return mReticleController != null ? mReticleController.isReticleEnabled() : false;
        }

        public virtual bool hasValidLocation()
        {
            return mValidDataExists;
        }

        public virtual bool hasRect()
        {
            return false;
        }

        public virtual void enableRectDownload(bool f)
        {
            AlertBox.showInfoExit(StringTable.mInformation, StringTable.mFunctionNotAvailableForMap);
        }

        public virtual void enableRectDelete(bool f)
        {
            AlertBox.showInfoExit(StringTable.mInformation, StringTable.mFunctionNotAvailableForMap);
        }

        public virtual MapDescriptorBase[] getOpenedMaps()
        {
            // Always returns a two-element array: the height-map descriptor and the texture
            // descriptor. Either element is null until open has set it.
            return new MapDescriptorBase[] { mDesc, mTexDescBase };
        }

        public virtual Coordinate[] getRectLocation()
        {
            return null;
        }

        public virtual Coordinate getLocation()
        {
            // The native camera position is preferred once a height map is set and a GLMap exists,
            // even if the map is not open yet. Otherwise the last accepted mCurrentPoint is
            // returned, which may be null.
            if (mDesc != null && mGLMap != null)
            {
                Coordinate gloc = new Coordinate(mGLMap.nativeGetLocationLat(), mGLMap.nativeGetLocationLon(), 0);
                if (gloc != null && gloc.isValid())
                    return gloc;
            }
            return mCurrentPoint;
        }

        /**
		 * Liefert den Mittelpunkt der Karte.
		 */
        public virtual Coordinate getMapLocation()
        {
            return getLocation();
        }

        public virtual void setUpdateAutoPos(bool updateAutoPos)
        {
        }

        /// <summary>
        /// The controller is told the reason before the map moves. For OpenTrack the argument is
        /// ignored. With no opened track, nothing moves.
        /// </summary>
        public virtual void setLocationWithReason(SetLocationReason reason, Coordinate point)
        {
            mReticleController.onSetLocationWithReason(reason);

            if (reason == SetLocationReason.OpenTrack)
            {
                if (mTrack != null)
                {
                    //make center of the route the first coordinates of the map
                    mCurrentPoint = getTrackCenterOffset(mTrack, -0.02, 0);
                    setLocation(mCurrentPoint);
                }
            }
            else
            {
                setLocation(point);
            }
        }

        /// <summary>
        /// The native map's current compass angle goes in as alpha and the compass course without
        /// offset goes in as arrow.
        /// </summary>
        public virtual int[] setLocation(Coordinate point)
        {
            int alpha = Compass.getDirectCourseNoOffset();
            int c = (mGLMap != null) ? mGLMap.mAngleCompass : 0;
            return setLocation(point, c, alpha);
        }

        /// <summary>
        /// For a valid point, it is stored as mFirstPoint if none is set yet and always as
        /// mCurrentPoint. It is then sent to the native map if that map is open. When a height map
        /// is set, the point's pixel position in it is returned and stored in
        /// mLocationX/mLocationY. For a null or invalid point, the map moves to getLocation
        /// instead. Exceptions are logged and null is returned.
        /// </summary>
        public virtual int[] setLocation(Coordinate point, int alpha, int arrow)
        {
            try
            {
                if (point != null && point.isValid())
                {
                    if (mFirstPoint == null)
                    {
                        mFirstPoint = point;
                    }

                    mCurrentPoint = point;
                    GLMap glMap = mGLMap;

                    if (glMap != null && isOpen())
                    {
                        bool bCentarMap = GuiLayer.mPos.getFlag(2);
                        bool bHeadingUp = GuiLayer.mPos.getFlag(64);

                        // With neither flag set, the camera is moved without heading: -1, -1, 0,
                        // 0. With either flag set, alpha, 30 and arrow are passed.
                        if (!bCentarMap && !bHeadingUp)
                        {
                            glMap.nativeSetLocationLatLon((float)point.getLatitude(), (float)point.getLongitude(), -1, -1, 0, 0);
                        }
                        else
                        {
                            glMap.nativeSetLocationLatLon((float)point.getLatitude(), (float)point.getLongitude(), alpha, 30, arrow, 0);

                            // While a track is being recorded and no track is opened, the recorded
                            // points are sent on each update as interleaved floats. Three points
                            // give [lat0, lon0, lat1, lon1, lat2, lon2]. Mode 1 and the first
                            // TRACE colour are used.
                            if (mCurrentlyRecordingTrack != null && mTrack == null)
                            {
                                VectorNS<TrackPoint> points = mCurrentlyRecordingTrack.getTrackPoints();
                                int offset = 0;
                                int numPoints = points.size();
                                float[] trackdata = new float[numPoints * 2];
                                float[] wpdata;
                                string[] metadata;
                                int i = 0;
                                int j = 0;
                                while (i < numPoints)
                                {
                                    TrackPoint p = points.elementAt(i);
                                    trackdata[j] = (float)p.getLatitude();
                                    trackdata[j + 1] = (float)p.getLongitude();
                                    i += 1;
                                    j += 2;
                                }
                                // Resetting the count leaves the waypoint and metadata arrays
                                // empty, so a recorded track is drawn without waypoints.
                                numPoints = 0;
                                wpdata = new float[numPoints * 2];
                                metadata = new string[numPoints];
                                glMap.nativeSetTrack(trackdata, wpdata, metadata, 1, MapSymbols.TRACE_COLOR_REFERENCE[offset]);
                            }
                        }
                    }

                    if (mDesc != null)
                    {
                        int[] xyPos = mDesc.toXyPoint(point);
                        this.mLocationX = xyPos[0];
                        this.mLocationY = xyPos[1];
                        return xyPos;
                    }
                }
                else
                {
                    // Re-applies the current location. If getLocation also gives an invalid point,
                    // the same branch runs again with it.
                    Coordinate cor = getLocation();
                    if (cor != null)
                    {
                        setLocation(cor);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionEx.printStackTrace(ex);
            }

            return null;
        }

        public virtual bool setLocation(int x, int y)
        {
            return true;
        }

        /// <summary>
        /// The same mXYPos array is reused and overwritten on every call, so callers must copy the
        /// values they want to keep. Both values are 0 while the map is not open.
        /// </summary>
        public virtual int[] getLocationPixel()
        {
            mXYPos[0] = getXLocation();
            mXYPos[1] = getYLocation();
            return mXYPos;
        }

        /// <summary>
        /// Returns the static per-pixel distance kept by MapComponentAdapter; this layer does not
        /// compute it.
        /// </summary>
        public virtual float getPixe2MeterFactor()
        {
            return MapComponentAdapter.mDistProPx;
        }

        public virtual int getXLocation()
        {
            GLMap glMap = mGLMap;
            // Pixel coordinates come from the native map and are 0 while it is not open;
            // getYLocation follows the same rule.
            return (glMap != null && isOpen()) ? glMap.nativeGetXLocation() : 0;
        }

        public virtual int getYLocation()
        {
            GLMap glMap = mGLMap;
            return (glMap != null && isOpen()) ? glMap.nativeGetYLocation() : 0;
        }

        public virtual void setAirway(TrackPoint tp, bool a)
        {
        }

        public virtual bool hasAirway()
        {
            return false;
        }

        /// <summary>
        /// Erfragt die aktuellen MapLayerState
        /// </summary>
        /// <returns>MapLayerState mit den Zustand der Karte</returns>
        public virtual MapLayerState getMapLayerState()
        {
            // The state is filled only while the map is open; otherwise default field values are
            // returned. open reads back mMapLocation and mMapRotationDegrees from such a state.
            MapLayerState state = new MapLayerState();

            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                state.mReticleEnabled = mReticleController.isReticleEnabled();
                state.mMapIsRotating = Compass.shouldRotateMap();
                state.mMapRotationDegrees = glMap.nativeGetCameraAngle();
                state.mMapLocation = getLocation();
            }

            return state;
        }

        public virtual void applyMapLayerState(MapLayerState state)
        {
        }

        /// <summary>
        /// Setzt Scale der 3D-Karte
        /// </summary>
        /// <param name="scale">0-?</param>
        public virtual void setScale(int scale)
        {
            //nop
        }

        /// <summary>
        /// Setzt Höhe in Guis
        /// </summary>
        /// <param name="alt">Höhe in m</param>
        public virtual void setAlt(int alt)
        {
            // The altitude is shown through the GUI's scale display; LayerGLMap.setAltitudeTxt
            // calls this only when the value changes.
            mGui.setScale(alt);
        }

        /// <summary>
        /// Liefert Scale der Karte
        /// </summary>
        /// <returns>Scale der 3D-Karte</returns>
        public virtual int getScale()
        {
            GLMap glMap = mGLMap;
            // Reports the native camera height as the scale, and 1 while the map is not open.
            return (glMap != null && isOpen()) ? glMap.nativeGetCameraHeight() : 1;
        }

        public virtual int getScaleBase()
        {
            return 1;
        }

        public virtual IMapLayerOptions getOptions()
        {
            return (IMapLayerOptions)mOptions;
        }

        /// <summary>
        /// Setzt einen Modus der 3D-Karte.
        /// </summary>
        public virtual void setMode(int mode, int value)
        {
            // Does nothing without a native map. Mode 1 also updates local state: only values 0
            // and 1 are stored in mAccelMode, the reticle is turned off, and value 2 turns compass
            // mode and its sensors on. Other values turn them off.
            if (mGLMap != null)
            {
                if (mode == 1)
                {
                    if (value == 0 || value == 1)
                    {
                        mAccelMode = value;
                    }
                    enableReticle(false);

                    mCompassMode = value == 2;
                    setCompass(mCompassMode);

                    // The info alert appears only the first time compass mode is entered on this
                    // layer instance.
                    if (mCompassMode && mCompassModeFirst)
                    {
                        AlertBox.showInfo2(StringTable.mPeakfinder, StringTable.mPeakfinderDetail);
                        mCompassModeFirst = false;
                    }
                }

                // Every mode, including mode 1, is forwarded to the native map after the local
                // handling.
                mGLMap.nativeSetMode(mode, value);

                // Mode 1000 with value 2 also applies the stored setting through setShadowDist,
                // which calls setMode again with mode 1001.
                if (mode == 1000 && value == 2)
                {
                    setShadowDist();
                }
            }
        }

        public virtual int getMode(int mode)
        {
            // Only mode 1 is answered, from mAccelMode; any other mode gives -1.
            if (mode == 1)
            {
                return mAccelMode;
            }
            else
                return -1;
        }

        public virtual void setDateTimeUTC(int year, int month, int day, int hour, int minute)
        {
            MapLayer3D layer = this;
            // Without a native map or canvas the call is ignored, and no ticker appears.
            if (mGLMap != null && mCanvas != null)
            {
                mGLMap.nativeSetDateTimeUTC(year, month, day, hour, minute);
	
			    // A ticker is shown at once, and ShadowTickerRunnable removes it once the native
			    // side reports progress or times out.
			    mCanvas.setTicker(new Ticker(StringTable.mShadowCalc));
                Executor.exec(new ShadowTickerRunnable(layer));
            }
        }

        /// <summary>
        /// Runs on the Executor and polls the native shadow progress every 500 ms. It stops when
        /// the value reaches 100, after 40 polls (about 20 seconds), when the native map is gone,
        /// or on an exception. Then it clears the ticker.
        /// </summary>
        public class ShadowTickerRunnable : java.lang.Runnable {
            private MapLayer3D mMapLayer;

            public ShadowTickerRunnable(MapLayer3D layer) {
                this.mMapLayer = layer;
            }

            public virtual void run() {
                int count = 0;
                int scale = 0;
                do {
                    try {
                        java.lang.Thread.sleep(500);
                        if(mMapLayer.mGLMap != null) {
                            scale = mMapLayer.mGLMap.nativeGetShadowPercent();
                        }
                        else {
                            break;
                        }
                        count++;
                    }
                    catch(System.Exception e) {
                        ExceptionEx.printStackTrace(e);
                        break;
                    }
                } while(count<40 && scale<100);
                mMapLayer.mCanvas.setTicker(null);
            }
        }
	
        public virtual void setTrackEditable(bool e)
        {
        }

        public virtual Track getTrack()
        {
            return mTrack;
        }

        public virtual bool isTrackEditable()
        {
            return false;
        }

        public virtual int getCurrentTrackPointIdx()
        {
            return 1;
        }

        /// <summary>
        /// Loads the height map from MapAtlas; if none exists an exception is thrown before any
        /// state changes. A state argument supplies the centre and rotation. In every other case
        /// OpenTask is started and true is returned.
        /// </summary>
        public virtual bool open(MapDescriptorBase texDesc, MapLayerState state)
        {
            MapLayer3D layer = this;
            Coordinate center = null;
            if (state != null)
            {
                center = state.mMapLocation;
                mRotation = state.mMapRotationDegrees;
            }
            MapDescriptorBase heightMap = MapAtlas.getHeightMap();
            if (heightMap == null)
            {
                throw new Exception("#Heightmap not found!");
            }
            mDescBase = heightMap;
            MapDescriptor desc = mDescBase.getMapDescriptor();
            if (center != null)
            {
                mCurrentPoint = center;
            }

            // mDesc is replaced only when the height map gives a different instance, so an
            // unchanged descriptor keeps any references held elsewhere.
            if (!ReferenceEquals(mDesc, desc))
            {
                mDesc = desc;
            }

            // Only a MapAtlas is accepted as texture; any other descriptor leaves the current
            // texture unchanged.
            if (texDesc != null && texDesc is MapAtlas)
            {
                // For a new or different atlas: the first time, a TextureMap is created. Later,
                // pending texture and elevation requests are broken and the TextureMap is
                // re-initialised. If a native map exists, modes 1 and 1000 are reset to 0 before
                // it loads the atlas at the stored zoom.
                if (mTexDescBase == null || !texDesc.Equals(mTexDescBase))
                {
                    mTexDescBase = texDesc;
                    MapAtlas atlas = (MapAtlas)mTexDescBase;
                    if (mTex == null)
                    {
                        mTex = new TextureMap(atlas);
                    }
                    else
                    {
                        mTex.breakAll();
                        global::valderen.elevation.Elevations.getDefaultModel().breakAllRequestedElevationTiles(false);
                        mTex.init(atlas);
                        int zoomnew = this.getZoom();
                        if (this.mGLMap != null)
                        {
                            this.setMode(1, 0);
                            this.setMode(1000, 0);
                            this.mGLMap.initAtlas(atlas, zoomnew);
                        }
                    }
                }
                else if (Platform.Instance.isIphone() && mGLMap != null)
                {
                    this.mGLMap.resume();
                }
            }
            Executor.exec(new OpenTask(layer));

            return true;
        }

        /**
         * Native 3D texture tiles call this to get the POIs
         * @param bbox
         * @param categories
         * @return ByteArray with POI data: first POI name + "," + latitude + ","
         * + longtitude + "," + category + "\n", then next POI, then next POI..
         */
        public virtual byte[] getPois(BoundingBox bbox, VectorNS<java.lang.Integer> categories)
        {
            PoiProvider locationPoiProvider = PoiProvider.getInstance();
            PoiCollection[] resultPois = new PoiCollection[1];
            WaitEvent evt = new WaitEvent();

            IPoiProviderListener poisListener = new PoiResultListener(resultPois, evt);

            // Timeouts are counted across calls. The first timeout sets mBadPoisLast, and each
            // later timeout in a row raises mBadPois. After four timeouts in a row mBadPois is 3
            // and the provider is skipped. A successful call clears only mBadPoisLast, not
            // mBadPois.
            if (mBadPois < 3)
            {
                locationPoiProvider.getPois(bbox, mCategories, poisListener);

                if (!evt.wait(2000))
                {
                    if (mBadPoisLast)
                    {
                        mBadPois++;
                    }
                    else
                    {
                        mBadPoisLast = true;
                    }
                }
                else
                {
                    mBadPoisLast = false;
                }
            }
            else
            {
                // During a skip phase, the 11th skipped call resets all three counters, so the
                // provider is tried again on the call after that.
                mSkipBadPois++;
                if (mSkipBadPois > 10)
                {
                    mBadPois = 0;
                    mSkipBadPois = 0;
                    mBadPoisLast = false;
                }
            }

            java.lang.StringBuilder str = new java.lang.StringBuilder("");
            PoiCollection pois = resultPois[0];
            if (pois != null)
            {
                // Names are cut to their first 32 characters; a name of exactly 32 characters
                // passes through unchanged.
                int maxLength = 32;

                foreach (Poi poi in pois.getPois())
                {
                    GeoPoint geopoint = poi.getPosition();

                    string name = poi.getResolvedName();
                    if (StringEx.Length(name) >= maxLength)
                    {
                        name = StringEx.substring(name, 0, maxLength);
                    }

                    // POI categories are shifted down by TRANS_POI_IDS, so 10005 is sent as 5;
                    // sendClickedPoi adds the offset back.
                    int category = (int)poi.getCategory() - TRANS_POI_IDS;
                    str.append(name);
                    str.append(",");
                    str.append((float)geopoint.getCoordinate().getLatitude());
                    str.append(",");
                    str.append((float)geopoint.getCoordinate().getLongitude());
                    str.append(",");
                    str.append(category);
                    str.append("\n");
                }
            }
            return StringEx.getBytes(str.ToString());
        }

        /**
         * Native 3D height tiles call this
         * @param tile
         */
        public virtual void notifyTile(global::valderen.elevation.ElevationTile tile)
        {
            try
            {

                // Tiles are ignored while paused. The box covers tile (col, row) from its
                // upper-left corner to the upper-left corner of (col + 1, row + 1). It is passed
                // as upper-left longitude, lower-right latitude, lower-right longitude and
                // upper-left latitude.
                if (tile != null && mPaused == false)
                {
                    int col = tile.mCol;
                    int row = tile.mRow;
                    Coordinate upperLeft = global::valderen.elevation.Elevations.getDefaultModel().getCoord(col, row);
                    Coordinate lowerRight = global::valderen.elevation.Elevations.getDefaultModel().getCoord(col + 1, row + 1);
                    // POIs are fetched before checking that the map is open, so this call can
                    // block for up to 2 seconds even when the result is then discarded.
                    byte[] poisAsByteArray = getPois(new BoundingBox(upperLeft.getLongitude(), lowerRight.getLatitude(), lowerRight.getLongitude(), upperLeft.getLatitude()), mCategories);
                    GLMap glMap = mGLMap;
                    if (glMap != null && isOpen())
                    {
                        // Elevation data, POI bytes and the tile path are passed to the native map
                        // in one call, so each height tile arrives together with its POIs.
                        glMap.callNativeNotifyTileByteArray(tile.mElevationData, poisAsByteArray, tile.mPath);
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionEx.printStackTrace(ex);
            }
        }

        public virtual void notifyImageTile(Image img)
        {
            // Image tiles are dropped when the map is not open.
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.notifyImageTile(img);
            }

        }

        /// <summary>
        /// Liefert die MapDescriptor mit den Zoomstufen der geöffneten Karte zurück.
        /// </summary>
        /// <returns>MapDescriptor mit den Auflösungsstufen.</returns>
        public virtual MapDescriptor getOpenedMapZoom()
        {
            return mDesc;
        }

        /// <summary>
        /// Liefert die MapDescriptorBase zurück, die dem Skin der Karte entspricht.
        /// </summary>
        /// <returns>Skin der Karte als MapDescriptorBase.</returns>
        public virtual MapDescriptorBase getOpenedSkinMap()
        {
            return mTexDescBase;
        }

        /// <summary>
        /// Liefert die MapDescriptorBase um <br/>
        ///		<code>isOpened()</code><br/>
        /// und<br/>
        ///		<code>open(MapDescriptorBase texDesc, MapLayerState state)</code><br/>
        /// zu überprüfen.
        /// </summary>
        /// <returns>Der gerade geöffnete MapDescriptorBase</returns>
        public virtual MapDescriptorBase getOpenedMap()
        {
            return mDescBase;
        }

        /**
         * siehe IMapLayer.
         */
        public virtual void close()
        {
            // Clearing mHasView first makes isOpen false at once. Then compass sensors stop, all
            // texture and elevation requests are broken with true, and both timers are cancelled
            // and set to null.
            int TRI = 0;
            mHasView = false;

            setCompass(false);

            if(mTex != null) {
                mTex.breakAll(true);
            }
            global::valderen.elevation.Elevations.getDefaultModel().breakAllRequestedElevationTiles(true);
            // With mCleanUpTimer null, a later hideDisplayable cannot schedule a close.
            // CreateViewTask.init creates fresh timers only when mGLMap is null again.
            if (mCleanUpTimer != null)
            {
                mCleanUpTimer.cancel();
                mCleanUpTimer = null;
            }

            if (mShowLoadingTimer != null)
            {
                mShowLoadingTimer.cancel();
                mShowLoadingTimer = null;
            }

            if (mGLMap != null)
            {
                mGLMap.enableLoadingTicker(false, true);

                if (AccelerometerManager.isSupported())
                {
                    AccelerometerManager.stopListening();
                }

                // After asking the native map to close, this polls every 100 ms until it reports
                // mDestroyed. It gives up after TRI exceeds 30, about 3.1 seconds. Interrupted
                // sleeps are logged and do not count.
                mGLMap.close();
                {
                    do
                    {
                        try
                        {
                            java.lang.Thread.sleep(100);
                            TRI++;
                            if (TRI > 30) break;
                        }
                        catch (java.lang.InterruptedException ex)
                        {
                            ExceptionEx.printStackTrace(ex);
                        }
                    } while (mGLMap.mDestroyed == false);
                }
            }

            // The native map is marked destroyed even after a timeout, so isOpen stays false, and
            // the layer is detached before the reference is dropped.
            if (mGLMap != null)
            {
                mGLMap.mDestroyed = true;
                removeThisLayer();
            }
            mGLMap = null;
        }

        /// <summary>
        /// Turns both sensor sources on or off together: the sensor manager, which exists only on
        /// iPhone, and the accelerometer when it is supported.
        /// </summary>
        public virtual void setCompass(bool en)
        {
            if (en)
            {
                if (mSensorManager != null)
                {
                    mSensorManager.registerListener(this);
                }

                if (AccelerometerManager.isSupported())
                {
                    AccelerometerManager.startListening(this);
                }
            }
            else
            {
                if (mSensorManager != null)
                {
                    mSensorManager.unregisterListener(this);
                }

                if (AccelerometerManager.isSupported())
                {
                    AccelerometerManager.stopListening();
                }
            }
        }

        public virtual bool isLoading()
        {
            // Reports only outstanding elevation tile requests; pending texture tiles are not
            // counted.
            return global::valderen.elevation.Elevations.getDefaultModel().hasRequestedElevationTile();
        }

        public virtual void initSize(int width, int height)
        {
            this.mWidth = width;
            this.mHeight = height;
        }

        /**
         * Zoom out heightmap
         */
        public virtual void zoomOut()
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                // The native scale step is 1 to zoom out and -1 to zoom in; the following setScale
                // call does nothing.
                glMap.nativeScale(1);
                setScale(glMap.nativeGetCameraHeight());
            }
        }

        /**
         * Zoom in heightmap
         */
        public virtual void zoomIn()
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeScale(-1);
                setScale(glMap.nativeGetCameraHeight());
            }
        }

        public virtual int getCurrentMapIdx()
        {
            return 1;
        }

        public virtual void close(bool closeTrackE)
        {
        }

        public override bool isClosed()
        {
            // A layer that is still creating or has been destroyed also counts as closed.
            return !isOpen();
        }

        public virtual void finalizes()
        {
            // Closes only when a native map exists; after close, mGLMap is null, so a second call
            // does nothing.
            if (mGLMap != null)
            {
                close();
            }
        }

        /**
         * open the map with a new resolution .. for iphone
         */
        public virtual void openZoom(int idx)
        {

            // Menu index 0 selects zoom 1 and any other index selects zoom 2. Nothing happens when
            // this equals the stored zoom.
            int zoom = (idx == 0) ? 1 : 2;

            if (getZoom() != zoom)
            {
                // mTexDescBase must be a MapAtlas, and mTex and mGLMap must exist. The current
                // location is read before the reload and restored at the end.
                Coordinate location = getLocation();
                MapAtlas atlas = (MapAtlas)mTexDescBase;
                mTex.breakAll();
                global::valderen.elevation.Elevations.getDefaultModel().breakAllRequestedElevationTiles(false);

                // The same reset as in open: modes 1 and 1000 are set to 0 before the native map
                // reloads the atlas at the new zoom.
                setMode(1, 0);
                setMode(1000, 0);
                mGLMap.initAtlas(atlas, zoom);

                try
                {
                    // Stores the new zoom for getZoom. A failed write is ignored, so after a
                    // restart the previous zoom would be used.
                    PropertyManagerMe.getInstance().setProperty("prop_3d_zoom", (zoom == 1) ? "1" : "2");
                }
                catch (Exception)
                {
                }
                // An opened track is dropped, which also closes it on the native side.
                if (getTrack() != null)
                {
                    setTrack(null);
                }
                setLocation(location);
            }
        }

        public virtual void saveTrack(bool save)
        {
        }

        public virtual void editTrack(Track track)
        {
            AlertBox.showInfoExit(StringTable.mInformation, StringTable.mFunctionNotAvailableForMap);
        }

        /// <summary>
        /// Returns the centre of the track's bounding corners plus the offsets. For example,
        /// corners (47.2, 11.0) and (47.0, 11.4) give (47.1, 11.2), which becomes (47.08, 11.2)
        /// with offs_lat -0.02.
        /// </summary>
        public virtual TrackPoint getTrackCenterOffset(Track track, double offs_lat, double offs_lon)
        {
            TrackPoint topLeft = track.getTopLeft(), bottomRight = track.getBottomRight();
            double lat = (topLeft.getLatitude() + bottomRight.getLatitude()) * 0.5;
            double lon = (topLeft.getLongitude() + bottomRight.getLongitude()) * 0.5;
            TrackPoint ret = new TrackPoint();
            ret.setLatitude(lat + offs_lat);
            ret.setLongitude(lon + offs_lon);
            return ret;
        }

        /// <summary>
        /// A non-null track gets the height-map descriptor and becomes mTrack. It is sent to the
        /// native map at once when the map is open; otherwise OpenTask replays it later. In both
        /// cases mFirstPoint is reset to the current point.
        /// </summary>
        public virtual void setTrack(Track track)
        {
            if (track != null)
            {
                track.setMapDescriptor(mDesc);

                if (!isOpen())
                {
                    mTrack = track;
                }
                else
                {
                    try
                    {
                        mTrack = track;
                        openTrack(track);
                    }
                    catch (Exception ex)
                    {
                        ExceptionEx.printStackTrace(ex);
                    }
                }

                mFirstPoint = mCurrentPoint;
                return;
            }

            // A null track closes the native track when the map is open and always clears mTrack.
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeCloseTrack();
            }
            mTrack = null;
        }

        /**
         * Liefert true wenn eine Karte geöffnet ist.
         */
        public virtual bool isOpen()
        {
            // All four must hold: a view is flagged, a native map exists, it has been created and
            // it is not destroyed. Most members that forward to the native map test this first.
            return mHasView && mGLMap != null && mGLMap.isCreated() && mGLMap.mDestroyed == false;
        }

        /// <summary>
        /// setLocation draws this track only while no other track is opened; a null argument stops
        /// that.
        /// </summary>
        public virtual void setTrackRecording(Track track)
        {
            mCurrentlyRecordingTrack = track;
            if (mDesc != null && track != null)
            {
                track.setMapDescriptor(mDesc);
            }
        }

        /// <summary>
        /// Sends track points and waypoints as interleaved latitude and longitude floats.
        /// metadata[k] belongs to floats 2k and 2k+1 of wpdata. The call uses mode 0 and the first
        /// TRACK colour, whereas the recorded track uses mode 1.
        /// </summary>
        public virtual void openTrack(Track track)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                if (track == null)
                {
                    return;
                }
                VectorNS<TrackPoint> points = track.getTrackPoints();
                int offset = 0;
                int numPoints = points.size();
                float[] trackdata = new float[numPoints * 2];
                float[] wpdata;
                string[] metadata;

                int i = 0;
                int j = 0;
                while (i < numPoints)
                {
                    TrackPoint point = points.elementAt(i);
                    trackdata[j] = (float)point.getLatitude();
                    trackdata[j + 1] = (float)point.getLongitude();
                    i += 1;
                    j += 2;
                }

                points = track.getWayPoints();
                numPoints = points.size();
                wpdata = new float[numPoints * 2];
                metadata = new string[numPoints];
                int k = 0;
                int l = 0;
                while (k < numPoints)
                {
                    TrackPoint point = points.elementAt(k);
                    wpdata[l] = (float)point.getLatitude();
                    wpdata[l + 1] = (float)point.getLongitude();
                    metadata[k] = point.getMetaInfoText();
                    k += 1;
                    l += 2;
                }

                glMap.nativeSetTrack(trackdata, wpdata, metadata, 0, MapSymbols.TRACK_COLOR_REFERENCE[offset]);
            }
        }


        // ----------------------------------------//
        // -------------- GLMAP IMPLEMENTATION ------//
        // ----------------------------------------//

        /**
         * A native 3D height tile might be wrong. break it.
         * @param fn
         */
        public virtual void breakTile(string fn)
        {
            // Called by the native map through LayerGLMap to drop a pending elevation tile request
            // by its name.
            global::valderen.elevation.Elevations.getDefaultModel().breakRequestedElevationTile(fn);
        }

        /**
         * Liefert die MapDescriptorBase zurück, die der Zoomstufe der Karte entspricht.
         * @return MapDescriptorBase der Zoomstufe.
         */
        public virtual shared.valderen.map.IMapDescriptor getZoomMapDescriptor(int zoomIdx)
        {
            // Resolves a zoom level only through a MapAtlas texture; any other texture or a
            // missing one is logged, and null is returned.
            MapDescriptorBase texDescBase = this.mTexDescBase;
            if (texDescBase != null)
            {
                try
                {
                    if (texDescBase is MapAtlas)
                    {
                        return ((MapAtlas)texDescBase).getMapDescriptor(zoomIdx);
                    }
                    else
                    {
                        Log.logErrorNoUi("hl() - mDesc kein MapAtlas \"" + this.mDesc.getClass().getName());
                    }
                }
                catch (Exception ex)
                {
                    Log.logErrorNoUi("hl()", ex);
                }
            }
            else
            {
                Log.logErrorNoUi("hl() - mDescBase==null?");
            }
            return null;
        }

        /// <summary>
        /// Checks licensing at the native map's best descriptor level. The point is converted to
        /// pixels in that zoom's descriptor, and the pixels are 0,0 if conversion fails. Without a
        /// descriptor the state defaults to Granted. Missing 3D permission always overrides it to
        /// NotGranted.
        /// </summary>
        public virtual bool hL(int license_id, float lat, float lon)
        {
            int zoomIdx = mGLMap.mBestDescLevel;
            int[] xy = new int[2];
            shared.valderen.map.IMapDescriptor mapz = null;
            try
            {
                mapz = getZoomMapDescriptor(zoomIdx);
                if (mapz != null)
                {
                    int[] pos = mapz.toXyPoint(new Coordinate((double)lat, (double)lon, (float)0), null);
                    xy[0] = pos[0];
                    xy[1] = pos[1];
                }
            }
            catch (Exception ex)
            {
                Log.logErrorNoUi("hl()", ex);
                xy[0] = 0;
                xy[1] = 0;
            }
            PermissionState pr = (mapz == null) ? PermissionState.Granted : Permissions.getPERMISSION_isMapAnchorBlocked(mapz, zoomIdx, xy[0], xy[1]);

            bool p3d = Permissions.getPERMISSION_MAP_3D();
            if (!p3d)
            {
                pr = PermissionState.NotGranted;
            }

            // The blocked window is shown only when GuiLayer reports a state change. Its content
            // ids and message are built from the 3D permission and from pr. The result is
            // pr.getGranted().
            if (GuiLayer.updateMapBlockedWindowState(this, pr))
            {
                ContentId cid = (mapz != null) ? mapz.getContentId() : null;
                mGui.displayMapBlockedWindow(new ContentId[]{
                    (p3d) ? null : ILicenseManagerImpl.ContentIdApemap,
                    (!pr.getGranted()) ? null : cid },
                    StringHelper.concatStrings2((!p3d) ? StringTable.m3D_ApemapProRequired : "",
                    (pr.getGranted()) ? StringTable.m3D_MapLicenseRequired : "", "\n\n"), pr);
            }
            return pr.getGranted();
        }

        // -- END of GLMAP ---------------------//
        // -------------------------------------//

        public virtual void pause()
        {
            // Suspends the native map and its inputs only when a view exists. The loading ticker
            // is hidden, the accelerometer stops, and pending texture and elevation requests are
            // broken without the final flag. mPaused stays unchanged when there is no view.
            if (mHasView && mGLMap != null)
            {
                mGLMap.enableLoadingTicker(false, true);
                if (AccelerometerManager.isSupported())
                {
                    AccelerometerManager.stopListening();
                }
                mPaused = true;
                mGLMap.pause();
                if (mTex != null)
                {
                    mTex.breakAll();
                }
                global::valderen.elevation.Elevations.getDefaultModel().breakAllRequestedElevationTiles(false);
            }
            // Compass sensors are switched off even without a view; resume restores them from
            // mCompassMode.
            setCompass(false);
        }

        public virtual void closeAndHide()
        {
            // Options are reset every time. The hide itself runs only when the layer is not
            // already paused, and mPaused is set, so repeated calls do not hide twice.
            if (mOptions != null)
            {
                mOptions.resetOperations();
            }
            if (!mPaused)
            {
                if (mGLMap != null)
                {
                    mGLMap.enableLoadingTicker(false, true);
                }
                hideDisplayable();
                mPaused = true;
            }
        }

        public virtual IMapLayerImpl.EMapType getMapType()
        {
            return IMapLayerImpl.EMapType.MAP_TYPE_3D;
        }

        public virtual void resume()
        {
            // Sensors follow mCompassMode even when no view exists. The rest, including clearing
            // mPaused, needs a view and a native map.
            setCompass(mCompassMode);
            if (mHasView && mGLMap != null)
            {
                mGLMap.resume();
                int zoom = getZoom();
                mGui.setMenuZoomIdx(zoom - 1);
                if (AccelerometerManager.isSupported())
                {
                    AccelerometerManager.startListening(this);
                }
                mPaused = false;
            }
        }

        public virtual int getPriority()
        {
            return 0;
        }

        /// <summary>
        /// Verarbeitet eine neue Position des Positionsanbieters
        /// </summary>
        public virtual void locationUpdated(ILocationProvider provider, ILocation gps_information)
        {
            // Updates are ignored while the map is closed or in compass mode. A fix becomes
            // mCurrentPoint only when the height map contains it, which is when containsPosition
            // returns non-null.
            if (provider == null || !isOpen() || mCompassMode)
            {
                return;
            }
            provider.ShowLocationProviderStatusAltertsChecked();

            Coordinate location = null;
            int providerState = provider.getState();
            if (gps_information != null)
            {
                location = gps_information.getLocation();
            }

            int[] xyPos = (mDesc != null && location != null) ? mDesc.containsPosition(location) : null;
            bool insideMap = xyPos != null;
            if (insideMap)
            {
                mCurrentPoint = location;
            }

            mReticleController.onLocationUpdated(providerState, insideMap, gps_information);

            switch (providerState)
            {
                // States 1 and 4 handle a usable fix. mValidDataExists follows whether the fix
                // lies inside the map. A fix whose location method equals 131072 is treated as
                // netPosition and shows the net-position info text; a later fix of another method
                // clears that text again.
                case 1:
                case 4:
                    if (mCurrentPoint != null && gps_information != null)
                    {
                        mValidDataExists = insideMap;
                        bool satelliteEnabled = mGui.isSatelliteEnabled();
                        bool netPosition = gps_information.getLocationMethod() == 131072;

                        if (mValidDataExists && satelliteEnabled)
                        {
                            string[] infoText = mGui.getInfoPaneText(1);
                            if (netPosition)
                            {
                                // If the previous provider state was 1, the rest of this case is
                                // skipped for a net-position fix, so neither the orientation nor
                                // the reticle position is updated.
                                if (mLastProviderState == 1)
                                {
                                    break;
                                }
                                mGui.setInfoPaneText(StringTable.mMapCanvas_NetPos, 1);
                            }
                            else if (infoText != null && infoText[0] == StringTable.mMapCanvas_NetPos)
                            {
                                mGui.setInfoPaneText((string)null, 1);
                            }
                        }

                        if (!mValidDataExists)
                        {
                            // A fix outside the map sets the compass orientation to 4, as states 2
                            // and 3 do.
                            Compass.setOrientation(4);
                        }

                        if (xyPos != null && mReticleController.isReticleEnabled())
                        {
                            // The rotation is computed from the previous value with the arguments
                            // 15 and -1, and stored for the next update.
                            int rotation = Compass.getRotationAngle(15, mCurRotation, -1);
                            int course = Compass.getDirectCourseNoOffset();
                            mCurRotation = rotation;

                            if (Compass.mOrientationMode != 0)
                            {
                                setLocation(mCurrentPoint, rotation, course);
                            }
                            else
                            {
                                setLocation(mCurrentPoint);
                            }

                            bool bCentarMap = GuiLayer.mPos.getFlag(2);
                            bool bHeadingUp = GuiLayer.mPos.getFlag(64);
                            // After moving, flag 2 is set when neither flag is set, so later
                            // setLocation calls pass the heading.
                            if (!bCentarMap && !bHeadingUp)
                            {
                                GuiLayer.mPos.setFlag(2);
                            }
                        }
                    }
                    break;
                case 2:
                    mValidDataExists = false;
                    Compass.setOrientation(4);
                    break;
                case 3:
                    mValidDataExists = false;
                    Compass.setOrientation(4);
                    break;
            }

            // Saved after the switch on every path through it, including the early break.
            mLastProviderState = providerState;
        }

        public virtual void setAirway(int x, int y, bool always, int xNext, int yNext)
        {
        }

        public virtual void repaintApp()
        {
        }

        public override bool pointerPressed(int x, int y)
        {
            // A new single press clears the flag that two-finger gestures and reticle changes set,
            // so the coming release may turn the reticle off.
            mIngnorReleased = false;
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                // Touches go to the native map as action 0, 1 or 2, the values of ACTION_DOWN,
                // ACTION_UP and ACTION_MOVE. The second finger is -1, -1.
                glMap.nativeSetTouch(x, y, -1, -1, pointerXSpeed(), pointerYSpeed(), 0);
            }
            return true;
        }

        public override bool pointerReleased(int x, int y)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                mGui.setInfoPaneLocation(getLocation());
                // When MapUtil.checkPointerDistance, with threshold 40, accepts the press and
                // release positions, the release goes to the native map as action 1. The method
                // then returns early, so flag 2 stays set.
                if (shared.valderen.map.MapUtil.checkPointerDistance(mCanvas.mLastPointerPressedLocationX, mCanvas.mLastPointerPressedLocationY, x, y, 40))
                {
                    glMap.nativeSetTouch(x, y, -1, -1, pointerXSpeed(), pointerYSpeed(), 1);
                    return true;
                }

                // On the other path the release is not sent to the native map. If the reticle is
                // on and no gesture suppressed it, the orientation mode is saved so
                // updateReticleDependentStates can restore it. The reticle is turned off and the
                // camera is placed at the current point without heading.
                if (mReticleController.isReticleEnabled() && !mIngnorReleased)
                {
                    mPreOrientationMode = Compass.mOrientationMode;
                    enableReticle(false);
                    if (mCurrentPoint != null)
                    {
                        glMap.nativeSetLocationLatLon((float)mCurrentPoint.getLatitude(),
                                                (float)mCurrentPoint.getLongitude(), -1, -1, 0, 0);
                    }
                }
            }
            // Any release on a closed map, or one that passes the distance check, clears flag 2.
            GuiLayer.mPos.clearFlag(2);
            return true;
        }

        public override bool pointerDragged(int x, int y)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeSetTouch(x, y, -1, -1, pointerXSpeed(), pointerYSpeed(), 2);
            }
            return true;
        }

        public override bool pointerPressed(int x1, int y1, int x2, int y2)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeSetTouch(x1, y1, x2, y2, pointerXSpeed(), pointerYSpeed(), 0);
                // Two-finger events set mIngnorReleased, so the following single-pointer release
                // does not turn off the reticle. They return false when the map is not open.
                mIngnorReleased = true;
                return true;
            }
            return false;
        }

        public override bool pointerReleased(int x1, int y1, int x2, int y2)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeSetTouch(x1, y1, x2, y2, pointerXSpeed(), pointerYSpeed(), 1);
                mIngnorReleased = true;
                return true;
            }
            return false;
        }

        public override bool pointerDragged(int x1, int y1, int x2, int y2)
        {
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.nativeSetTouch(x1, y1, x2, y2, pointerXSpeed(), pointerYSpeed(), 2);
                mIngnorReleased = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scheduled by hideDisplayable and cancelled by showDisplayable; when the timer fires, the
        /// whole layer closes.
        /// </summary>
        public class CleanUpTimerTask : java.util.TimerTask {
            private MapLayer3D mMapLayer;

            public CleanUpTimerTask(MapLayer3D layer) {
                this.mMapLayer = layer;
            }

            public override void run() {
                mMapLayer.close();
            }
        }

        public class CreateViewTask : shared.valderen.util.UITask {
            private MapLayer3D mMapLayer;

            public CreateViewTask(MapLayer3D layer) {
                this.mMapLayer = layer;
            }
            
            public CreateViewTask(bool startImmediately, MapLayer3D layer) : base(startImmediately) {
                this.mMapLayer = layer;
            }

            /// <summary>
            /// Fresh timers are created only when no native map exists, replacing those that close
            /// discarded.
            /// </summary>
            public override void init() {
                if (mMapLayer.mGLMap == null) {
                    mMapLayer.mCleanUpTimer = new java.util.Timer();
                    mMapLayer.mShowLoadingTimer = new java.util.Timer();
                }
            }

            /// <summary>
            /// Uses the layer's current size, attaches the layer and clears mPaused. A failure is
            /// logged without retry, so mHasView may stay false. mErr is the error the task base
            /// recorded in an earlier phase.
            /// </summary>
            public override void show() {
                if (mErr == null) {
                    try {
                        mMapLayer.createNewView(mMapLayer.getWidth(), mMapLayer.getHeight());
                        mMapLayer.addThisLayer();
                        mMapLayer.mPaused = false;
                    }
                    catch(System.Exception ex) {
                        Log.logErrorNoUi("createNewView", ex);
                    }
                } else {
                    Log.logError("Error!", mErr);
                }
            }
        }

        /// <summary>
        /// Wartet nach dem Öffnen auf die 3D-Ansicht und setzt Track und Position
        /// </summary>
        public class OpenTask : shared.valderen.util.UITask {
            private MapLayer3D mMapLayer;

            public OpenTask(MapLayer3D layer) {
                this.mMapLayer = layer;
            }

            public OpenTask(bool startImmediately, MapLayer3D layer) : base(startImmediately) {
                this.mMapLayer = layer;
            }

            /// <summary>
            /// Polls every 100 ms, up to 100 times (about 10 seconds), until the view is created.
            /// On timeout it reopens the current texture as a 2D map with the current state and
            /// shows a warning.
            /// </summary>
            public override void init() {
                int maxTries = 100;
                int tries = 0;
                while (tries < maxTries) {
                    if (mMapLayer.mHasView && mMapLayer.mGLMap != null && mMapLayer.mGLMap.isCreated()) {
                        break;
                    }
                    java.lang.Thread.sleep(100);
                    tries++;
                }
                if (tries >= maxTries) {
                    Log.logErrorNoUi("Init 3D Timeout, reload 2D map!");
                    Application.getInstance().openMap(mMapLayer.mTexDescBase, mMapLayer.getMapLayerState(), IMapLayerImpl.EMapType.MAP_TYPE_2D);
                    AlertBox.showInfoOk(StringTable.mInformation, StringTable.mWarn3DMapNotInOS);
                }
            }

            public override void show() {
                if (mErr == null) {
                    try {
                        // Shows the loading ticker and schedules it to hide after 3000 ms. It then
                        // replays the stored track, places the camera at the current point and
                        // sets mode 1002 with the native compass angle.
                        mMapLayer.mGLMap.enableLoadingTicker(true, false);
                        if (mMapLayer.mShowLoadingTimer != null) {
                            mMapLayer.mShowLoadingTimer.schedule(new HideLoadingTickerTask(mMapLayer), 3000);
                        }
                        Track track = mMapLayer.getTrack();
                        if (track != null) {
                            mMapLayer.setTrack(track);
                        }
                        if (mMapLayer.mCurrentPoint != null) {
                            mMapLayer.mGLMap.nativeSetLocationLatLon((float)mMapLayer.mCurrentPoint.getLatitude(),
                                (float)mMapLayer.mCurrentPoint.getLongitude(), -1, -1, 0, 0);
                            int angle = (mMapLayer.mGLMap != null) ? mMapLayer.mGLMap.mAngleCompass : 0;
                            mMapLayer.mGLMap.nativeSetMode(1002, angle);
                        }
                    }
                    catch(System.Exception ex) {
                        ExceptionEx.printStackTrace(ex);
                    }
                } else {
                    ExceptionEx.printStackTrace(mErr);
                }
            }

            /// <summary>
            /// Runs on the loading timer and hides the ticker immediately if the native map still
            /// exists.
            /// </summary>
            public class HideLoadingTickerTask : java.util.TimerTask {
                private MapLayer3D mMapLayer;

                public HideLoadingTickerTask(MapLayer3D layer) {
                    this.mMapLayer = layer;
                }

                public override void run() {
                    if (mMapLayer.mGLMap != null) {
                        mMapLayer.mGLMap.enableLoadingTicker(false, true);
                    }
                }
            }
        }

        /// <summary>
        /// Nimmt das Ergebnis einer POI-Abfrage entgegen
        /// </summary>
        public class PoiResultListener : IPoiProviderListener {
            /// <summary>
            /// Shares a one-element array with getPois: the callback writes the result there and
            /// signals the event that getPois waits on.
            /// </summary>
            private PoiCollection[] mResult;
            private WaitEvent mEvent;

            public PoiResultListener(PoiCollection[] result, WaitEvent evt) {
                this.mResult = result;
                this.mEvent = evt;
            }

            public virtual void onPoisChanged(PoiCollection pois) {
                mResult[0] = pois;
                mEvent.set();
            }
        }

        /// <summary>
        /// GLMap, die Kacheln, Texturen und POIs über diese Karte bezieht
        /// </summary>
        public class LayerGLMap : GLMap {
            /// <summary>
            /// In this file both references point to the same layer: mLayer3D serves height tiles
            /// and licence checks, mMapLayer serves texture tiles and state.
            /// </summary>
            private MapLayer3D mLayer3D;
            private MapLayer3D mMapLayer;
            /// <summary>
            /// Time at which the loading ticker was shown, or 0 when no ticker is recorded.
            /// </summary>
            public long mRequestData3DTime = 0;

            public LayerGLMap(IMapLayer layer, int zoom, MapLayer3D layer3D, MapLayer3D mapLayer) : base(layer, (object)zoom) {
                this.mLayer3D = layer3D;
                this.mMapLayer = mapLayer;
            }

            public override void breakTile(string fn) {
                mLayer3D.breakTile(fn);
            }

            public override string requestTile(int x, int y, long context) {
                // Every elevation tile request shows the loading ticker; the model's returned
                // string goes back to the native map unchanged.
                enableLoadingTicker(true, false);
                return global::valderen.elevation.Elevations.getDefaultModel().requestElevationTile(x, y);
            }

            /**
             * siehe GLMap.breakTexTile.
             */
            public override void breakTexTile(int x, int y, int z)
            {
                if (mMapLayer.mTex != null)
                {
                    GLMap glMap = mMapLayer.mGLMap;
                    if (glMap != null && mMapLayer.isOpen())
                    {
                        // The native z is relative to the best descriptor level: z 2 at level 3
                        // addresses level 5 in the TextureMap. requestTexTile uses the same
                        // offset.
                        mMapLayer.mTex.breakTile(x, y, z + glMap.mBestDescLevel);
                    }
                }

            }

            /**
             * siehe GLMap.breakTexTileAll.
             */
            public override void breakTexTileAll()
            {
                if (mMapLayer.mTex != null)
                {
                    mMapLayer.mTex.breakAll();
                }
            }

            /**
             * siehe GLMap.requestTexTile.
             */
            public override void requestTexTile(int x, int y, int z)
            {
                if (mMapLayer.mTex != null)
                {
                    GLMap glMap = mMapLayer.mGLMap;
                    if (glMap != null && mMapLayer.isOpen())
                    {
                        mMapLayer.mTex.requestTile(x, y, z + glMap.mBestDescLevel);
                        // After queuing the tile, the ticker is hidden unless it was shown less
                        // than 3 seconds ago.
                        enableLoadingTicker(false, false);
                    }
                }
            }

            /**
             * siehe GLMap.removeLastTile.
             */
            public override TextureMap.MapTile removeLastTile()
            {
                if (mMapLayer.mTex == null)
                {
                    return null;
                }
                else
                {
                    return mMapLayer.mTex.removeLastTile();
                }
            }

            /**
             * siehe GLMap.toCoordinate.
             */
            public override float[] toCoordinate(int x, int y, int z)
            {
                // The z argument is ignored and the best descriptor level is used. The result is
                // [lat, lon], or null when there is no texture, the map is closed, or the
                // conversion fails.
                if (mMapLayer.mTex != null)
                {
                    try
                    {
                        GLMap glMap = mMapLayer.mGLMap;
                        if (glMap != null && mMapLayer.isOpen())
                        {
                            Coordinate coordinate = mMapLayer.mTex.toCoordinate(x, y, glMap.mBestDescLevel);
                            if (coordinate != null)
                            {
                                float[] ret = { (float)coordinate.getLatitude(),
                                              (float)coordinate.getLongitude(),};
                                return ret;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return null;
                    }

                }
                return null;
            }

            /**
             * siehe GLMap.toPixel.
             */
            public override int[] toPixel(float lat, float lon, int z)
            {
                if (mMapLayer.mTex != null)
                {
                    GLMap glMap = mMapLayer.mGLMap;
                    if (glMap != null && mMapLayer.isOpen())
                    {
                        return mMapLayer.mTex.toPixel(lat, lon, glMap.mBestDescLevel);
                    }
                }
                return null;
            }

            public override bool hL(int license_id, float lat, float lon)
            {
                // The layer's result only decides whether the blocked window appears; the native
                // map always receives true.
                mLayer3D.hL(license_id, lat, lon);
                return true;
            }

            public override void setAltitudeTxt(int alt)
            {
                // Forwards the altitude to the GUI only when it differs from the last value sent.
                if (mMapLayer.mAlt != alt)
                {
                    mMapLayer.setAlt(alt);
                    mMapLayer.mAlt = alt;
                }
            }

            public override byte[] getIcon(string name)
            {
                try
                {
                    // Icon bytes are loaded from Icons; on failure, null is returned and the error
                    // is logged.
                    return Icons.getIconBytes(name, true);
                }
                catch (Exception ex)
                {
                    Log.logErrorNoUi("load byte icon faild", ex);
                }
                return null;
            }

            public override void sendClickedPoi(string name, float lat, float lon, int type)
            {
                VectorNS<Poi> pois = new VectorNS<Poi>();
                // The native POI type is shifted back by TRANS_POI_IDS, so type 5 becomes category
                // 10005. The info display runs serially on the UI side.
                pois.add(new Poi(name, type + mMapLayer.TRANS_POI_IDS, new GeoPoint((double)lat, (double)lon, (float)0)));

                GuiMaster.callSerially(new ShowPoiInfoRunnable(pois));

            }

            public override void dbgLog(string strlog)
            {
            }

            /**
             * Zeigt oder verbirgt den Ladeticker für 3D-Daten.
             */
            public override void enableLoadingTicker(bool enable, bool immediate)
            {
                // Enabling shows the ticker once and records the time; further enables keep the
                // first time. A non-immediate disable hides it only after 3000 ms. For example,
                // shown at 10000: a disable at 12000 is ignored, one at 13001 hides it. With
                // nothing recorded, the time is 0, so any disable passes.
                if (enable)
                {
                    if (mRequestData3DTime == 0)
                    {
                        mRequestData3DTime = SystemJava.currentTimeMillis();
                        GuiMaster.startProgressAnimationTicker(true, StringTable.mLoading3DData);
                    }
                    return;
                }
                else if (immediate || SystemJava.currentTimeMillis() > mRequestData3DTime + 3000)
                {
                    GuiMaster.startProgressAnimationTicker(false, StringTable.mLoading3DData);
                    mRequestData3DTime = 0;
                    return;
                }
            }

            public class ShowPoiInfoRunnable : java.lang.Runnable {
                private VectorNS<Poi> pois;

                public ShowPoiInfoRunnable(VectorNS<Poi> pois) {
                    this.pois = pois;
                }

                /// <summary>
                /// Opens the POI info for the clicked POI with the second argument false.
                /// </summary>
                public virtual void run() {
                    Application.getInstance().getGui().showPoiInfo(pois, false);
                }
            }
        }

        /// <summary>
        /// Steuert das Fadenkreuz der 3D-Karte
        /// </summary>
        public class LayerReticleController : ReticlePaneStateController {
            /// <summary>
            /// Maps the generic reticle controller onto this layer: the reticle state lives in
            /// mHasReticle, and map rotation lives in Compass.
            /// </summary>
            private MapLayer3D mMapLayer;

            public LayerReticleController(MapLayer3D layer) {
                this.mMapLayer = layer;
            }

            public override bool externalIsReticleEnabled() {
                return mMapLayer.mHasReticle;
            }

            public override void externalSetReticleEnabled(bool newState) {
                // The previous state is read before mHasReticle changes, so
                // updateReticleDependentStates sees the transition.
                bool previousState = externalIsReticleEnabled();
                mMapLayer.updateReticleDependentStates(previousState, newState);
                mMapLayer.mHasReticle = newState;
            }

            public override void externalSetReticleScale(int scale) {
            }

            public override void externalSetReticleNavStyle(bool f) {
            }

            public override bool externalIsTrackEditing() {
                return false;
            }

            public override void externalSignalGspAvailable() {
                valderen.gui.GraphicsEx.click();
            }

            public override bool externalIsMapRotating() {
                return Compass.shouldRotateMap();
            }

            public override void externalSetMapRotating(bool f) {
                Compass.setShouldRotateMap(f);
                // Turning rotation on switches the position flags from 2 to 64; turning it off
                // leaves both flags unchanged.
                if (f) {
                    GuiLayer.mPos.clearFlag(2);
                    GuiLayer.mPos.setFlag(64);
                }
            }

            public override void externalAddGpsTimer(pelvabex.location.GpsTimer timer) {
                Application.getInstance().getProvider().addGpsTimer(timer);
            }

            public override void externalRemoveGpsTimer(pelvabex.location.GpsTimer timer) {
                Application.getInstance().getProvider().removeGpsTimer(timer);
            }

            public override bool externalHasValidLocation() {
                // Always reports a valid location to the controller, independent of
                // mValidDataExists.
                return true;
            }

            public override bool externalIsMapLayerVisible() {
                return mMapLayer.isVisible();
            }

            public override void externalAddCurrentPositionToHistory() {
            }
        }

        public virtual bool showWP()
        {
            return false;
        }

        public override int getLayerZPosition()
        {
            return 0;
        }

        public virtual void pointerPressedGuiLayer(int x, int y)
        {
        }

        public virtual void setShadowDist()
        {
            if (mGLMap != null)
            {
                bool bUseShadowDist = true;
                try
                {
                    // Defaults to true when the property cannot be read; mode 1001 then gets 1,
                    // and 0 when the setting is off.
                    bUseShadowDist = PropertyManagerMe.getInstance().getPropertyBool("prop_3d_shadow_dist");
                }
                catch (Exception)
                {
                }
                setMode(1001, bUseShadowDist ? 1 : 0);
            }
        }

        public virtual bool isMinimizeable()
        {
            return false;
        }

        public virtual void enableOffLineRoutingDemo(bool b)
        {
        }

        public virtual void updateReticleDependentStates(bool previousState, bool newState)
        {
            // Ignored while the map is closed, so reticle changes made then have no side effects
            // on the flags or the compass.
            if (!isOpen())
                return;

            // Turning the reticle off clears both flags, disables the geomagnetic compass and
            // satellite display, puts the camera at the current point without heading, and
            // repaints.
            if (previousState && !newState)
            {
                GuiLayer.mPos.clearFlag(2);
                GuiLayer.mPos.clearFlag(64);
                Compass.setGeomagnetic(false);
                mGui.setSatelliteEnabled(false);
                if (mCurrentPoint != null)
                {
                    mGLMap.nativeSetLocationLatLon((float)mCurrentPoint.getLatitude(),
                                            (float)mCurrentPoint.getLongitude(), -1, -1, 0, 0);
                }
                mGui.repaint();
            }

            // Turning it on re-enables the satellite display. A saved orientation mode of 1,
            // stored by pointerReleased, is restored with flag 64; otherwise flag 2 is set when
            // neither flag is set. A fresh location is then requested.
            if (!previousState)
            {
                mGui.setSatelliteEnabled(newState);
                if (newState)
                {
                    bool bCentarMap = GuiLayer.mPos.getFlag(2);
                    bool bHeadingUp = GuiLayer.mPos.getFlag(64);
                    if (mPreOrientationMode == 1)
                    {
                        Compass.setGeomagnetic(true);
                        Compass.mOrientationMode = mPreOrientationMode;
                        mPreOrientationMode = 0;
                        GuiLayer.mPos.clearFlag(2);
                        GuiLayer.mPos.setFlag(64);
                    }
                    else if (!bCentarMap && !bHeadingUp)
                    {
                        GuiLayer.mPos.setFlag(2);
                    }
                    pelvabex.location.LocationProvider.fireLocation();
                    mGui.repaint();
                }
                // Set on every transition from off, so the next single-pointer release does not
                // immediately turn the reticle off again.
                mIngnorReleased = true;
            }
        }

        public virtual ReticlePaneStateController createReticlePaneStateController()
        {
            // LayerReticleController keeps a reference to this layer.
            return new LayerReticleController(this);
        }

        public virtual int[] toXyPoint(Coordinate point)
        {
            // Noch nicht unterstützt für 3D-Karten
            return null;
        }

        public virtual shared.valderen.location.Coordinate toCoordinate(int x, int y)
        {
            // Noch nicht unterstützt für 3D-Karten
            return null;
        }

        public virtual int getPreScale()
        {
            return 0;
        }

        public virtual object getProjectionState()
        {
            // Noch nicht unterstützt für 3D-Karten

            return null;
        }

        public virtual bool isDetailScale()
        {
            return false;
        }

        public virtual void refreshMaps()
        {
        }

        public virtual ITrackDrawingSettingsHost getTrackDrawingSettingsHost()
        {
            // Noch nicht unterstützt für 3D-Karten
            return null;
        }

        public virtual void refreshPois(bool allowNet)
        {
            // Für 3D-Karten noch nicht unterstützt
        }

        public virtual bool isCrossNeeded()
        {
            return false;
        }

        public const float TOUCH_SCALE_FACTOR = (0.5625f);
        public int[] mLastReleasedLocation = new int[2];
        public bool mHasReticle;
        /// <summary>
        /// True from native map creation until close or cleanGL; isOpen and most native calls
        /// require it.
        /// </summary>
        public bool mHasView;

        /// <summary>
        /// Pixel conversion and bounds checks for positions use this height-map descriptor taken
        /// from mDescBase.
        /// </summary>
        public MapDescriptor mDesc;
        /// <summary>
        /// Höhenkarte als MapDescriptor
        /// </summary>
        public MapDescriptorBase mDescBase;
        /// <summary>
        /// Textur als MapDescriptor
        /// </summary>
        public MapDescriptorBase mTexDescBase;
        public int mLocationX = 0;
        public int mLocationY = 0;
        public float mPreviousX;
        public float mPreviousY;
        public TextureMap mTex = null;
        public IrrlichtEvent mLastEvent = new IrrlichtEvent();
        public int mWidth;
        public int mHeight;
        public int mYHeaderOffset = 0;
        /// <summary>
        /// Last accepted position or map centre; setLocation, locationUpdated, open and
        /// setLocationWithReason replace it.
        /// </summary>
        public Coordinate mCurrentPoint = null;
        public Coordinate mFirstPoint = null;
        public Track mTrack = null;
        public ReticlePaneStateController mReticleController = null;
        public bool mValidDataExists;	// true wenn gültige Positionsdaten verfügbar sind
        public int mLastProviderState;

        public int mPreOrientationMode = 0;

        /// <summary>
        /// Manager, der Zugriff auf Sensoren bereitstellt
        /// </summary>
        public SensorManagerEx mSensorManager = null;
        /// <summary>
        /// Modus, in dem die Beschleunigungssensoren benutzt werden (siehe IMapLayer_Fields)
        /// </summary>
        public int mAccelMode = 0;
        /// <summary>
        /// Gibt an, ob z-Achse invertiert werden soll
        /// </summary>
        public bool mAccelZNeg;
        public bool mCompassMode = false;
        /// <summary>
        /// Cleared after the first entry into compass mode, so its info alert is shown only once.
        /// </summary>
        public bool mCompassModeFirst = true;

        public GLMap mGLMap = null;
        public int mAlt = 0;

        public int[] mXYPos = new int[2];

        public LayerCanvas mCanvas = null;

        public bool mPaused = false;
        public bool mIngnorReleased = false;

        /// <summary>
        /// Counters for getPois: consecutive timeouts, calls skipped during the pause, and whether
        /// the previous attempt timed out.
        /// </summary>
        public int mBadPois = 0;
        public int mSkipBadPois = 0;
        public bool mBadPoisLast = false;
        public VectorNS<Poi> mClickedPois = null;
        /// <summary>
        /// Created by CreateViewTask.init and discarded by close; one timer runs the delayed close,
        /// the other hides the loading ticker.
        /// </summary>
        public java.util.Timer mCleanUpTimer = null;
        public java.util.Timer mShowLoadingTimer = null;
        /** contains information on what to do on cleanup (close() is called) */
        public java.util.TimerTask mCleanUpTask = null;

        public float mAccelX = 0.0f;
        public float mAccelY = 0.0f;
        public float mAccelZ = 0.0f;
        public int mAzimuth = 0;
        public float mRotation = 0.0f;

        public IGui mGui;

        /// <summary>
        /// Filled in the constructor with the two categories requested for 3D tiles.
        /// </summary>
        public VectorNS<java.lang.Integer> mCategories = new VectorNS<java.lang.Integer>();

        /// <summary>
        /// Offset between the app's POI categories and the native map's: subtracted in getPois,
        /// added back in sendClickedPoi.
        /// </summary>
        public int TRANS_POI_IDS = (10000);

        /// <summary>
        /// it means: on Touch down
        /// </summary>
        public const int ACTION_DOWN = 0;
        /// <summary>
        /// Liften
        /// </summary>
        public const int ACTION_UP = 1;
        public const int ACTION_MOVE = 2;

        public MapLayer3D_Options mOptions;
        public Track mCurrentlyRecordingTrack = null;
        public int mCurRotation = 0;

        /// <summary>
        /// Übernimmt eine neue Kompassrichtung als Azimut der Karte, korrigiert um die Orientierung des Geräts
        /// </summary>
        /// <param name="compassDirection">Kompassrichtung in Grad</param>
        public virtual void onSensorChangedEx(float compassDirection)
        {
            // Adds the device orientation to the compass direction in steps of 90 degrees and
            // wraps the sum once in each direction. For example, 300 + 90 = 390 becomes 30, and 10
            // - 90 = -80 becomes 280. Sums outside -360 to 719 stay out of range.
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                int az = 0;

                // Offset je nach Orientierung
                int rotation = 0;
                if (Platform.Instance.isIphone())
                {
                    // On iPhone the native map's rotation value is negated; elsewhere the
                    // accelerometer manager supplies the rotation.
                    rotation = -glMap.mRot * 90;
                }
                else
                {
                    rotation = AccelerometerManager.getRotation() * 90;
                }

                az = (int)compassDirection + rotation;
                if (az >= 360)
                    az -= 360;

                if (az < 0)
                    az += 360;

                if (mHasView && mGLMap != null)
                    mGLMap.mAzimuth = az;
            }
        }

        /// <summary>
        /// Setzt die aktuelle Beschleunigung (wenn Beschleunigungssensor unterstützt wird)
        /// </summary>
        /// <param name="x">x-Richtung (links/rechts)</param>
        /// <param name="y">y-Richtung (oben/unten)</param>
        /// <param name="z">z-Richtung (links/rechts)</param>
        /// <param name="azimuth">azimuth-Richtung (Himmelsrichtung 0-359)</param>
        public virtual void onAccelerationChanged(float x, float y, float z, float azimuth)
        {
            // Raw acceleration and azimuth are forwarded only while the map is open.
            GLMap glMap = mGLMap;
            if (glMap != null && isOpen())
            {
                glMap.setAcceleration(x, y, z);
                glMap.setAzimuth(azimuth);
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn das Handy geschüttelt wird (wenn Beschleunigungssensor unterstützt wird)
        /// </summary>
        /// <param name="force">Beschleunigung in allen 3 Achsen</param>
        public virtual void onShake(float force)
        {
            //nop
        }

        /// <summary>
        /// Zeichnet ein Platzhalterlogo, solange die Karte nicht geöffnet ist.
        /// </summary>
        /// <param name="g">Grafikkontext zum zeichnen</param>
        public override void paint(Graphics g)
        {
            // The placeholder logo and label are drawn only while the map is not open. On iPhone
            // nothing is drawn before a view exists.
            if (!isOpen())
            {
                if (Platform.Instance.isIphone() && !mHasView)
                    return;

                int xCenter = getWidth() / 2;
                int yCenter = getHeight() / 2;

                int yPos = 0;
                yCenter += yPos;

                Font fontOld = g.getFont();
                Image img = Icons.getIcon("l_logo.png");
                g.drawImage(img, xCenter, yCenter, 48);

                // The label goes 16 pixels below the image's lower half. For example, a
                // 480-pixel-high layer with a 96-pixel image gives 240 + 48 + 16 = 304.
                yPos = yCenter + img.getHeight() / 2 + 16;

                g.setFont(GuiMaster.FONT_LARGE);

                int col = 0x0064CA;

                g.setColor(col);
                g.drawString("3D", xCenter, yPos, 20);

                g.setFont(fontOld);
            }

        }

        /// <summary>
        /// Liefert, ob Karte geöffnet ist.
        /// </summary>
        /// <returns>true, wenn Karte geöffnet ist.</returns>
        public override bool isShown()
        {
            // Visibility comes from the native map, so the layer counts as not shown without a
            // view or map.
            return (mHasView && mGLMap != null && mGLMap.isShown());
        }

        public override string ToString()
        {
            return "Map3D";
        }
    }
}
