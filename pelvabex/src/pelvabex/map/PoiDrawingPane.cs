/*
 * Draws points of interest as a map layer and lets the user pick one, either as the point nearest
 * the screen centre while the reticle is on or by tapping it. initAnchor() asks the POI provider
 * for points through the shared poisUpdated listener, which drops results for another map
 * descriptor and passes the rest to initAnchor(PoiCollection). That method stores the list in the
 * static mViewPoints, picks the nearest candidate, writes its name, category and distance to info
 * pane slot 1, and asks for a repaint. draw then paints every point against the rotated clipping
 * box that updateClippingArea keeps current, and pointerPressed records the index that
 * pointerClicked later acts on.
 */
using System;
using System.Linq;
using platform.map;
using shared.valderen.track;
using shared.valderen.mapobject;
using shared.valderen.location;
using shared.valderen.map;
using shared.valderen.lang;
using pelvabex.util;
using shared.valderen.util;
using valderen.gui;
using pelvabex.apps.common;
using valderen.platform;
using javax.microedition.lcdui;
using pelvabex.location;
using shared.valderen.mainmenu;
using pelvabex.track.tour;
using shared.valderen.track.tour;
using pelvabex.apps;
using java.lang;

namespace pelvabex.map
{
    public class PoiDrawingPane : MapComponentAdapter, IMenuCallback, IPropertyListener
    {
        /// <summary>
        /// Key of the waypoint reach setting, registered with default "300"; propertyChanged keeps
        /// its square in mWaypointDistanceM.
        /// </summary>
        public const String PROPERTY_WAYPOINT_SHOW_DISCTANCE = "wpt.show_distance";
        /// <summary>
        /// Key of the POI size choice, registered with default "1"; getPoiScale maps stored index
        /// 0, 1 or 2 to 0.75, 1 or 1.25.
        /// </summary>
        public const String PROPERTY_POI_SIZE = "endpoint.size";

        /// <summary>
        /// Static, so every pane shares it; propertyChanged sets it to the stored size index plus
        /// one.
        /// </summary>
        public static int PoiSize = 0;
        /// <summary>
        /// Static list that drawing, selection and hit tests all index into; initAnchor replaces it
        /// with the collection's own list, or with null when the collection has none.
        /// </summary>
        public static VectorNS<Poi> mViewPoints = new VectorNS<Poi>();
        /// <summary>
        /// Last collection handed to initAnchor, returned by getTrack.
        /// </summary>
        public static PoiCollection mPoiTrack = null;
        /// <summary>
        /// Index of the selected POI in mViewPoints, where -1 means none; readers bounds-check it
        /// because the list can be replaced by a shorter one.
        /// </summary>
        public int mCurrentNaviPointIdx = -1;
        /// <summary>
        /// Two-slot scratch buffer reused by drawPoi for each coordinate transform, so drawing
        /// allocates nothing per point.
        /// </summary>
        public int[] mXY = null;


        /// <summary>
        /// True only while this pane owns the text in info pane slot 1, so initAnchor clears only
        /// text it wrote itself.
        /// </summary>
        public bool mEnabledInfoTxt = false;

        /// <summary>
        /// Allocates the buffers and the listener; the constructor runs it first because later
        /// setup and initAnchor dereference all of them.
        /// </summary>
        private void initMembers()
        {
            mXY = new int[2];
            mRotateDrawBoxXY = new pelvabex.util.AffineTransform();
            tmpPoint = new float[2];

            // One listener instance is reused for every provider request and keeps a reference
            // back to this pane.
            poisUpdated = new PoisUpdatedListener(this);
        }

        /// <summary>
        /// Tap radius in pixels (30 dp); getClickedPoiIndex divides it by the map scale and squares
        /// it before comparing.
        /// </summary>
        public int mClickRadiusSquareThreshold = javax.microedition.midlet.MIDlet.dpToPx(30);
        /// <summary>
        /// Holds squared metres after propertyChanged, so the default 300 becomes 90000.
        /// </summary>
        public int mWaypointDistanceM = 0;
        /// <summary>
        /// Index found at pointer press, or -1 when the press missed every POI.
        /// </summary>
        public int mPoiIndexForPointerPressed = -1;

        public PoiDrawingPane(IMapComponentHost mapComponentHost) : base(mapComponentHost)
        {
            initMembers();

            try
            {
                // Registering each property and then calling propertyChanged at once loads the
                // stored values into the fields at creation. If anything throws, the error is only
                // logged and the fields keep their initial values, such as a reach of 0 and
                // PoiSize 0.
                setEnabled(true);

                PropertyManagerMe.getInstance().setPropertyTypeInfo(
                            PROPERTY_WAYPOINT_SHOW_DISCTANCE,
                            "300",
                            new shared.valderen.util.PropertyTypeInfo(4,
                                        3,
                                        2,
                                        StringTable.mTrackProp_WaypointDistance,
                                        StringTable.mTrackProp_WaypointDistance_Desc,
                                        shared.valderen.util.PropertyTypeInfo.NoValidator,
                                        this));

                // Loads the stored reach and squares it.
                propertyChanged(PROPERTY_WAYPOINT_SHOW_DISCTANCE);

                PropertyManagerMe.getInstance().setPropertyTypeInfo(
                                PROPERTY_POI_SIZE,
                                "1",
                                new shared.valderen.util.PropertyTypeInfo(4,
                                            3,
                                            2,
                                            StringTable.mPropNavigationPoiSize,
                                            StringTable.mPropNavigationPoiSizeInfo,
                                            new PropertyValidatorChoice(StringTable.mPropPoiSizeOptions),
                                            this));

                // Sets PoiSize and the platform icon scale from the stored size choice.
                propertyChanged(PROPERTY_POI_SIZE);
            }
            catch (System.Exception ex) 
            {
                Log.logErrorNoUi("PoiDrawingPane creation failed " + ex);
            }
        }


        // --------------------------------------------- OPTIMIZE DRAWING ---------------------------------------

        public int mRotationAngle = 0;

        /// <summary>
        /// Rotation used to build the clipping box; setRotation sets it to a rotation only on
        /// iPhone, and elsewhere it stays as initMembers created it.
        /// </summary>
        public pelvabex.util.AffineTransform mRotateDrawBoxXY = null;


        /// <summary>
        /// Screen-space bounds of the screen rectangle after mRotateDrawBoxXY is applied; drawPoi
        /// skips any POI whose image lies wholly outside them.
        /// </summary>
        public int mDrawBoxStartX;
        public int mDrawBoxStartY;
        public int mDrawBoxEndX;
        public int mDrawBoxEndY;
        /// <summary>
        /// Transforms one point in place in tmpPoint and widens the four bounds to include it;
        /// updateClippingArea must reset the bounds first or stale extremes survive.
        /// </summary>
        public virtual void rotateAndApplyPoint(int x, int y)
        {
            tmpPoint[0] = x;
            tmpPoint[1] = y;
            mRotateDrawBoxXY.transform(tmpPoint, 0, tmpPoint, 0, 1);
            // x
            if (tmpPoint[0] < mDrawBoxStartX)
            {
                // The cast truncates toward zero, so fractional corners are cut off rather than
                // rounded.
                mDrawBoxStartX = (int)(tmpPoint[0]);
            }
            if (tmpPoint[0] > mDrawBoxEndX)
            {
                mDrawBoxEndX = (int)(tmpPoint[0]);
            }
            // y
            if (tmpPoint[1] < mDrawBoxStartY)
            {
                mDrawBoxStartY = (int)(tmpPoint[1]);
            }
            if (tmpPoint[1] > mDrawBoxEndY)
            {
                mDrawBoxEndY = (int)(tmpPoint[1]);
            }
        }

        /// <summary>
        /// Done under a lock on this instance, so code that locks the pane sees the angle,
        /// transform and box change together.
        /// </summary>
        public virtual void setRotation(int angle)
        {
            lock (this)
            {
                this.mRotationAngle = angle;
                if (Platform.Instance.isIphone())
                {
                    // Rotates by the angle converted from degrees to radians, about the screen
                    // centre.
                    this.mRotateDrawBoxXY.setToRotation((float)System.MathJava.toRadians(angle), getScreenWidth() / 2, getScreenHeight() / 2);
                }
                // The box depends on the transform, so it must be rebuilt after every rotation
                // change.
                updateClippingArea();
            }
        }

        /// <summary>
        /// Starting from MaxValue and MinValue lets the first corner set all four bounds; the four
        /// corners then give the rotated screen's bounding box. On a 480x800 screen turned 90
        /// degrees about (240,400), the box runs from x -160 to 640 and from y 160 to 640.
        /// </summary>
        public virtual void updateClippingArea()
        {
            // make draw box
            mDrawBoxStartX = int.MaxValue;
            mDrawBoxStartY = int.MaxValue;
            mDrawBoxEndX = int.MinValue;
            mDrawBoxEndY = int.MinValue;
            int h = getScreenHeight();
            int w = getScreenWidth();
            rotateAndApplyPoint(0, 0);
            rotateAndApplyPoint(w, 0);
            rotateAndApplyPoint(w, h);
            rotateAndApplyPoint(0, h);
        }

        /// <summary>
        /// The base call updates the screen size first, and the box is then rebuilt from the new
        /// width and height.
        /// </summary>
        public override void initSize()
        {
            base.initSize();
            updateClippingArea();
        }

        //---------------------------- Properties ---------------------------------
        public virtual void propertyChanged(String name) 
        {
            if (name.Equals(PROPERTY_WAYPOINT_SHOW_DISCTANCE))
            {
                mWaypointDistanceM = PropertyManagerMe.getInstance().getPropertyInt(name);
                // Squared so isWaypointWithinReach can compare against a squared distance without
                // a square root.
                mWaypointDistanceM *= mWaypointDistanceM;
            }
            else if (name.Equals(PROPERTY_POI_SIZE))
            {
                // A stored index of 0 to 2 becomes a PoiSize of 1 to 3.
                PoiSize = PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_POI_SIZE) + 1;
                // The icon scale factor is set before Icons.reset, matching the choice mapped by
                // getPoiScale.
                Platform.Instance.setIconScaleFactor(getPoiScale());
                Icons.reset();
            }
        }

        //---------------------------- Position setting ---------------------------------

        public override bool setDrawingScale(float scale)
        {

            // A new scale changes nothing in the box geometry itself, but the box is rebuilt
            // anyway; the method returns true so a redraw is always requested.
            setDrawingScaleImpl(scale);
            updateClippingArea();

            return true;  // always initiate drawing
        }


        /// <summary>
        /// Returns null when nothing is selected or the stored index is past the end of the current
        /// list.
        /// </summary>
        public virtual Poi getCurrentWaypoint()
        {
            if (mCurrentNaviPointIdx >= 0 && mViewPoints.size() > mCurrentNaviPointIdx)
            {
                return mViewPoints.elementAt(mCurrentNaviPointIdx);
            }
            return null;
        }

        /// <summary>
        /// Null when the application or its map is missing; otherwise this is the opened map zoom
        /// that the listener matches results against.
        /// </summary>
        public virtual IMapDescriptor getCurrentMapDescriptor()
        {
            return (Application.getInstance() == null || Application.getInstance().getMap() == null) ?
                    null :
                        Application.getInstance().getMap().getOpenedMapZoom();
        }

        //---------------------------- Anchor computation ---------------------------------

        public override void initAnchor()
        {
            // Results arrive in initAnchor(PoiCollection) through poisUpdated rather than as a
            // return value.
            pelvabex.poi.PoiProvider.getInstance().getPois(true, poisUpdated);
        }

        public class PoisUpdatedListener : pelvabex.poi.IPoiProviderListener
        {
            private PoiDrawingPane This_xx_PoiDrawingPane_0;

            public PoisUpdatedListener(PoiDrawingPane This_xx_PoiDrawingPane_0)
            {
                this.This_xx_PoiDrawingPane_0 = This_xx_PoiDrawingPane_0;
            }

            public virtual void onPoisChanged(PoiCollection pois)
            {
                // A non-null collection for a different map descriptor is dropped as stale. A null
                // collection is not filtered and is passed on.
                if (pois != null && !pois.doesMapDescriptorMatch(This_xx_PoiDrawingPane_0.getCurrentMapDescriptor()))
                {
                    return;
                }
                This_xx_PoiDrawingPane_0.initAnchor(pois);
            }

        }

        public pelvabex.poi.IPoiProviderListener poisUpdated;

        public virtual void initAnchor(PoiCollection track)
        {
            try
            {
                // Selection by nearness only happens with the reticle on. The index is cleared
                // first, so a stale choice cannot survive a reload; with the reticle off, the
                // previous index is kept.
                bool enableClickDetect = this.isReticleEnabled();
                if (enableClickDetect)
                {
                    // avoid automatically selecting a Poi
                    mCurrentNaviPointIdx = -1;
                }

                // Reapplying the current angle rebuilds the transform and clipping box against the
                // current screen size before any drawing.
                setRotation(mRotationAngle);

                mPoiTrack = track;
                IinfoPane info_pane = Application.getInstance().getInfoPane();

                if (mPoiTrack.getPois() != null)
                {
                    // Assigns the collection's list object itself, so later changes to that list
                    // show up here too.
                    mViewPoints = mPoiTrack.getPois();

                    int minDis = int.MaxValue;   
                    int minIndex = -1;
                    Poi prev = null;

                    int count = mViewPoints.size();

                    // On iPhone the centre offsets are divided by the drawing scale, so a centre
                    // of 240 at scale 2 becomes 120 in unscaled map pixels.
                    int mxcenter = MapComponentAdapter.mXCenter;
                    int mycenter = MapComponentAdapter.mYCenter;

                    if (Platform.Instance.isIphone())
                    {
                        float ratio = getDrawingScaleImpl();
                        mxcenter = (int)(mxcenter / ratio);
                        mycenter = (int)(mycenter / ratio);
                    }

                    // Anchor plus centre gives the map pixel under the screen centre, which is
                    // what each POI position is measured against.
                    int xanchor = MapComponentAdapter.getXAnchor() + mxcenter;
                    int yanchor = MapComponentAdapter.getYAnchor() + mycenter;

                    for (int i = 0; i < count; i++)
                    {
                        Poi poi = mViewPoints.elementAt(i);
                        if (poi != null)
                        {
                            if(poi.getType() == MapObject.MetaType.POICLUSTER)
                            {
                                // The scan stops at the first cluster entry, so nothing after a
                                // cluster can be selected.
                                break;
                            }
                            int distance = MathUtil.calcDis(xanchor, yanchor, poi.getPosition().mPixelPosX, poi.getPosition().mPixelPosY);
                            if (distance < minDis)
                            {
                                // A POI named "END" whose calcDis to the last accepted candidate
                                // is under 400 is skipped even when it is nearer, so the earlier
                                // point stays selected.
                                if (prev != null && 400 > MathUtil.calcDis(prev.getPosition().mPixelPosX, prev.getPosition().mPixelPosY,
                                        poi.getPosition().mPixelPosX, poi.getPosition().mPixelPosY) &&
                                        poi.getName() != null && poi.getName().Equals("END"))
                                {
                                    continue;
                                }
                                minDis = distance;
                                minIndex = i;
                                prev = poi;
                            }
                        }
                    }

                    // A POI is selected only if a candidate exists, the reticle is on and the
                    // candidate is within reach; otherwise mCurrentNaviPointIdx stays -1.
                    if (minIndex >= 0 && enableClickDetect && isWaypointWithinReach(minDis))
                    {
                        mCurrentNaviPointIdx = minIndex;
                        Poi curPoi = this.getCurrentWaypoint();
                        IMap map = Application.getInstance().getMap();
                        String distanceString;
                        // Rounds the distance in metres to the nearest ten: 1234.6 m gives 123.46
                        // + 0.5 = 123.96, which truncates to 123 and becomes 1230. With no
                        // position it is 0.
                        int distance_m = (curPoi != null && curPoi.getPosition() != null) ?
                        ((int)((map.getLocation().distance(curPoi.getPosition().getCoordinate()) / 10) + 0.5) * 10) : 0;
                        // Only values above 1000 switch to kilometres with floating division, so
                        // 1230 shows as "1.23km" while exactly 1000 shows as "1000m".
                        if (distance_m > 1000)
                        {
                            distanceString = " (" + (distance_m / 1000d) + "km" + ")";
                        }
                        else
                        {
                            distanceString = " (" + distance_m + "m" + ")";
                        }
                        // The info text is written only when no destination point is set, so it
                        // does not replace destination information.
                        if (info_pane != null &&
                            curPoi != null &&
                            !isDestinationPointSet())
                        {
                            String categoryDesc = curPoi.getCategoryName();
                            if (categoryDesc != null)
                            {
                                // A null category adds nothing, because concatenating a null
                                // string in C# yields an empty string.
                                categoryDesc = " |" + categoryDesc + "| ";
                            }
                            info_pane.setText(curPoi.getResolvedName() + categoryDesc + distanceString, 1);
                            this.mEnabledInfoTxt = true;
                        }
                    }
                }
                else
                {
                    // A null list makes draw return early and makes getClickedPoiIndex find
                    // nothing.
                    mViewPoints = null;
                }
                // Clears slot 1 only when nothing is selected and this pane wrote the current
                // text.
                if (mCurrentNaviPointIdx < 0)
                {
                    if (info_pane != null && mEnabledInfoTxt)
                    {
                        info_pane.setText(null, 1);
                        this.mEnabledInfoTxt = false;
                    }
                }

                // Repaints even when no POI was selected, so a removed selection disappears from
                // the screen.
                Application.getInstance().getMap().repaintApp();
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a null collection, is logged and the pane keeps whatever
                // state it had reached.
                Log.logErrorNoUi("PoiDrawingPane.iniAnchor", ex);
            }
        }

        public override bool draw(Graphics g)
        {
            // -1 tells the full overload to use the current map anchors.
            return draw(g, -1, -1);
        }

        public override bool isReticleEnabled()
        {
            return Application.getInstance().getMap() != null && 
                Application.getInstance().getMap().isReticleEnabled();
        }

        public virtual bool isDestinationPointSet()
        {
            return Application.getInstance().getTrack() != null &&
                Application.getInstance().getTrack().isDestinationPointSet();
        }

        /// <summary>
        /// Returns false on every path. An ax of -1 selects the map anchors, and ay is replaced
        /// only in that case.
        /// </summary>
        public virtual bool draw(Graphics g, int ax, int ay)
        {
            if (Platform.Instance.isIphone())
            {
                // Change Graphics so we can draw poi and name in "raw" coordinates, without taking drawingScale into account.
                // E.g. Necessary to get pois to scale properly while zoomed.
                g = this.getScaledGraphics(g);
            }

            if (ax == -1)
            {
                ax = MapComponentAdapter.getXAnchor();
                ay = MapComponentAdapter.getYAnchor();
            }
            //handle null - start app problem
            if (mViewPoints == null)
                return false;
            try
            {
                int count = mViewPoints.size();
                if (count == 0)
                    return false;
                // The array from getAllElements is indexed with the same positions as mViewPoints.
                object[] points = mViewPoints.getAllElements();
                GraphicsEx.setAntiAlias(g, true);
                g.setColor(unchecked((int)0xFFFFFFFF));
                Poi currentPoi = null;
                if (mCurrentNaviPointIdx >= 0 && mCurrentNaviPointIdx < count)
                {
                    currentPoi = (Poi)points[mCurrentNaviPointIdx];
                }
                // Drawn from last to first, so lower-index POIs land on top. The selected one is
                // skipped here and drawn afterwards so it is always on top.
                for (int i = count - 1; i >= 0; i--)
                {
                    Poi item = (Poi)points[i];
                    if (item != currentPoi)
                    {
                        // Positions are passed relative to the anchor, and drawPoi turns them into
                        // screen coordinates.
                        this.drawPoi(g, false, item.getOverallChildCount(), item.getIconName(),
                                item.getPosition().mPixelPosX - ax, item.getPosition().mPixelPosY - ay, item.isDisabled());
                    }
                }
                if (currentPoi != null)
                {
                    this.drawPoi(g, true, currentPoi.getOverallChildCount(), currentPoi.getIconName(),
                            currentPoi.getPosition().mPixelPosX - ax, currentPoi.getPosition().mPixelPosY - ay, currentPoi.isDisabled());
                }
            }
            catch (System.Exception ex)
            {
                Log.logErrorNoUi("PoiDrawingPane.draw " + ExceptionEx.getMessage(ex), ex);
            }
            finally
            {
                // Antialiasing is switched back off even when drawing throws or returns early
                // inside the try.
                GraphicsEx.setAntiAlias(g, false);
            }
            return false;
        }

        /// <summary>
        /// Draws a filled 4 dp circle with alpha 0x90 at the point, then restores white for later
        /// drawing.
        /// </summary>
        public virtual void drawPoiCluster(Graphics g, int px, int py, int count)
        {
            // Basic ver.

            g.setColor(unchecked((int)0x901E2E77));
            g.fillCircle(px, py, javax.microedition.midlet.MIDlet.dpToPx(4));
            g.setColor(unchecked((int)0xFFFFFFFF));
        }

        /// <summary>
        /// Image cached on the first POI that passes the box test; its size and offsets serve for
        /// every later box test and for the tap offset in getClickedPoiIndex.
        /// </summary>
        public Image mPoiImage = null;
        public int mPoiImageOffsetX = 0;
        public int mPoiImageOffsetY = 0;
        public float[] tmpPoint = null;

        /// <summary>
        /// Returns whether the POI was drawn. A selected POI is drawn even when it falls outside
        /// the clipping box.
        /// </summary>
        public virtual bool drawPoi(Graphics g, bool selected, int childCount, String poiIconName, int px, int py, bool isDisabled)
        {
            bool drawn = false;

            // from relative to absolute coords
            mXY[0] = px;
            mXY[1] = py;
            // Converts the anchor-relative position to screen coordinates in the shared buffer.
            transform(mXY);
            px = mXY[0];
            py = mXY[1];

            // need to add image width and height to calcs - otherwise it appears as if images are not drawn across screen boundaries.
            
            int imageW = 0;
            int imageH = 0;
            if (mPoiImage != null)
            {
                imageW = mPoiImage.getWidth();
                imageH = mPoiImage.getHeight();
            }
            // Have to recalc imageOffsets - otherwise it appears as if images are not drawn across screen boundaries.
            int imageX = px - mPoiImageOffsetX;
            int imageY = py - mPoiImageOffsetY;

            // Before mPoiImage is cached, its width, height and offsets are 0, so the test covers
            // only the point itself. Afterwards, an image partly on screen still passes, for
            // example one whose left edge is 10 px left of the box but whose width reaches inside
            // it.
            if (((imageX + imageW) > mDrawBoxStartX &&
                    (imageY + imageH) > mDrawBoxStartY &&
                        imageX < mDrawBoxEndX &&
                            imageY < mDrawBoxEndY) || selected)
            {
                // Loads the cached image on first use. The fallback point marker is anchored at
                // its centre, while a POI icon is anchored at 90% of its height, near its bottom.
                if (mPoiImage == null)
                {
                    mPoiImage = Icons.getPoiIcon(null, false, isDisabled);
                    if (mPoiImage == null)
                    {
                        mPoiImage = MapSymbols.POINT_RED;
                        mPoiImageOffsetX = mPoiImage.getWidth() / 2;
                        mPoiImageOffsetY = mPoiImage.getHeight() / 2;
                    }
                    else
                    {
                        mPoiImageOffsetX = mPoiImage.getWidth() / 2;
                        mPoiImageOffsetY = (int)(mPoiImage.getHeight() * 0.9);
                    }
                }

                // Points with more than one child are drawn as a cluster dot instead of an icon.
                if (childCount > 1)
                {
                    drawPoiCluster(g, px, py, childCount);
                }
                else
                {
                    // Poi has one child only.
                    Image imageClusterIcon = Icons.getPoiIcon(poiIconName, selected, isDisabled);
                    // start point
                    GraphicsEx.setScalingCenter(g, px, py);
                    // The icon is rotated by mRotationAngle about the POI point and placed using
                    // the cached image's offsets, not offsets from this icon.
                    g.drawImageRotated(imageClusterIcon, imageX, imageY, px, py, mRotationAngle);
                }
                drawn = true;
            }
            // Runs for every call, whether or not anything was drawn.
            GraphicsEx.clearScalingCenter(g);
           
            return drawn;
        }

        public override String getTxt()
        {
            return "";
        }

        public override int keyAction(int key, int key_code)
        {
            return 0;
        }

        public virtual PoiCollection getTrack()
        {
            return mPoiTrack;
        }

        public override bool useMapAnchor()
        {
            return false;
        }

        // WAYPOINT INTERACTION ----------------------------------------------------

        public virtual bool isWaypointWithinReach(int distance_square_px)
        {
            if (MapComponentAdapter.mNavYOffset != 0)
            {
                // EXPERIMENTAL waypoint scroll navigation
                return false;
            }
            if (distance_square_px < 40 * 40)
            {
                return true;
            }
            double pixelMeterFactor = 1d;
            if (MapComponentAdapter.mDesc != null)
            {
                pixelMeterFactor = MapComponentAdapter.mDesc.getDetail().mPixelMeterFactor;
            }
            int distance_square_m = (int)(distance_square_px * pixelMeterFactor * pixelMeterFactor);
            return distance_square_m <= this.mWaypointDistanceM;
        }

        /// <summary>
        /// With a document URL, opens it asynchronously and returns true. Otherwise shows the name
        /// and coordinate in an info box and returns false, as it also does for null or on error.
        /// </summary>
        public static bool requestShowWaypoint(Poi poi)
        {
            try
            {
                if (poi != null)
                {
                    String url = poi.getDocumentUrl();
                    if (url != null)
                    {
                        pelvabex.gui.doc.Document.buildAndShowDocumentAsync(url,
                                            1, null, "");
                        return true;
                    }
                    else
                    {
                        pelvabex.gui.AlertBox.showInfo2(poi.getResolvedName(), CoordinateUtil.toTab(poi.getPosition().getCoordinate()));
                    }
                }
            }
            catch (System.Exception t)
            {
                Log.logErrorNoUi(StringTable.mError_0150, t);
            }
            return false;
        }

        public virtual bool requestShowWaypoint()
        {
            return requestShowWaypoint(this.getCurrentWaypoint());
        }

        /// <summary>
        /// Any menu selection shows the current waypoint; the context argument is not read.
        /// </summary>
        public virtual void onMenuItemSelected(Object context)
        {
            requestShowWaypoint();
        }

        //----------------------------------------------------------------

        public override bool pointerPressed(int x, int y)
        {
            // Saves the hit index for pointerClicked, which relies on this press having run first.
            mPoiIndexForPointerPressed = this.getClickedPoiIndex(x, y);
            // We have to return true in this method, otherwise
            // all the 'drag' and single click events will
            // not be delivered to us while the pointer is down.
            return (mPoiIndexForPointerPressed >= 0);
        }

        public virtual bool pointerClicked(int x, int y)
        {
            int idx = mPoiIndexForPointerPressed;
            if (idx >= 0)
            {
                Poi selectedPoi = (mViewPoints.elementAt(idx));
                // Waypoint metainfo contains the tour (TrackItem) which
                // corresponds to the waypoint.
                Object meta = selectedPoi.getMetaInfo();
                // For an enabled POI whose meta info is a TrackItem, a tour download is started
                // before the info is shown.
                if (!selectedPoi.isDisabled() && meta != null && meta is TrackItem)
                {
                    // Make sure the tour (TrackItem) gets downloaded.
                    TourUtil.Instance.downloadTourAsync((TrackItem)meta, false);
                }

                mCurrentNaviPointIdx = idx;
                // Selects the tapped POI and shows it together with the POIs near it.
                Application.getInstance().getGui().showPoiInfo(findNearPois(mViewPoints.elementAt(idx)), false);
                mPoiIndexForPointerPressed = 0;

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the POIs before the first cluster whose calcDis from the given POI, multiplied
        /// by the map scale, is under (15 dp) squared; that includes the POI itself. Returns null
        /// for a missing POI or position.
        /// </summary>
        public virtual VectorNS<Poi> findNearPois(Poi poi)
        {
            PoiCollection pc = new PoiCollection();

            int scale = this.getScale();
            int xAnchor = MapComponentAdapter.getXAnchor();
            int yAnchor = MapComponentAdapter.getYAnchor();

            if (poi != null && poi.getPosition() != null)
            {
                int theX = poi.getPosition().mPixelPosX - xAnchor;
                int theY = poi.getPosition().mPixelPosY - yAnchor;

                int rad_man = javax.microedition.midlet.MIDlet.dpToPx(15);
                int rad = rad_man * rad_man;

                for (int i = 0; i < mViewPoints.size(); i++)
                {
                    Poi p = (mViewPoints.elementAt(i));
                    if(p.getType() == MapObject.MetaType.POICLUSTER)
                    {
                        break;
                    }
                    if (MathUtil.calcDis(theX, theY, p.getPosition().mPixelPosX - xAnchor, p.getPosition().mPixelPosY - yAnchor) * scale < rad)
                    {
                        pc.addPoi(p);
                    }
                }
                return pc.getPois();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the tap into unscaled space around the screen centre: at scale 2 on a 480 px wide
        /// screen, x 300 gives (300 + 240) / 2 = 270. POI positions are made anchor-relative,
        /// multiplied by the drawing scale on iPhone and shifted up by half the cached icon height.
        /// Returns the nearest POI index, or -1.
        /// </summary>
        public virtual int getClickedPoiIndex(int x, int y)
        {
            int minIndex = -1;
            // Test against maximum possible distance.
            int minDis = int.MaxValue;
            int scale = this.getScale();
            int xAnchor = getScreenWidth() / 2;
            int yAnchor = getScreenHeight() / 2;
            int pickX = (x - xAnchor * (1 - scale)) / scale;
            int pickY = (y - yAnchor * (1 - scale)) / scale;

            float ratio = 1;
            if (Platform.Instance.isIphone())
            {
                ratio = getDrawingScaleImpl();
            }

            // Move up by half the height of the poi icon to compensate for the pick height
            int ro = 0;
            if (this.mPoiImage != null)
            {
                ro = -1 * this.mPoiImage.getHeight() / 2 / scale;
            }
            for (int i = 0; mViewPoints != null && i < mViewPoints.size(); i++)
            {
                Poi p = (mViewPoints.elementAt(i));
                if(p.getType() == MapObject.MetaType.POICLUSTER)
                {
                    break;
                }
                int PointX = (int)((p.getPosition().mPixelPosX - MapComponentAdapter.getXAnchor()) * ratio);
                int PointY = (int)((p.getPosition().mPixelPosY - MapComponentAdapter.getYAnchor()) * ratio + ro);
                int distance = MathUtil.calcDis(pickX, pickY, PointX, PointY);
                if (distance < minDis)
                {
                    minDis = distance;
                    minIndex = i;
                }
            }
            // All arithmetic is integer, so a 60 px threshold at scale 2 gives 30 * 30 = 900.
            int radius = (this.mClickRadiusSquareThreshold / scale) * (this.mClickRadiusSquareThreshold / scale);
            if (minDis < radius)
            {
                return minIndex;
            }
            else
            {
                return -1;
            }
        }

        public virtual void refreshPois(bool allowNet)
        {
            // Reloads through the provider via initAnchor.
            this.initAnchor();
        }
        /// <summary>
        /// Maps stored size 0, 1 or 2 to 0.75, 1 or 1.25; any other value, or an exception, gives
        /// 0.
        /// </summary>
        public static double getPoiScale()
        {
            double result = 0;
            try
            {
                switch (PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_POI_SIZE))
                {
                    case 0:
                        result = 0.75;
                        break;
                    case 1:
                        result = 1;
                        break;
                    case 2:
                        result = 1.25;
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ExceptionEx.printStackTrace(ex);
            }
            return result;
        }

        public override void moveAnimationFinished()
        {
            // Reloads POIs once the map stops moving, so selection and drawing follow the new
            // position.
            initAnchor();
        }
    }
}
