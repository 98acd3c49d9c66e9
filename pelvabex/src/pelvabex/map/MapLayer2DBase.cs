/*
 * Shows a 2D map layer on a canvas. It opens a single map or an atlas descriptor into one Map
 * instance and builds the track, trace, POI and reticle panes around it. It routes GPS updates,
 * pointer and key input, zoom and rotation to those parts. openMap guards each open with lockOpen
 * and closes the previous map before it positions the new one and applies the scale. close and
 * setTrackInternal wait, under the instance lock, for location updates still counted in
 * mThCounter. onPaint draws the map, tracks, POIs, reticle and selection rectangle in layers,
 * rotating and scaling graphics that implement IGraphicsEx. The nested classes provide the timer,
 * animations and zoom threads, and each calls back into the layer through its Outer reference.
 */
namespace pelvabex.map
{

	using ExceptionEx = System.ExceptionEx;

	using Runnable = java.lang.Runnable;
	using StringBuffer = java.lang.StringBuffer;
	using RuntimeException = java.lang.RuntimeException;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using InterruptedException = java.lang.InterruptedException;
	using Timer = java.util.Timer;
	using TimerTask = java.util.TimerTask;
	using Coordinate = shared.valderen.location.Coordinate;
	using ILocation = shared.valderen.location.ILocation;
	using ILocationListener = shared.valderen.location.ILocationListener;
	using ILocationProvider = shared.valderen.location.ILocationProvider;
	using ICanvasLayer = pelvabex.gui.ICanvasLayer;
	using ILayerPos = shared.valderen.microedition.lcdui.ILayerPos;
	using IGraphicsEx = shared.valderen.microedition.lcdui.IGraphicsEx;
	using Graphics = javax.microedition.lcdui.Graphics;
	using Image = javax.microedition.lcdui.Image;
	using Ticker = javax.microedition.lcdui.Ticker;
	using GraphicsEx = valderen.gui.GraphicsEx;
	using Platform = valderen.platform.Platform;
	using MapDescriptor = pelvabex.map.descriptor.MapDescriptor;
	using MapDescriptorBase = pelvabex.map.descriptor.MapDescriptorBase;
	using MapAtlas = pelvabex.map.descriptor.MapAtlas;
	using Track = shared.valderen.track.Track;
	using TrackPoint = shared.valderen.track.TrackPoint;
	using TrackUtil = pelvabex.track.TrackUtil;
	using IMapDescriptor = shared.valderen.map.IMapDescriptor;
	using MapUtil = shared.valderen.map.MapUtil;
	using StringTable = shared.valderen.lang.StringTable;
	using Log = shared.valderen.util.Log;
	using MathUtil = shared.valderen.util.MathUtil;
	using StringHelper = shared.valderen.util.StringHelper;
	using Executor = pelvabex.util.Executor;
	using AffineTransform = pelvabex.util.AffineTransform;
	using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
	using ThreadLight = pelvabex.util.ThreadLight;
	using Compass = pelvabex.location.Compass;
	using GpsTimer = pelvabex.location.GpsTimer;
	using LocationProvider = pelvabex.location.LocationProvider;
	using PoiProvider = pelvabex.poi.PoiProvider;
	using LastLocationEntry = pelvabex.history.LastLocationEntry;
	using CanvasLayer = pelvabex.gui.CanvasLayer;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using AlertBox = pelvabex.gui.AlertBox;
	using Animation = pelvabex.gui.Animation;
	using LayerCanvas = pelvabex.gui.LayerCanvas;
	using Component = pelvabex.gui.Component;
	using Application = pelvabex.apps.common.Application;
	using IGui = pelvabex.apps.common.IGui;
	using IMap = pelvabex.apps.common.IMap;
	using SetLocationReason = pelvabex.apps.common.SetLocationReason;
	using ITrackEditListener = pelvabex.track.ITrackEditListener;
	using ITrackDrawingSettingsHost = pelvabex.track.ITrackDrawingSettingsHost;
	using Map = platform.map.Map;

	/// <summary>
	/// Canvas that displayes the map.
	/// </summary>
	public abstract class MapLayer2DBase : CanvasLayer, IMapLayer, ILocationListener, ICanvasLayer, ILayerPos, IMap, IMapComponentHost
	{

		public TrackDrawingPane mTrackDisplay;
		public PoiDrawingPane mPoiDisplay;
		public TrackPane mTrackPane;
		public MapRectangle mMapSelectionRectangle;
		public bool mBeforeRectPoisState;
		public ReticlePane mReticlePane;
		public ReticlePaneStateController mReticleController;
		public Map mMap;
		public Logo mMapBg;
		/// <summary>
		/// Drawing scale that setDrawingScale pushes to the map and to every pane that exists at
		/// that moment; it starts at 1.
		/// </summary>
		public float mDrawingScale;
		public bool mValidDataExists;
		/// <summary>
		/// Starts true and is cleared only at the end of a successful openMapNoLock; most input
		/// handlers and locationUpdated return early while it is set.
		/// </summary>
		public bool mClosed;
		public bool mPaused;
		public bool mFilterBitmap;
		/// <summary>
		/// Last known coordinate. setLocation(Coordinate) and GPS fixes inside the map write it,
		/// and so does getLocation while the reticle is off.
		/// </summary>
		public Coordinate mCurrentPoint;
		public MapDescriptorBase mDescBase;
		public MapDescriptor mDesc;
		/// <summary>
		/// Number of locationUpdated calls in progress, on platforms where isIphone() is false.
		/// close and setTrackInternal wait for it to reach zero, and after the wait limit they
		/// force it to zero.
		/// </summary>
		public int mThCounter;
		/// <summary>
		/// Can be used in inner classes => 
		/// variable This is more convenient than 'MapCanvas.this'.
		/// </summary>
		public MapLayer2DBase This;
		/// <summary>
		/// While true, locationUpdated returns before touching any state; setTrackInternal sets it
		/// during its work.
		/// </summary>
		public bool mNoLocUpdate;

		/// <summary>
		/// Set when a drag travels far or when the reticle is toggled; pointerReleased consumes it
		/// and then treats the release as the end of a scroll rather than a tap.
		/// </summary>
		public bool mIngnorReleased;
		/// <summary>
		/// Set by the two-finger handlers and cleared on the next single press, so the release that
		/// ends a pinch does not turn the reticle off.
		/// </summary>
		public bool mIngnorReleased2;

		/// <summary>
		/// Re-entrancy guard for immediatelyRepaint; while it is true, nested calls do nothing.
		/// </summary>
		public bool exit;
		public float[] mScales;
		public int[] mLastReleasedLocation;
		/// <summary>
		/// Reused by each getLocationPixel call, so a caller's array is overwritten by the next
		/// call.
		/// </summary>
		public int[] mXYPos;

		/// <summary>
		/// Open-in-progress flag swapped by lockOpen; while it is set, openMap returns false and
		/// keyPressed swallows keys.
		/// </summary>
		public bool mDuringOpen;
		public Timer mKeyTimer;
		public KeyTask mKeyTask;
		/// <summary>
		/// Prevents a second move or set-location animation from starting; animation release and
		/// pointerPressed clear it.
		/// </summary>
		public bool mInSetLocationAnimation;

		public bool mGpsOutOfRangeSet;

		public IGui mGui;
		/// <summary>
		/// -1 means no rotation animation is running; otherwise it is the angle, in degrees, that
		/// onPaint passes to setRotationCentered.
		/// </summary>
		public float mAnimateRotation;
		public int mCurrentRotation;
		/// <summary>
		/// Angle for which mRotationTrans and mRotationTrans0 were last built; initRotationTrans
		/// compares it with mCurrentRotation.
		/// </summary>
		public int mTransRotation;
		/// <summary>
		/// Track heading computed in onPaint; -1 when there is no track direction to follow.
		/// </summary>
		public int mTrackAngle;
		public int mPreOrientationMode;
		public int mLastProviderState;
		/// <summary>
		/// Power-of-two pre-scale of the open atlas. setScale multiplies it into every scale, and
		/// getScaleBase divides it out.
		/// </summary>
		public int mMapScale;

		public ITrackEditListener mTrackEditListener;

		/// <summary>
		/// Rotates pointer positions about the canvas centre, mapping screen points into unrotated
		/// map space.
		/// </summary>
		public AffineTransform mRotationTrans;
		/// <summary>
		/// Same angle as mRotationTrans but about the origin, so it rotates offset vectors such as
		/// fling deltas rather than points.
		/// </summary>
		public AffineTransform mRotationTrans0;
		public GestureDetector mGestureDetector;
		public bool mPreventEnableReticleOnce;
		public bool mSetNorth;
		public object mObj;
		public int mAg;
		/// <summary>
		/// Callback handed to mMapBg; when run it hides the background logo and repaints.
		/// </summary>
		public Runnable mBgDelay;
		public bool mRotateIsRunning;
		public Track mCurrentlyRecordingTrack;

		public abstract bool isDetailScale();

		/// <summary>
		/// Defaults used before the constructor body runs; mClosed starts true, so the layer
		/// reports itself closed until a map is opened.
		/// </summary>
		private void InitializeInstanceFields()
		{
			mDrawingScale = 1f;
			mClosed = true;
			mThCounter = 0;
			This = this;
			exit = false;
			mLastReleasedLocation = new int[2];
			mXYPos = new int[2];
			mDuringOpen = false;
			mAnimateRotation = -1f;
			mTrackAngle = -1;
			mMapScale = 1;
			mRotationTrans = new AffineTransform();
			mRotationTrans0 = new AffineTransform();
			mGestureDetector = new GestureDetector(this);
			mPreventEnableReticleOnce = false;
			mObj = new object();
			mBgDelay = new BgDelayRunnable(this);
		}

		/// <summary>
		/// Returns the edit listener only if it also implements ITrackDrawingSettingsHost;
		/// otherwise it returns null.
		/// </summary>
		public virtual ITrackDrawingSettingsHost getTrackDrawingSettingsHost()
		{
			if (!(mTrackEditListener is ITrackDrawingSettingsHost))
			{
				return null;
			}
			return (ITrackDrawingSettingsHost) mTrackEditListener;
		}

		public virtual void repaintMap()
		{
			this.repaint();
		}

		public virtual void setProgressTicker(string text)
		{
			// The ticker is set through GuiMaster.callSerially rather than directly; a null text
			// removes the ticker.
			GuiMaster.callSerially(new TickerRunnable(this.mCanvas, text));
		}

		/// <param name="listener"> </param>
		/// <param name="track"> If track is null, then it is a new track. </param>
		public virtual void setTrackEditListener(ITrackEditListener listener, Track track)
		{
			// A non-null listener makes the track pane editable; a null listener binds the track
			// read-only.
			mTrackEditListener = listener;

			if (listener != null)
			{
				setTrackInternal(track, false, true);
			}
			else
			{
				setTrackInternal(track, false, false);
			}
		}

		public virtual ITrackEditListener getTrackEditListener()
		{
			return mTrackEditListener;
		}

		public virtual void setNorth()
		{
			// One-shot request: the next onPaint draws with rotation 0 and clears the flag.
			mSetNorth = true;
			repaint();
		}

		/// <summary>
		/// When finish is true, editing ends. Otherwise the given point is moved to the pixel at
		/// the current map centre. Both paths re-anchor the panes and repaint.
		/// </summary>
		public virtual void onEditTrackChanged(TrackPoint tp, bool finish)
		{
			if (finish)
			{
				mTrackPane.finishTrackEditing();
			}
			else if (tp != null)
			{
				int x = mMap.getXLocation();
				int y = mMap.getYLocation();
				tp.setPixelXYPos(x, y);
			}

			if (mTrackPane != null)
			{
				mTrackPane.initAnchor();
			}

			if (mPoiDisplay != null)
			{
				mPoiDisplay.initAnchor();
			}
			repaintMap();
		}

		/// <summary>
		/// Sets up the size, symbols, background logo and reticle before any map exists; the map
		/// and the track and POI panes are created later, on the first openMapNoLock.
		/// </summary>
		public MapLayer2DBase(IGui gui)
		{
			InitializeInstanceFields();

			requestAttachNativePainter();

			mGui = gui;
			mKeyTimer = new Timer();
			int h = this.getHeight();
			int w = this.getWidth();
			// Sizes already stored in MapComponentAdapter take precedence over the canvas size.
			// For example, a stored height of 480 wins over a canvas height of 0.
			h = MapComponentAdapter.mHeight > 0 ? MapComponentAdapter.mHeight : h;
			w = MapComponentAdapter.mWidth > 0 ? MapComponentAdapter.mWidth : w;
			MapComponentAdapter.init(w, h, null);
			MapSymbols.init(Platform.Instance.getMapSymbolsSize(w, h));

			mMapBg = new MapBgLogo("l_logo.png", null, w, h, this);
			mReticlePane = new ReticlePane(this);
			// The controller comes from a virtual factory, so subclasses can supply their own
			// reticle behaviour.
			mReticleController = createReticlePaneStateController();
			Compass.setGeomagnetic(false);
		}

		/// <summary>
		/// While a selection rectangle is active, POIs are switched off, and their previous state
		/// is remembered in mBeforeRectPoisState. Clearing the rectangle turns them back on only if
		/// they had been enabled.
		/// </summary>
		public virtual void setMapSelectionRectangle(MapRectangle mapRectangle)
		{
			if (mapRectangle != null)
			{
				mBeforeRectPoisState = PoiProvider.getInstance().getPoisEnabled();
				PoiProvider.getInstance().setPoisEnabled(false);
				mPoiDisplay.initAnchor();
				mapRectangle.setDrawingScale(mDrawingScale);
				mapRectangle.start();
			}
			else if (mBeforeRectPoisState)
			{
				PoiProvider.getInstance().setPoisEnabled(mBeforeRectPoisState);
				mPoiDisplay.initAnchor();
			}

			mMapSelectionRectangle = mapRectangle;
		}

		public virtual void createSelectionRectange(bool download)
		{
			// SelectionRectangle sends its download, delete and cancel callbacks back to
			// doRectDownload, doRectDelete and setMapSelectionRectangle(null).
			setMapSelectionRectangle(new SelectionRectangle(this, download, this));
		}

		/// <summary>
		/// Stores the scale and forwards it to each component that is not null; the selection
		/// rectangle also receives it when it is started in setMapSelectionRectangle.
		/// </summary>
		public virtual void setDrawingScale(float scale)
		{
			this.mDrawingScale = scale;
			if (mMap != null)
			{
				mMap.setDrawingScale(scale);
			}
			if (mTrackPane != null)
			{
				mTrackPane.setDrawingScale(scale);
			}
			if (mTrackDisplay != null)
			{
				mTrackDisplay.setDrawingScale(scale);
			}
			if (mPoiDisplay != null)
			{
				mPoiDisplay.setDrawingScale(scale);
			}
			if (mMapSelectionRectangle != null)
			{
				mMapSelectionRectangle.setDrawingScale(scale);
			}
		}

		public virtual bool isOpen()
		{
			// Open means a current descriptor exists and the closed flag is clear; close sets
			// mDesc to null.
			return mDesc != null && !mClosed;
		}

		public override bool isClosed()
		{
			return !isOpen();
		}

		public virtual MapDescriptorBase getMapDescriptor()
		{
			return mDescBase;
		}

		public virtual MapDescriptorBase[] getOpenedMaps()
		{
			return new MapDescriptorBase[] {mDescBase};
		}

		public virtual void repaintApp()
		{
			this.repaint();
		}

		public virtual void refreshApp()
		{
		}

		public virtual void refreshApp(int col, int row)
		{
		}

		/// <summary>
		/// Returns null when the layer is closed or loc is null; otherwise it returns the
		/// descriptor's containsPosition result, which locationUpdated uses as its inside-the-map
		/// test.
		/// </summary>
		public virtual int[] getValidPosition(Coordinate loc)
		{
			if (mClosed || loc == null)
			{
				return null;
			}
			return mDesc.containsPosition(loc);
		}

		/// <summary>
		/// Tries the pixel position first and falls back to the coordinate when the pixel call
		/// returns false, which also covers a caught exception.
		/// </summary>
		public virtual void setLocation(int[] xy, Coordinate point)
		{
			if (!setLocation(xy))
			{
				setLocation(point);
			}
		}

		/// <summary>
		/// The reticle controller hears the reason before the map moves. POI anchors are reset only
		/// for a non-null reason, and POIs are refreshed without network access.
		/// </summary>
		public virtual void setLocationWithReason(SetLocationReason reason, Coordinate point)
		{
			mReticleController.onSetLocationWithReason(reason);
			setLocationAnimated(point);
			if (reason != null)
			{
				if (mPoiDisplay != null)
				{
					mPoiDisplay.initAnchor();
				}
			}
			refreshPois(false);
			mGui.setInfoPaneLocation(point);
			repaint();
		}

		public virtual void setLocationAnimated(Coordinate point)
		{
			// Jumps without animation here; the method is virtual, so subclasses may animate.
			setLocation(point);
		}

		public virtual int[] setLocation(Coordinate point)
		{
			try
			{
				// The point is stored even when no map exists yet. The method returns the map's
				// pixel result, or null when there is no map or the call threw (the exception is
				// logged).
				mCurrentPoint = point;
				if (mMap != null)
				{
					return mMap.setLocation(point);
				}
			}
			catch (System.Exception e)
			{
				Log.logError(StringTable.mError_0060, e);
			}
			return null;
		}

		public virtual bool setLocation(int[] p)
		{
			try
			{
				// p must hold x and y at indexes 0 and 1; any exception, including a missing map,
				// is logged and reported as false.
				return mMap.setLocation(p[0], p[1], false);
			}
			catch (System.Exception e)
			{
				Log.logError(StringTable.mError_0060, e);
			}

			return false;
		}

		/// <summary>
		/// With the reticle off, a valid map centre replaces mCurrentPoint. With it on, the stored
		/// point is returned unchanged, so the reticle position wins over where the map was
		/// scrolled.
		/// </summary>
		public virtual Coordinate getLocation()
		{
			if (mMap != null)
			{
				Coordinate c = mMap.getLocation();
				if (!mReticleController.isReticleEnabled() && c != null && c.isValid())
				{
					mCurrentPoint = c;
				}
			}
			return mCurrentPoint;
		}

		public virtual Coordinate getMapLocation()
		{
			if (mMap != null)
			{
				// Unlike getLocation, returns the raw map centre and never updates mCurrentPoint.
				return mMap.getLocation();
			}
			return null;
		}

		/// <summary>
		/// The rectangle corners are read while building the DeletePreloader, before the rectangle
		/// is cleared; after clearing, getRectLocation would give two nulls. The cast requires the
		/// opened map to be a MapAtlas.
		/// </summary>
		public virtual void doRectDelete()
		{
			// Passing false only repaints; the rectangle is actually removed by
			// setMapSelectionRectangle(null) at the end.
			enableRectDelete(false);
			// The standard HTTP progress listener stays off until the preloader's hide turns it
			// back on.
			mGui.disableHttpStandardProgresssListener(true);
			GuiMaster.getDefaultDisplay().setCurrent(new DeletePreloader(this.getRectLocation(), (MapAtlas) this.getOpenedMap(), false, this));
			setMapSelectionRectangle(null);
		}

		public virtual void enableRectDelete(bool f)
		{
			if (f)
			{
				createSelectionRectange(false);
			}
			repaint();
		}

		public virtual void enableRectDownload(bool f)
		{
			if (f)
			{
				createSelectionRectange(true);
			}
			repaint();
		}

		public virtual void doRectDownload()
		{
			enableRectDownload(false);
			mGui.disableHttpStandardProgresssListener(true);
			// Same sequence as doRectDelete but with a DownloadPreloader; the corners are captured
			// before the rectangle is dropped.
			GuiMaster.getDefaultDisplay().setCurrent(new DownloadPreloader(this.getRectLocation(), (MapAtlas) this.getOpenedMap(), true, this));
			setMapSelectionRectangle(null);
		}

		public virtual bool hasRect()
		{
			return mMapSelectionRectangle != null;
		}

		/// <summary>
		/// Always returns a two-element array of top-left and bottom-right, with both entries null
		/// when no rectangle exists.
		/// </summary>
		public virtual Coordinate[] getRectLocation()
		{
			if (mMapSelectionRectangle != null)
			{
				return new Coordinate[]{mMapSelectionRectangle.getTopLeft(), mMapSelectionRectangle.getBootonRight()};
			}
			else
			{
				return new Coordinate[2];
			}
		}

		/// <summary>
		/// Fills the shared mXYPos array from the map's current pixel location; it needs mMap to
		/// exist.
		/// </summary>
		public virtual int[] getLocationPixel()
		{
			mXYPos[0] = mMap.getXLocation();
			mXYPos[1] = mMap.getYLocation();
			return mXYPos;
		}

		public virtual float getPixe2MeterFactor()
		{
			// Delegates to getPxToMeter, so it returns 0 when no map or location is known.
			return getPxToMeter();
		}

		public virtual bool hasValidLocation()
		{
			return mValidDataExists;
		}

		public virtual void setGpsOutOfMap(bool f, Coordinate c)
		{
			// Does nothing when the state has not changed, so repeated fixes do not rewrite info
			// pane slot 1.
			if (mGpsOutOfRangeSet == f)
			{
				return;
			}
			if (f)
			{
				mGui.setInfoPaneText(StringTable.mMapGpsPosOutOfMap, 1);
			}
			else
			{
				mGui.setInfoPaneText(null, 1);
			}
			mGpsOutOfRangeSet = f;
		}

		public virtual void locationUpdated(ILocationProvider provider, ILocation gps_information)
		{
			if (provider == null)
			{
				return;
			}
			// The provider's status alerts are checked before any early return, including when the
			// layer is closed.
			provider.ShowLocationProviderStatusAltertsChecked();

			Coordinate point = null;
			int state = provider.getState();

			if (gps_information != null)
			{
				point = gps_information.getLocation();
			}
			// A null point or a closed layer yields null here, so inside is false in both cases.
			int[] ret = getValidPosition(point);
			bool inside = (ret != null);

			// The position marker and mCurrentPoint follow every fix inside the map, even if this
			// call later returns early.
			if (inside)
			{
				mCurrentPoint = point;
				mMap.setPosition(mCurrentPoint);
			}

			// While closed, and with updates not suppressed, any out-of-map notice is cleared and
			// processing stops.
			if (!mNoLocUpdate && mClosed)
			{
				setGpsOutOfMap(false, null);
				return;
			}

			// Only one update is processed at a time. A call that arrives while the counter is
			// above zero is dropped rather than queued. When isIphone() is true the counter is
			// never raised, so nothing is dropped and close does not wait.
			lock (this)
			{
				if (mThCounter > 0 || mMap == null || mClosed || mNoLocUpdate)
				{
					return;
				}
				if (!Platform.Instance.isIphone())
				{
					mThCounter++;
				}
			}
			try
			{
				// The reticle controller sees every processed update, whatever the provider state.
				mReticleController.onLocationUpdated(state, inside, gps_information);

				switch (state)
				{
					// States 1 and 4 handle a fix; without a point they only fall through to the
					// state bookkeeping below.
					case 1:
					case 4:
						if (point != null)
						{
							mValidDataExists = inside;
							bool atl = mGui.isSatelliteEnabled();
							// The quality level goes to the track pane only while satellite
							// display is enabled in the GUI.
							if (atl)
							{
								mTrackPane.setLevel(gps_information.getQualityLevel());
							}

							if (!mValidDataExists)
							{
								setGpsOutOfMap(true, point);
							}
							else
							{
								setGpsOutOfMap(false, point);
							}

							// Location method 131072 shows the net-position text in slot 1. If the
							// previous provider state was 1, the break leaves the switch early and
							// skips the reticle positioning below, but mLastProviderState and the
							// repaint still run.
							bool xip = gps_information.getLocationMethod() == 131072;

							if (mValidDataExists)
							{
								if (atl)
								{
									string[] text = mGui.getInfoPaneText(1);
									if (xip)
									{
										if (mLastProviderState == 1)
										{
											break;
										}
										mGui.setInfoPaneText(StringTable.mMapCanvas_NetPos, 1);
									}
									else if (text != null && text[0].Equals(StringTable.mMapCanvas_NetPos))
									{
										mGui.setInfoPaneText(null, 1);
									}
								}
							}

							// Out of the map, the compass orientation is reset to 4 and the map is
							// updated.
							if (!mValidDataExists)
							{
								Compass.setOrientation(4);
								mMap.update();
							}

							// With the reticle on, the map follows the fix, pixel first. Flag 2 is
							// set unless flag 2 or flag 64 is already set.
							if (ret != null && mReticleController.isReticleEnabled())
							{
								int[] xy = ret;
								setLocation(xy, point);
								if (mPoiDisplay != null)
								{
									mPoiDisplay.initAnchor();
								}
								bool isNorth = GuiLayer.mPos.getFlag(2);
								bool isNone = GuiLayer.mPos.getFlag(64);
								if (!isNorth && !isNone)
								{
									GuiLayer.mPos.setFlag(2);
								}
							}
						}
						break;
					// States 2 and 3 both drop validity and the quality level; state 3 also resets
					// orientation and updates the map.
					case 2:
						setGpsOutOfMap(false, null);
						mValidDataExists = false;
						mTrackPane.setLevel(-1);
						break;
					case 3:
						setGpsOutOfMap(false, null);
						mValidDataExists = false;
						mTrackPane.setLevel(-1);
						Compass.setOrientation(4);
						mMap.update();
						break;
				}

				mLastProviderState = state;

				// While paused, state still changes but no repaint is requested.
				if (!mPaused)
				{
					repaint();
				}

			}
			catch (RuntimeException e)
			{
				// The exception is rethrown after the finally block below still runs.
				throw e;
			}
			finally
			{
				// notify wakes a thread waiting in close or setTrackInternal for the counter to
				// fall to zero.
				if (!Platform.Instance.isIphone())
				{
					lock (this)
					{
						mThCounter--;
						notify();
					}
				}
			}
		}

		public virtual int getPriority()
		{
			return 0;
		}

		public virtual void setTrackEditable(bool e)
		{

		}
		public virtual void setMode(int mode, int value)
		{
		}

		public virtual int getMode(int mode)
		{
			return 0;
		}

		public virtual void setDateTimeUTC(int year, int month, int day, int hour, int minute)
		{

		}

		public virtual bool open3D()
		{
			return false;
		}

		public virtual bool close3D()
		{
			return false;
		}

		public virtual void setAirway(TrackPoint tp, bool always)
		{
			if (tp == null)
			{
				setAirway(0, 0, always, 0, 0);//might clear airway
				return;
			}
			// The point's own pixel position is used both as the current position and as the next
			// position.
			setAirway(tp.mPixelPosX, tp.mPixelPosY, always, tp.mPixelPosX, tp.mPixelPosY);
		}

		public virtual void setAirway(int x, int y, bool always, int xNext, int yNext)
		{
			// Without a map the call has no effect.
			if (mMap != null)
			{
				mMap.setAirway(x, y, always, false, xNext, yNext);
			}
		}

		public virtual bool isReticleEnabled()
		{
			return mReticleController != null && mReticleController.isReticleEnabled();
		}

		public virtual void setTrack(Track track)
		{
			setTrackInternal(track, false, false);
		}

		public virtual bool isTrackEditable()
		{
			return mTrackPane != null && mTrackPane.isEditable();
		}

		public virtual int getCurrentMapIdx()
		{
			if (mDescBase is MapAtlas)
			{
				return ((MapAtlas) mDescBase).getCurrentMapIdx();
			}
			else
			{
				return 0;
			}
		}

		public virtual MapDescriptor getOpenedMapZoom()
		{
			return mDesc;
		}

		public virtual MapDescriptorBase getOpenedMap()
		{
			return mDescBase;
		}

		public virtual MapDescriptorBase getOpenedSkinMap()
		{
			return getOpenedMap();
		}

		public virtual void startKeyTask(int key, int delay)
		{
			startKeyTask(key, delay, 25);
		}

		public virtual void startKeyTask(int key)
		{
			// Only one key task exists at a time; further starts are ignored until stopKeyTask.
			// This overload marks the task as keyboard driven, with no delay and a 25 period.
			if (mKeyTask == null && mKeyTimer != null)
			{
				mKeyTask = new KeyTask(key, 0, 25, true, this);
			}
		}

		public virtual void startKeyTask(int key, int delay, int period)
		{
			// Tasks made here are not keyboard tasks, so in KeyTask.run a key other than 1 only
			// turns the reticle off; it never scrolls the map.
			if (mKeyTask == null && mKeyTimer != null)
			{
				mKeyTask = new KeyTask(key, delay, period, this);
			}
		}

		public virtual bool stopKeyTask()
		{
			// Returns whether the task had run at least once, which lets pointerReleased tell a
			// long press from a tap. It also resets the map's scroll direction.
			if (mKeyTask != null && mKeyTimer != null)
			{
				bool r = mKeyTask.mRun;
				mKeyTask.cancel();
				mMap.mScrollDirection = false;
				mKeyTask = null;
				repaint();
				return r;
			}
			return false;
		}

		public virtual bool lockOpen(bool flag)
		{
			// Test-and-set under the instance lock: it stores flag and returns the previous value,
			// so openMap learns whether another open was already running.
			lock (this)
			{
				bool t = mDuringOpen;
				mDuringOpen = flag;
				return t;
			}
		}

		public virtual float[] getCurrentMapScales()
		{
			// Relative scales exist only for an atlas with a current descriptor; otherwise the
			// result is null.
			if (mDescBase is MapAtlas && mDesc != null)
			{
				return ((MapAtlas) mDescBase).getRelativeMapScales(mDesc);
			}
			return null;
		}

		public virtual bool open(MapDescriptorBase descE)
		{
			return open(descE, null);
		}

		public virtual bool open(MapDescriptorBase descE, MapLayerState state)
		{
			return open(descE, state, false);
		}

		/// <param name="intern"> internal open => no overrides </param>
		public virtual bool open(MapDescriptorBase descE, MapLayerState state, bool intern)
		{
			// The saved state is applied before opening and yields the digital scale to use. A
			// non-zero canOpen result aborts with its reason text as the exception message.
			int dscale = 1;
			if (state != null)
			{
				dscale = applyMapLayerState(state, descE);
			}

			Coordinate mapLocation = null;
			if (state != null)
			{
				mapLocation = state.mMapLocation;
			}

			StringBuffer reason = new StringBuffer();
			if (descE.canOpen(reason) != 0)
			{
				throw new System.Exception(reason.ToString());
			}
			return openMap(intern, descE, mapLocation, dscale);
		}

		public virtual Map createMap(MapDescriptor desc)
		{
			// Factory for the map; NotifyingMap forwards load and repaint notifications back to
			// this layer.
			return new NotifyingMap(this, desc, this.mMapBg, this);
		}

		/// <param name="internal2">true if the data descriptor is just changed to
		///            display more info at correct resolution/scale </param>
		/// <param name="dc"> Map or Atlas descriptor </param>
		public virtual bool openMap(bool internal2, MapDescriptorBase dc, Coordinate point, int dscale)
		{
			try
			{
				// If an open is already in progress, returns false without opening; the finally
				// block clears mDuringOpen in every case.
				if (lockOpen(true))
				{
					return false;
				}
				return openMapNoLock(internal2, dc, point, dscale);
			}
			finally
			{
				lockOpen(false);
			}
		}

		public virtual bool openMapNoLock(bool internal2, MapDescriptorBase dc, Coordinate point, int dscale)
		{
			// The old logo is cleared first, so the background never shows the previous map's
			// name.
			mMapBg.setLogo(null, null);
			MapDescriptor nmd = null;
			bool sameMapAsBefore = false;
			bool preValid = mValidDataExists;
			MapDescriptorBase descB = mDescBase;
			// A plain descriptor is used directly. An atlas supplies its current descriptor, and
			// its pre-scale sets mMapScale to 2 to the power of that pre-scale: pre-scale 3 gives
			// 8, and 0 or a negative value gives 1.
			if (dc is MapDescriptor)
			{
				nmd = (MapDescriptor) dc;
			}
			else if (dc is MapAtlas)
			{
				int pw = dc.getPreScale();
				mMapScale = (pw >= 1) ? 1 << pw : 1;
				// Reopening the atlas with the same name later keeps the earlier GPS validity.
				if (mDescBase != null && dc.getName().Equals(mDescBase.getName()))
				{
					sameMapAsBefore = true;
				}

				descB = dc;
				nmd = descB.getMapDescriptor();
			}
			mMapBg.setMapScale(mMapScale);

			// A TrackPoint gets its pixel position computed for the new descriptor before it is
			// used for positioning.
			if (point is TrackPoint)
			{
				TrackUtil.fillPixelPos((TrackPoint) point, nmd, new int[2]);
			}

			// An internal reopen of the same descriptor and atlas skips the full open and only
			// recentres the map, in the else branch at the end.
			if (!(internal2 && nmd.Equals(mDesc) && nmd.getAtlas().Equals(mDesc.getAtlas())))
			{
				Image zImage = null;
				float factor = 0f;
				MapDescriptor.Details det;
				// A full open discards cached scales and location validity and tells the reticle
				// controller.
				if (!internal2)
				{
					mScales = null;
					mValidDataExists = false;
					mReticleController.onOpenMap(internal2);

				}
				else if (mMapBg.mAnimation != null)
				{
					// For an internal switch, the zoom animation starts only when the resolution
					// ratio is outside 0.7 to 1.3. A ratio of 2.0 animates; 1.1 does not.
					factor = (float) mDesc.getDiff(nmd);
					if (factor > 1.3f || factor < 0.7f)
					{
						if (!mMapBg.isEnabled() && !mMapBg.mHasAnimation)
						{
							// The snapshot is taken at the angle the screen currently shows: the
							// compass-derived angle with the reticle on and a rotation, otherwise
							// mCurrentRotation.
							int odegree = mReticleController.isReticleEnabled() && hasCurRotation() ? Compass.getRotationAngle(30, mCurrentRotation, mTrackAngle) : mCurrentRotation;
							Map amap = mMap;
							zImage = amap.getTmpImage(1, odegree, false, mMapBg.mAnimation.mImg, false);
							if (zImage != null)
							{
								amap.mOpenMapMode = true;
								mMapBg.mHasAnimation = true;
								mMapBg.setCallback(mBgDelay);
								mMapBg.setAnimation(zImage, 1f, factor);
								mMapBg.setEnabled(true);
							}
							else
							{
								// Without a snapshot, the map info is shown instead of the
								// animation.
								mMapBg.setMapInfo(true);
								mMapBg.setEnabledAnimation(false);
								repaint();
							}
						}
					}
				}

				// The previous map is closed with the same internal flag. The track pane stays
				// enabled when its current point lies on the new map.
				if (!mClosed)
				{
					//do not close maps which have the current track point on it...
					if (mTrackPane != null)
					{
						TrackPoint cp = mTrackPane.getCurrentPoint();
						if (cp != null && nmd.containsLocation(cp))
						{
							close(internal2, false);
						}
						else
						{
							close(internal2, true);
						}
					}
					else
					{
						close(internal2, true);
					}

				}

				// descB was captured before close cleared mDescBase. For a plain descriptor it is
				// the previous base, which is put back; for an atlas it is the new atlas.
				mDesc = nmd;
				if (descB != null)
				{
					mDescBase = descB;
				}

				if (sameMapAsBefore)
				{
					mValidDataExists = preValid;
				}

				det = nmd.getDetail();

				MapAtlas atlas = null;
				if (mDescBase is MapAtlas)
				{
					atlas = (MapAtlas) mDescBase;
					mMapBg.setLogo("map.svg", det.mMapName + " " + atlas.getCurrentMapName());
				}
				else
				{
					mMapBg.setLogo("map.svg", det.mMapName);
				}

				// With no zoom animation running, the static background is shown while the new map
				// loads.
				if (zImage == null)
				{
					mMapBg.setEnabled(true);
					repaint();
				}

				// The first open creates the map and the track, trace and POI panes. Later opens
				// reuse the map, using the compass orientation when the reticle is on and 4
				// otherwise.
				Map m = mMap;
				if (m == null)
				{ //createMap
					m = createMap(nmd);
					mMap = m;
					mTrackPane = new EditTrackPane(this, m, MapSymbols.TRACK_COLOR_REFERENCE, this);
					mTrackDisplay = new TrackDrawingPane(this, m, MapSymbols.TRACE_COLOR_REFERENCE);
					configureTrackDisplay();
					mPoiDisplay = new PoiDrawingPane(this);
				}
				else
				{
					if (isReticleEnabled())
					{
						mMap.setMap(nmd, Compass.getOrientation(), point);
					}
					else
					{
						mMap.setMap(nmd, 4, point);
					}
				}
				if (dc is MapAtlas)
				{
					mMap.setMapAtlas((MapAtlas) dc);
				}
				// Only a full open re-enables the map and the GUI's satellite display.
				if (!internal2)
				{
					mMap.setEnabled(true);
					mGui.setSatelliteEnabled(true);
				}

				// Position priority is the given point if it is on the map, then mCurrentPoint,
				// then the map centre. A point outside the atlas bounding box is replaced by the
				// box centre.
				if (!m.isSingle())
				{
					int[] center = nmd.getCenterXY();
					bool recalculateCurLoc = false;

					// When the replacement happens, recalculateCurLoc routes positioning to the
					// box-centre pixel held in center, not to the point's own pixel.
					if (atlas != null && atlas.mBoundingBox != null && !atlas.mBoundingBox.containsLocation(point))
					{
						point = atlas.mBoundingBox.getCenter();
						center = nmd.toXyPoint(atlas.mBoundingBox.getCenter());
						recalculateCurLoc = true;
					}

					if (point != null && nmd.containsLocation(point))
					{ // Coordinate is defined =>
													 // correct position
						int[] xy = nmd.toXyPoint(point);
						if (!recalculateCurLoc && nmd.containsXY(xy[0], xy[1]))
						{
							// The wait blocks only for an internal switch that has a scale
							// animation.
							bool atl = false;
							if (mMapBg.hasScaleAnimation())
							{
								if (internal2)
								{
									atl = true;
								}
							}
							waitForLocationPixelAndCoordinate(m, xy[0], xy[1], atl,
									point);
							mCurrentPoint = point;
						}
						else
						{
							waitForLocationPixelAndCoordinate(m, center[0], center[1], false, point);
						}
					}
					else if (mCurrentPoint != null
							&& nmd.containsLocation(mCurrentPoint))
					{
						// mCurrentPoint is defined => correct position
						int[] xy = nmd.toXyPoint(mCurrentPoint);
						if (nmd.containsXY(xy[0], xy[1]))
						{
							waitForLocationPixelAndCoordinate(m, xy[0], xy[1], false,
									mCurrentPoint);
						}
						else
						{
							waitForLocationPixelAndCoordinate(m, center[0], center[1], false, null);
						}
					}
					else
					{
						waitForLocationPixelAndCoordinate(m, center[0], center[1], false, null);
					}

					mMapBg.setEnabledAnimation(false);
					mMapBg.setEnabled(false);

					// The layer is marked open before setScale, and setScale needs the map and
					// panes created above.
					mClosed = false;
					setScale(dscale);

				}
				else
				{
					mMapBg.setEnabledAnimation(false);
					mMapBg.setEnabled(false);

					// A single map is always positioned at pixel 0,0.
					waitForLocationPixelAndCoordinate(m, 0, 0, false, null);

					mClosed = false;
				}

				// Rebinds the track, trace and airway to the new descriptor.
				updateMapDescriptor(mDesc); // to update map rectangle;

				// Clears the open-map mode that may have been set while the zoom snapshot was
				// taken.
				m.mOpenMapMode = false;
				repaint();

				// Location updates resume here, even if setTrackInternal suppressed them during
				// the open.
				mNoLocUpdate = false;

				if (!internal2)
				{
					mMapBg.initAnimation();
					getCurrentMapScales();
				}

				if (atlas != null)
				{
					// The GUI is told about the map only when an atlas is open.
					mGui.setMap(this, internal2);
				}

				MapBase.doMapBlockedCheck();

				return true;
			}
			else
			{
				// Nothing was reopened, so the point is applied only if it lies on the current
				// map, and false is returned.
				if (point != null)
				{
					if (nmd.containsLocation(point))
					{
						if (mPoiDisplay != null)
						{
							mPoiDisplay.initAnchor();
						}
						mMap.setLocation(point);
					}
				}
				mMapBg.setEnabled(false);
				mMapBg.setEnabledAnimation(false);

				MapBase.doMapBlockedCheck();

				return false;
			}
		}

		public virtual void updateMapDescriptor(MapDescriptor md)
		{
			this.mDesc = md;
			// The track is rebound with internal2 true while the pane is briefly disabled; its
			// enabled state is then restored.
			if (mTrackPane != null && mTrackPane.getTrack() != null)
			{
				bool enabled = mTrackPane.isEnabled();
				mTrackPane.setEnabled(false);
				setTrackInternal(mTrackPane.getTrack(), true, false);
				mTrackPane.setEnabled(enabled);
			}

			if (mTrackDisplay != null)
			{
				mTrackDisplay.updateMapDescriptor(md);
			}

			if (mTrackPane != null && mTrackPane.mTrack != null)
			{
				// A destination point found on the new descriptor is set as the airway target.
				TrackPoint destination = mTrackPane.mTrack.getDestinationPoint(StringTable.mDestinationPoint, md);
				if (destination != null)
				{
					setAirway(destination, true);
				}
			}

			if (mPoiDisplay != null)
			{
				mPoiDisplay.initAnchor();
			}
		}

		public virtual void close()
		{
			// A public close also disables the track pane.
			close(true);
		}

		public virtual void close(bool closeTrackE)
		{
			close(false, closeTrackE);
			if (mKeyTask != null)
			{
				// Closing cancels only the running task. The timer stays usable, so new key tasks
				// can still be scheduled on it.
				mKeyTask.cancel();
				mKeyTask = null;
			}
			// Location updates are allowed again after closing, even if they were suppressed
			// before.
			mNoLocUpdate = false;
		}

		public virtual void close(bool internal2, bool closeTrackE)
		{
			lock (this)
			{
				// Set first, so location updates that arrive now return early instead of entering
				// the counted section.
				mClosed = true;

				int count = 40;
				if (!Platform.Instance.isIphone())
				{
					// wait releases the instance lock, letting locationUpdated take it in its
					// finally block and decrement the counter. The loop allows about 40 waits of
					// 100 ms, roughly four seconds.
					while (mThCounter > 0 && count-- > 0)
					{
						try
						{
							wait(100L);
						}
						catch (InterruptedException)
						{
						}
					}
					// On timeout the counter is forced to zero and an error is logged, so later
					// closes do not wait again.
					if (count <= 0)
					{
						mThCounter = 0;
						Log.logErrorNoUi("MapCanvas sync. Error!");
					}
				}

				if (mMap != null)
				{
					mMap.clear();
				}
				mDesc = null;
				// The reticle controller is told about both internal and full closes.
				mReticleController.onCloseMap(internal2);

				// Only a full close resets the background, disables the map, optionally the track
				// pane, forgets the base descriptor and clears FileDB; an internal close keeps
				// them for the map that follows.
				if (!internal2)
				{
					mValidDataExists = false;
					mMapBg.setLogo(null, null);
					mMapBg.setMapInfo(true);
					mMapBg.setEnabled(true);
					if (mMap != null)
					{
						mMap.setEnabled(false);
					}
					if (closeTrackE)
					{
						if (mTrackPane != null)
						{
							mTrackPane.setEnabled(false);
						}
					}

					mDescBase = null;
					shared.valderen.io.FileDB.clear();
				}
			}

		}

		/// <summary>
		///   Sometimes, this map component is nested in another component's paint method call.
		///   Neither repaint nor clearDamageRect could initiate a full paint call. Using clearDamageRect
		///   is even worse, because it would leave the nested component's repaint area unfilled, causing
		///   display artifacts.
		/// </summary>
		public virtual void immediatelyRepaint()
		{
			// serviceRepaints runs the paint at once. The flag makes a call that comes back here
			// during that paint return immediately.
			if (!exit)
			{
				exit = true;
				repaint();
				serviceRepaints();
				exit = false;
			}
		}

		/// <summary>
		///   Configure waypoint track display component according the "auto track mode" preference
		///   property. If it is "running across the country", the track is disabled if there is
		///   another track that might be of interest for the user. There might be another track of
		///   interest when the internal map storage contains a user defined track, or when the
		///   position is out of the map or when the user just called a function that displays a
		///   track (e.g. start or edit track or display upcoming links).
		/// </summary>
		public virtual void configureTrackDisplay()
		{
			// Before the first map opens there is no trace pane, so nothing is configured.
			if (mTrackDisplay == null)
			{
				return;
			}

			bool enable = true;
			try
			{
				int mode = PropertyManagerMe.getInstance().getPropertyInt("auto track mode");
				switch (mode)
				{
					case 0:
						enable = false;
						break;
					case 1:
						// In mode 1, the trace is shown when a non-spur trace track exists or no
						// edit track exists. An edit track with no trace therefore hides it.
						bool traceTrackExists = mTrackDisplay != null && mTrackDisplay.getTrack() != null && !mTrackDisplay.getTrack().isSpurTrack();
						bool editTrackExists = mTrackPane != null && mTrackPane.getTrack() != null;
						enable = traceTrackExists || (!editTrackExists);
						break;
					case 2:
						enable = true;
						break;
				}
			}
			catch (System.Exception)
			{
			}
			mTrackDisplay.setEnabled(enable);
		}

		public virtual void setTrackInternal(Track track, bool internal2, bool editable)
		{
			if (mMap == null)
			{
				return;
			}

			// While closed, only a null track is applied, which empties and disables the pane.
			if (mClosed)
			{
				if (track == null && mTrackPane != null)
				{
					mTrackPane.setTrack(null);
					mTrackPane.setEnabled(false);
				}
				return;
			}

			// Location updates are suppressed and in-flight ones drained, with the same 40 by 100
			// ms limit as close, before the track pane changes.
			if (!Platform.Instance.isIphone())
			{
				mNoLocUpdate = true;
				lock (this)
				{
					int count = 40;
					while (mThCounter > 0 && count-- > 0)
					{
						try
						{
							wait(100L);
						}
						catch (InterruptedException)
						{
						}
					}
					if (count <= 0)
					{
						mThCounter = 0;
						Log.logErrorNoUi("MapCanvas sync. Error!");
					}
				}
			}

			// The track is bound to the current descriptor and allowed to minimize before the pane
			// receives it.
			if (mDesc != null && track != null)
			{
				track.setMinimizedAllowed(true);
				track.setMapDescriptor(mDesc);
			}
			// When setTrack returns false, a non-internal call ends any edit or select mode, and
			// the editable flag is applied at once. When it returns true, the editable flag is
			// applied later, in TrackOpenedRunnable.
			if (!mTrackPane.setTrack(track))
			{
				if (!internal2)
				{
					if (mTrackPane.isEditable() || mTrackPane.isSelectable())
					{
						mTrackPane.setEnabled(false);
						if (!mReticleController.isReticleEnabled())
						{
							Compass.setOrientation(4);
						}
					}
				}
				mTrackPane.setEditable(editable);
			}
			else if (mDesc != null && track != null && track.getTrackPointCount() > 0 && mDesc.containsLocation(track.getTrackPoints().toType<Coordinate>()))
			{
				// Moved opening new map + adjusting pixel position of trackpoints into a separate
				// Thread => to much workload for main drawing Thread
				Executor.exec(new TrackOpenedRunnable(track, editable, internal2, this));
			}

			// For a single-point track, the POI pane's navigation index is reset to 0.
			if (track != null && track.isSinglePoint())
			{
				if (mPoiDisplay != null)
				{
					mPoiDisplay.mCurrentNaviPointIdx = 0;
				}
			}

			// Only non-internal calls force a POI reload, this time allowing network access.
			if (!internal2)
			{
				Application.getInstance().getPois().enforceReloadPois();
				refreshPois(true);
			}

			mNoLocUpdate = false;
			configureTrackDisplay();
		}

		public virtual bool hasErrDistance()
		{
			return mTrackPane != null && mTrackPane.hasErrDistance();
		}

		public virtual int getId()
		{
			return 0;
		}

		public override void initSize()
		{
			// A closed layer only re-initializes the adapter size. An open map is resized, and if
			// it rejects the size the layer closes, shows an alert and rethrows.
			base.initSize();
			int w = this.getWidth();
			int h = this.getHeight();
			mMapBg.initSize(w, h);
			if (mMap == null || mClosed)
			{
				MapComponentAdapter.init(w, h, null);
			}
			else
			{
				try
				{
					mMap.initSize(w, h);
				}
				catch (IllegalArgumentException e)
				{
					close();
					AlertBox.showInfoExit(StringTable.mMapCanvas_Display, StringTable.mMapBadDisplaySize);
					throw (e);
				}

			}

			repaint();
		}

		public virtual void setLocationAnimated(int dest_x, int dest_y)
		{
			// Ignored while another move runs. The start pixel, scale and descriptor are captured
			// now, so the animation stops itself if the map changes.
			if (mInSetLocationAnimation)
			{
				return;
			}
			mInSetLocationAnimation = true;
			int px = mMap.getXLocation();
			int py = mMap.getYLocation();
			int s = getScale();
			Map m = mMap;
			MapDescriptor desc = mDesc;
			Animation a = new SetLocationAnimation(0, 0, 0, 0, 40, 600, 2, true, m, desc, py, dest_y, px, dest_x, s, this);
			setAnimation(a);
		}

		/// <summary>
		/// Called after MoveAnimated and SetLocationAnimated have finished
		/// </summary>
		public virtual void moveAnimationFinished()
		{
			// Lets each pane react after a move animation; the adapter call is made for each pane,
			// including one that is null.
			MapComponentAdapter.callMoveAnimationFinishedChecked(mPoiDisplay);
			MapComponentAdapter.callMoveAnimationFinishedChecked(mTrackDisplay);
			MapComponentAdapter.callMoveAnimationFinishedChecked(mTrackPane);
		}

		public virtual void rotateAnimated(float start, float end, int endRotation)
		{
			// Only one rotation runs at a time; release and pointerPressed clear the flag. min is
			// the signed shortest turn from start to end, found by Compass.minRotAngle.
			if (mRotateIsRunning)
			{
				return;
			}
			mRotateIsRunning = true;
			long mStartTime = Animation.time();
			int mDurTime = 600;
			float min = Compass.minRotAngle((int) start, (int) end);

			Animation a = new RotateAnimation(0, 0, 0, 0, 30, mDurTime, 2, true, start, min, mStartTime, endRotation, mDurTime, this);
			setAnimation(a);
		}

		public virtual void moveAnimated(float dx, float dy, float xs, float ys)
		{
			// Fling along the dominant axis. Speed is 0.3 times the pointer speed, capped at 2,
			// then divided by the map scale: xs 4 gives 1.2, or 0.6 at scale 2. The travel span is
			// half the largest screen size above 600 (1080 gives 540), otherwise the full size.
			if (mInSetLocationAnimation)
			{
				return;
			}
			mInSetLocationAnimation = true;
			bool xx = dx * dx > dy * dy;
			float speed = (((xx ? xs : ys) * 0.3f) > 2f) ? 2f / mMap.getScale() : ((xx ? xs : ys) * 0.3f / mMap.getScale());
			int px = mMap.getXLocation();
			int py = mMap.getYLocation();
			int mDurTime = 600;
			int pixDelta = GuiMaster.This.getMaxSize() > 600 ? GuiMaster.This.getMaxSize() / 2 : GuiMaster.This.getMaxSize();
			MapDescriptor desc = mDesc;
			Animation a = new MoveAnimation(0, 0, 0, 0, 20, mDurTime, 2, true, pixDelta, mDurTime, xx, dy, dx, py, px, speed, desc, this);

			setAnimation(a);
		}

		public override bool pointerGesture(int gesture)
		{
			// A gesture starts a delayed key task only while the track is neither editable nor
			// selectable.
			if (!mClosed && !mTrackPane.isEditable() && !mTrackPane.isSelectable())
			{
				startKeyTask(gesture, 750);
				return true;
			}
			return false;
		}

		public virtual void pointerPressedGuiLayer(int x, int y)
		{
			mReticleController.onPointerPressed(x, y);
		}

		public override bool pointerPressed(int x, int y)
		{
			if (mClosed)
			{
				return false;
			}

			// The gesture detector sees raw screen coordinates; everything after sees them rotated
			// into unrotated map space.
			mGestureDetector.pointerPressed(x, y);

			float[] xy = rotateXY(new float[]{x, y});
			x = (int) xy[0];
			y = (int) xy[1];

			// A new press stops any running move and clears both animation guards, so a fresh
			// animation can start.
			if (mInSetLocationAnimation)
			{
				stopAnimation();
			}

			mIngnorReleased2 = false;

			mInSetLocationAnimation = false;
			mRotateIsRunning = false;

			if (mMapSelectionRectangle != null)
			{
				mMapSelectionRectangle.pointerPressed(x, y);
			}

			// The rectangle, POI pane and map each get the press. The track pane gets it only when
			// no POI claimed it and the pane is enabled and editable.
			bool vh = mPoiDisplay != null && mPoiDisplay.pointerPressed(x, y);

			if (mMap.pointerPressed(x, y))
			{

				if (!vh)
				{
					if (mTrackPane.isEnabled())
					{
						if (mTrackPane.isEditable())
						{
							mTrackPane.pointerPressed(x, y);
						}
					}
				}
				return true;
			}
			return false;

		}

		public override bool pointerClicked(int x, int y)
		{
			float[] xy = rotateXY(new float[]{x, y});
			x = (int) xy[0];
			y = (int) xy[1];
			if (mPoiDisplay != null && mPoiDisplay.pointerClicked(x, y))
			{
				repaint();
				return true;
			}
			return false;
		}

		public override bool pointerReleased(int x, int y)
		{
			if (mClosed)
			{
				return false;
			}
			mGestureDetector.pointerReleased(x, y);

			// tx and ty stay in screen space for the fling delta; x and y and the press point are
			// rotated to match the components.
			int tx = x;
			int ty = y;
			float[] xy = rotateXY(new float[]{x, y});
			x = (int) xy[0];
			y = (int) xy[1];
			float[] pt = rotateXY(new float[]{mCanvas.mLastPointerPressedLocationX, mCanvas.mLastPointerPressedLocationY});
			int px = (int) pt[0];
			int py = (int) pt[1];

			MapBase.doMapBlockedCheck();

			// True when a long-press key task had run; that makes this release the end of a press
			// and not a tap.
			bool t = stopKeyTask();

			bool handled = false;

			// The rectangle, track editing and POI pane can each claim the release; any claim
			// updates the info pane and ends handling.
			if (mMapSelectionRectangle != null)
			{
				if (mMapSelectionRectangle.pointerReleased(x, y) == true)
				{
					repaint();
					handled = true;
				}
			}

			if (mTrackPane.isEnabled() && mTrackPane.isEditable())
			{
				mTrackPane.pointerReleased(x, y);
				if (mPoiDisplay != null)
				{
					mPoiDisplay.initAnchor();
				}
				repaint();
				handled = true;
			}

			if (mPoiDisplay != null && mPoiDisplay.pointerReleased(x, y))
			{
				repaint();
				handled = true;
			}

			if (handled)
			{
				mGui.setInfoPaneLocation(getLocation());
				return true;
			}

			bool moveMap = false;
			bool combined = false;
			float xs = 0f;
			float ys = 0f;
			// With the reticle off, a release after a long press or a far drag ends here. Only
			// after a drag, with orientation 4 and a pointer speed over 0.1 on either axis, does
			// it start a fling.
			if (!mReticleController.isReticleEnabled())
			{
				if (t || mIngnorReleased)
				{
					mIngnorReleased = false;

					if (!t && mMap != null && Compass.getOrientation() == 4)
					{
						xs = System.MathJava.abs(pointerXSpeed());
						ys = System.MathJava.abs(pointerYSpeed());
						if (xs > 0.1f || ys > 0.1f)
						{

							moveMap = true;
						}
					}
					combined = true;
				}
			}

			if (moveMap)
			{
				moveAnimated(tx - mCanvas.mLastPointerPressedLocationX, ty - mCanvas.mLastPointerPressedLocationY, xs, ys);
			}
			else
			{
				if (mPoiDisplay != null)
				{
					mPoiDisplay.initAnchor();
				}

				mGui.setInfoPaneLocation(getLocation());
			}

			if (combined)
			{
				return true;
			}
			// A release that MapUtil.checkPointerDistance accepts against the press point with 40
			// is consumed without reaching the map.
			if (MapUtil.checkPointerDistance(px, py, x, y, 40))
			{
				switch (Compass.getOrientation())
				{
					case 7:
						x = MapComponentAdapter.mHeight - y;
						y = x;
						break;
					case 5:
						x = MapComponentAdapter.mWidth - x;
						y = MapComponentAdapter.mHeight - y;
						break;
					case 6:
						x = y;
						y = MapComponentAdapter.mWidth - x;
						break;
				}

				return true;
			}
			// Otherwise a release with the reticle on, and not ending a two-finger gesture, turns
			// the reticle off and saves the orientation mode for restoring later.
			if (mReticleController.isReticleEnabled() && !mIngnorReleased2)
			{
				mPreOrientationMode = Compass.mOrientationMode;
				enableReticle(false);
			}
			else
			{
				mMap.pointerReleased(x, y);
			}

			mLastReleasedLocation[0] = x;
			mLastReleasedLocation[1] = y;

			return false;
		}

		public override bool pointerPressed(int x1, int y1, int x2, int y2)
		{
			if (mClosed)
			{
				return false;
			}
			// Marks the gesture as two-finger, so the following single release does not toggle the
			// reticle.
			mIngnorReleased2 = true;
			mGestureDetector.pointerPressed(x1, y1, x2, y2);

			bool oldStatesPOI = mPoiDisplay != null && mPoiDisplay.mEnabled;
			bool oldStatesTrack = mTrackPane.mEnabled;
			bool oldStateTrackDisp = mTrackDisplay.mEnabled;
			if (mPoiDisplay != null)
			{
				mPoiDisplay.mEnabled = false;
			}
			mTrackPane.mEnabled = false;
			mTrackDisplay.mEnabled = false;

			if (mPoiDisplay != null)
			{
				mPoiDisplay.mEnabled = oldStatesPOI;
			}
			mTrackPane.mEnabled = oldStatesTrack;
			mTrackDisplay.mEnabled = oldStateTrackDisp;
			return true;
		}

		public override bool pointerReleased(int x1, int y1, int x2, int y2)
		{
			stopKeyTask();
			mIngnorReleased2 = true;
			mGestureDetector.pointerReleased(x1, y1, x2, y2);

			// When the background zoom preview is showing, the release is passed to it, and the
			// map index it selected is opened.
			if (mMapBg.isEnabled())
			{
				mMapBg.pointerReleased(x1, y1, x2, y2);

				openZoom(mMapBg.mMapIdx);
			}
			return true;
		}

		public override bool pointerDragged(int x1, int y1, int x2, int y2)
		{
			if (mClosed)
			{
				return false;
			}
			mIngnorReleased2 = true;
			mGestureDetector.pointerDragged(x1, y1, x2, y2);
			// Rotation applies only while the background preview is hidden. A pinch first creates
			// the preview from a snapshot at the current angle, then every drag is forwarded to
			// it.
			if (!mMapBg.isEnabled() && mGestureDetector.mDoRotation)
			{
				mCurrentRotation -= (int) mGestureDetector.mRotation;
				repaint();
			}
			else if (mGestureDetector.mDoScale)
			{
				if (mMapBg != null && !mMapBg.isEnabled() && mMapBg.hasPointerDiv(x1, y1, x2, y2))
				{
					Image bg = mMap.getTmpImage(1, (mReticleController.isReticleEnabled() && hasCurRotation()) ? Compass.getRotationAngle(30, mCurrentRotation, mTrackAngle) : mCurrentRotation, false, mMapBg.mAnimation.mImg, false);

					if (mMapBg != null)
					{
						try
						{
							mMapBg.mHasAnimation = true;
							mMapBg.setCallback(mBgDelay);
							float[] scales = getCurrentMapScales();
							// The preview needs the base scale, the map index and the atlas
							// scales, so a release can later pick the matching map.
							mMapBg.mPreScale = getScaleBase();
							mMapBg.mMapIdx = getCurrentMapIdx();
							mMapBg.setAnimation(bg, scales);
							mMapBg.setEnabled(true);
							mMapBg.pointerPressed(x1, y1, x2, y2);
						}
						catch (System.Exception e)
						{
							Log.logError("Fehler ", e);
						}
					}
				}
				mMapBg.pointerDragged(x1, y1, x2, y2);
			}
			return true;

		}

		public virtual float[] rotateXY(float[] xy)
		{
			// Transforms the array in place and returns the same array; with no rotation it is
			// unchanged.
			if (hasCurRotation())
			{
				mRotationTrans.transform(xy, 0, xy, 0, 1);
			}
			return xy;
		}

		public virtual float[] rotateXY0(float[] xy)
		{
			// Origin-based variant used for offset vectors, such as fling displacement.
			if (hasCurRotation())
			{
				mRotationTrans0.transform(xy, 0, xy, 0, 1);
			}
			return xy;
		}

		public override bool pointerDragged(int x, int y)
		{
			// Single drags are ignored with the reticle on or during a two-finger rotation.
			if (mClosed || mReticleController.isReticleEnabled() || mGestureDetector.mDoRotation)
			{
				return false;
			}
			float[] xy = rotateXY(new float[]{x, y});
			x = (int) xy[0];
			y = (int) xy[1];
			mMap.pointerDragged(x, y);
			if (mTrackPane.isEnabled() && mTrackPane.isEditable())
			{
				mTrackPane.pointerDragged(x, y);
			}
			else if (2500 < MathUtil.calcDis(mCanvas.mLastPointerPressedLocationX, mCanvas.mLastPointerPressedLocationY, x, y))
			{
				if (mKeyTask != null)
				{
					stopKeyTask();
				}
				mIngnorReleased = true;
			}

			return false;
		}

		public virtual ReticlePaneStateController createReticlePaneStateController()
		{
			// Default controller; it drives the reticle pane and reports changes back through
			// updateReticleDependentStates.
			return new LayerReticleController(this);
		}

		/// <summary>
		/// Handling of stuff that needs be done conditionally on an update in the state of the
		/// reticle. Might look funny, but is necessary.
		/// </summary>
		public virtual void updateReticleDependentStates(bool previousState, bool newState)
		{
			// Turning off clears flags 2 and 64, geomagnetic mode, satellite display and the track
			// index. Turning on restores the saved geomagnetic mode if it was 1, otherwise sets
			// flag 2 when neither flag is set, then fires a location so the reticle is positioned
			// at once.
			if (mClosed)
			{
				return;
			}

			if (previousState && !newState)
			{
				GuiLayer.mPos.clearFlag(2);
				GuiLayer.mPos.clearFlag(64);
				Compass.setGeomagnetic(false);
				mGui.setSatelliteEnabled(false);
				mTrackPane.setCurrentIdx(0);
				mMap.initAnchor();
				mGui.repaint();
			}
			if (!previousState)
			{
				mGui.setSatelliteEnabled(newState);
				if (newState)
				{
					bool isNorth = (GuiLayer.mPos.getFlag(2));
					bool isNone = (GuiLayer.mPos.getFlag(64));
					if (mPreOrientationMode == 1)
					{
						Compass.setGeomagnetic(true);
						Compass.mOrientationMode = mPreOrientationMode;
						mPreOrientationMode = 0;
						GuiLayer.mPos.clearFlag(2);
						GuiLayer.mPos.setFlag(64);
					}
					else if (!isNorth && !isNone)
					{
						GuiLayer.mPos.setFlag(2);
					}
					LocationProvider.fireLocation();
					mGui.repaint();
				}
				if (!Platform.Instance.isIphone())
				{
					// The next pointerReleased takes the scroll-end path rather than acting as a
					// tap.
					mIngnorReleased = true;
				}
			}

			//disable selectable track to get rid of marker
			mTrackPane.setSelectable(false);
		}

		public virtual float getPxToMeter()
		{
			// Metres per pixel measured across one screen width from the current location. For
			// example, 960 m over 480 px gives 2.0. The result is 0 without a descriptor, a
			// location or a second coordinate.
			float f = 0;
			if (mDesc != null)
			{
				Coordinate l = getLocation();
				Coordinate l2 = null;
				if (l != null)
				{
					int[] curPixel = mDesc.getDetail().mMapProjection.toXyPoint(l);
					l2 = mDesc.toCoordinate(curPixel[0] + getWidth(), curPixel[1]);
					if (l2 != null)
					{
						f = (float) l.distance(l2) / getWidth();
					}
				}
			}
			return f;
		}

		public virtual void enableReticle(bool f)
		{
			mReticleController.setEnabledAndUpdateExternalStates(f);
			// Any running rotation animation value is discarded, so onPaint returns to static
			// rotation.
			mAnimateRotation = -1f;
		}

		public virtual void zoomIn()
		{
			int sb = getScaleBase();
			// Zooms in only below base scale 4 and only for an atlas; ZoomInThread picks a more
			// detailed map or doubles the scale.
			if (sb < 4 && mDescBase is MapAtlas)
			{
				MapAtlas atl = (MapAtlas) mDescBase;

				new ZoomInThread("Open Zoom Map", atl, sb, this).run();
			}
		}

		public virtual void zoomOut()
		{
			int sb = getScaleBase();
			// Halves the digital scale, for example 4 to 2. At base scale 1 an atlas moves to the
			// next map index and reopens internally at scale 1.
			if (sb > 1)
			{
				setScale(sb / 2);
				repaint();
			}
			else if (mDescBase is MapAtlas)
			{
				MapAtlas atl = (MapAtlas) mDescBase;
				atl.incCurrentMapIndex(1);
				openMap(true, atl.getMapDescriptor(), getLocation(), 1);
			}
		}

		public virtual void openZoom(int idx)
		{
			// A negative index means digital zoom on map 0: -4 gives scale 4. OpenZoomThread
			// ignores scales of 8 or more.
			if (mDescBase is MapAtlas)
			{
				new OpenZoomThread(idx, this).start();
			}
		}

		public virtual Track getTrack()
		{
			if (mTrackPane != null)
			{
				return mTrackPane.mTrack;
			}
			return null;
		}

		public virtual void setTrackRecording(Track track)
		{
			// The recording track is always stored, but it is bound to the trace pane only while a
			// map descriptor exists; the display rules are re-evaluated afterwards.
			mCurrentlyRecordingTrack = track;
			if (mDesc != null)
			{
				if (mTrackDisplay != null)
				{
					if (track != null)
					{
						track.setMapDescriptor(mDesc);
					}
					mTrackDisplay.setTrack(track);
					mTrackDisplay.initAnchor();
				}
			}
			configureTrackDisplay(); // if a track is started or stopped in recording mode, then the
									 // ui rules must be re-evaluated
		}

		public virtual Track getRecordingTrack()
		{
			return mCurrentlyRecordingTrack;
		}

		public override void paint(Graphics g)
		{
			// Paints here only when the painter is not a view.
			if (!mPainter.isView())
			{
				onPaint(g);
			}
		}

		public virtual void initRotationTrans()
		{
			// Both transforms are rebuilt only when the angle has changed. The centre uses integer
			// halves of the width and height.
			if (mTransRotation != mCurrentRotation)
			{
				mTransRotation = mCurrentRotation;
				mRotationTrans.setToRotation((float) System.MathJava.toRadians(mTransRotation), (float) (getWidth() / 2),
					(float) (getHeight() / 2));
				mRotationTrans0.setToRotation((float) System.MathJava.toRadians(mTransRotation), 0f, 0f);
			}
		}

		public virtual bool hasCurRotation()
		{
			// Both 0 and 360 count as unrotated.
			return mCurrentRotation != 0 && mCurrentRotation != 360;
		}

		public virtual void onRotationChanged(int newAngle)
		{
			// The GUI and the POI pane receive the angle so their symbols can follow the map
			// rotation.
			mGui.setRotation(newAngle);
			if (mPoiDisplay != null)
			{
				mPoiDisplay.setRotation(newAngle);
			}
		}

		public override void onPaint(Graphics g)
		{
			try
			{
				// Without an open map, or during a background zoom animation, only the background
				// is drawn.
				if (mClosed || mMap == null || mMapBg.mHasAnimation)
				{
					mMapBg.draw(g);
				}
				else
				{
					// A visible background is drawn and the hide callback is re-armed, so it is
					// removed after the delay.
					if (mMapBg.isEnabled())
					{
						mMapBg.draw(g);
						mMapBg.setCallback(mBgDelay);
					}
					else
					{
						Map m = mMap;
						int xAnchor = MapComponentAdapter.getXAnchor();
						int yAnchor = MapComponentAdapter.getYAnchor();
						bool drawReticle = mReticlePane.isEnabled();
						int scale = getScale();
						int rot = 0;

						bool jj = hasCurRotation();

						IGraphicsEx ges = g is IGraphicsEx ? (IGraphicsEx) g : null;

						// With the reticle on, rotation follows the compass-derived angle, unless
						// the orientation mode is 0 while a rotation is set. setNorth forces 0 for
						// one frame; otherwise the user rotation is used.
						if (drawReticle)
						{ // draw with reticle
							if (jj && Compass.mOrientationMode == 0)
							{
								rot = 0;
							}
							else
							{
								rot = Compass.getRotationAngle(30, mCurrentRotation, mTrackAngle);
							}
						}
						else if (mSetNorth)
						{
							rot = 0;
							mSetNorth = false;
						}
						else
						{ // draw without reticle
							rot = mCurrentRotation;
						}

						initRotationTrans();

						// Bitmap filtering stays on while scaled or statically rotated; turning it
						// off is pushed to the graphics only once.
						if (ges != null)
						{
							if (scale > 1 || (jj && mAnimateRotation == -1f))
							{
								mFilterBitmap = true;
							}
							else if (mFilterBitmap)
							{
								mFilterBitmap = false;

								ges.setFilterBitmap(mFilterBitmap);
							}

							// During a rotation animation the animated angle is drawn. Otherwise a
							// change of the target angle starts a rotation animation and the
							// current angle is drawn until it finishes.
							if (Compass.mOrientationMode != 0 | jj)
							{
								if (mAnimateRotation > -1f)
								{
									ges.setRotationCentered(mAnimateRotation);
									onRotationChanged(360 - (int) mAnimateRotation);
								}
								else
								{
									if (mCurrentRotation != rot)
									{
										int drl = 360 - mCurrentRotation;
										int rl = 360 - rot;
										rotateAnimated(drl, rl, rot);
									}
									onRotationChanged(mCurrentRotation);
									if (jj)
									{
										ges.setFilterBitmap(mFilterBitmap);
										ges.setRotationCentered(360 - mCurrentRotation);
									}
								}
							}

							// The scale applies only to the map bitmap; it is undone below, so the
							// overlays are drawn at normal size.
							if (scale > 1)
							{
								ges.setFilterBitmap(mFilterBitmap);
								ges.setScaleCentered(scale);
							}
						}

						// Perspective is drawn only at base scale 1 when PERSPECTIVE_VIEW is on,
						// and it is switched off on every path below.
						bool p = GuiMaster.PERSPECTIVE_VIEW && getScaleBase() == 1;
						if (p)
						{
							GraphicsEx.drawPerspectiveOn(g);
						}

						// When the map could not draw, a zoom snapshot is shown if one exists.
						if (!m.draw(g))
						{
							if (mMapBg.mAnimation != null)
							{
								mMapBg.mAnimation.draw(g);
							}
							if (p)
							{
								GraphicsEx.drawPerspectiveOff(g);
							}
						}

						if (ges != null)
						{
							if (scale > 1)
							{
								ges.setScaleCentered(1.0f / scale);
							}
						}

						if (m.hasMapView())
						{
							bool valpos = false;
							// Track drawing reports whether a valid position was found. The
							// heading is then the pane angle plus 90 modulo 360: 300 gives 30.
							// Without one it is -1.
							bool drawPois = mTrackPane.isEnabled();
							if (drawPois)
							{
								valpos = mTrackPane.draw(g, false, xAnchor, yAnchor);
							}
							else
							{
								mTrackAngle = -1;
							}

							if (mTrackDisplay != null && mTrackDisplay.isEnabled())
							{
								mTrackDisplay.draw(g, false, xAnchor, yAnchor);
							}

							if (mPoiDisplay != null && mPoiDisplay.isEnabled())
							{
								mPoiDisplay.draw(g, xAnchor, yAnchor);
							}

							if (valpos)
							{
								if (drawReticle)
								{
									mTrackPane.drawPosition(g);
								}
								if (!mTrackPane.mInvDirection)
								{
									mTrackAngle = (mTrackPane.mAngle + 90) % 360;
								}
								else
								{
									mTrackAngle = -1;
								}

								if (mTrackPane.mHideReticle)
								{
									drawReticle = false;
								}
							}
							else
							{
								mTrackAngle = -1;
							}

							// The reticle is drawn last among the markers, in its track view when
							// the track pane found a valid position; the pane can hide it.
							if (drawReticle)
							{
								ReticlePane r = mReticlePane;
								if (drawPois & valpos)
								{
									r.drawTrackView(g);
								}
								else
								{
									r.draw(g);
								}
							}

							if (mMapSelectionRectangle != null)
							{
								mMapSelectionRectangle.draw(g);
							}

							m.drawBorder(g);
							if (p)
							{
								GraphicsEx.drawPerspectiveOff(g);
							}

							MapComponentAdapter.mIsShown = true;
						}
						else if (p)
						{
							GraphicsEx.drawPerspectiveOff(g);
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Paint errors are logged and swallowed, so one bad frame does not end painting.
				ExceptionEx.printStackTrace(e);
				Log.logErrorNoUi(StringTable.mError_0061, e);
			}
		}

		public override bool keyRepeated(int keyCode)
		{
			// Repeats of game actions 3, 4, 8 and 2 start a keyboard key task; other keys are
			// ignored, and true is always returned.
			int gameAction = getGameAction(keyCode);

			switch (gameAction)
			{
				case 3:
					startKeyTask(gameAction);
					break;
				case 4:
					startKeyTask(gameAction);
					break;
				case 8:
					startKeyTask(gameAction);
					break;
				case 2:
					startKeyTask(gameAction);
					break;

			}
			return true;
		}

		public override bool keyReleased(int keyCode)
		{
			// Any key release cancels a running key task.
			stopKeyTask();
			return true;
		}

		public override bool keyPressed(int keyCode)
		{
			if (mMap != null)
			{
				// Keys are swallowed while the map loads or an open is in progress.
				if (mMap.isLoading() || mDuringOpen)
				{
					return true;
				}

				int gameAction = getGameAction(keyCode);

				mReticleController.onKeyPressed(gameAction, keyCode);

				// Action 1 goes to track editing when the track is editable, and otherwise
				// requests the waypoint display. Other actions go to the map; a positive result
				// updates the info pane, and any result above -1 counts as handled.
				if (gameAction == 1)
				{
					if (isTrackEditable())
					{
						mTrackPane.keyAction(gameAction, keyCode);
						return true;
					}
					else
					{
						return showWP();
					}
				}
				else
				{
					int r = mMap.keyAction(gameAction, keyCode);
					if (r > 0)
					{
						mGui.setInfoPaneLocation(getLocation());
					}
					return r > -1;
				}
			}
			return false;
		}

		public virtual bool showWP()
		{
			if (mPoiDisplay != null && mPoiDisplay.isEnabled())
			{
				return mPoiDisplay.requestShowWaypoint();
			}
			return false;
		}

		public virtual MapLayerState getMapLayerState()
		{
			MapLayerState state = new MapLayerState();
			if (mDesc != null)
			{
				// Stores the effective resolution divided by the current scale: 4.0 m/px at scale
				// 2 becomes 2.0.
				state.mCurrentPixel2MeterFactor = mDesc.getPixel2MeterFactor() / getScale();
			}
			state.mReticleEnabled = mReticleController.isReticleEnabled();
			state.mMapIsRotating = Compass.shouldRotateMap();
			state.mMapRotationDegrees = mCurrentRotation;
			state.mMapLocation = getLocation();
			return state;
		}

		public virtual void applyMapLayerState(MapLayerState state)
		{
			applyMapLayerState(state, null);
		}

		public virtual int applyMapLayerState(MapLayerState state, MapDescriptorBase mapDesc)
		{
			int newScale = 1;
			// Restores reticle and rotation state. The best matching atlas map is selected, and
			// only on map 0 is a digital scale derived: 10 m/px with mMapScale 1 and a saved 2.4
			// gives 10 / 2.4 + 0.5 = 4.67, truncated to 4. Only values from 2 to 7 are accepted;
			// otherwise 1 is returned.
			if (state != null)
			{
				mReticleController.setEnabledAndUpdateExternalStates(state.mReticleEnabled);
				Compass.setShouldRotateMap(state.mMapIsRotating);
				if (state.mMapRotationDegrees != -1f)
				{
					setRotation(state.mMapRotationDegrees);
				}

				if (mapDesc != null && state.mCurrentPixel2MeterFactor != -1d && mapDesc is MapAtlas)
				{
					MapAtlas atlas = (MapAtlas) mapDesc;
					int bestMatchingMap = atlas.getBestMatchingMapDescriptorIndex(state.mCurrentPixel2MeterFactor);
					if (bestMatchingMap >= 0)
					{
						atlas.setCurrentMapIdx(bestMatchingMap);
						if (bestMatchingMap == 0)
						{
							double mapPixelResolution = atlas.getMapDescriptor().getPixel2MeterFactor() / mMapScale;
							if (mapPixelResolution > 0)
							{
								int tempScale = (int)(mapPixelResolution / state.mCurrentPixel2MeterFactor + 0.5);
								if (tempScale >= 2 && tempScale < 8)
								{
									newScale = tempScale;
								}
							}
						}
					}
				}
			}
			return newScale;
		}

		public virtual int getScale()
		{
			// Scale including the map pre-scale, or 1 without a map.
			if (mMap == null)
			{
				return 1;
			}
			return mMap.getScale();
		}

		/// <returns> scale without map-scale </returns>
		public virtual int getScaleBase()
		{
			// Divides the pre-scale out: a map scale of 8 with mMapScale 4 gives 2.
			if (mMap == null)
			{
				return 1;
			}
			return mMap.getScale() / mMapScale;
		}

		/// <summary>
		/// Sets the new scale and performs the needed calls to resize the
		/// displayed bitmaps and poi/track. This method can be called from
		/// another thread.
		/// </summary>
		public virtual void setScale(int scale)
		{
			// The argument is a base scale and is multiplied by mMapScale: base 3 with mMapScale 2
			// applies 6 everywhere. The map and the track and trace panes must already exist, so
			// this works only after the first open.
			scale = mMapScale * scale;
			mGui.setScale(scale);
			mMap.setScale(scale);
			mTrackPane.setScale(scale);
			mTrackDisplay.setScale(scale);
			if (mPoiDisplay != null)
			{
				mPoiDisplay.setScale(scale);
			}

			mReticleController.onSetScale(scale);
			if (mMapSelectionRectangle != null)
			{
				mMapSelectionRectangle.setScale(scale);
			}
		}

		public virtual void setRotation(float angle)
		{
			// The fraction is truncated, so 45.9 becomes 45.
			mCurrentRotation = (int)angle;
		}

		public virtual int getCurrentTrackPointIdx()
		{
			if (mTrackPane != null)
			{
				return mTrackPane.getCurrentIdx();
			}
			return -1; // -1: no track at all. User has to start tracking.
		}

		public virtual void finalizes()
		{
			// Closes an open layer and cancels the key timer; a cancelled timer cannot schedule
			// new tasks.
			if (!mClosed)
			{
				mClosed = true;
				close();
				repaint();
			}
			if (mKeyTimer != null)
			{
				mKeyTimer.cancel();
				mKeyTask = null;
			}
		}

		public override int getLayerZPosition()
		{
			return 1;
		}

		public override string ToString()
		{
			return "MapLayer2D " + mObj;
		}

		public virtual void setUpdateAutoPos(bool updateAutoPos)
		{
			mReticleController.configure(updateAutoPos);
		}

		public virtual IMapLayerImpl.EMapType getMapType()
		{
			return IMapLayerImpl.EMapType.MAP_TYPE_2D;
		}

		public virtual void closeAndHide()
		{
			// Closes, keeping the track pane enabled, then hides the layer.
			if (!isClosed())
			{
				close(false);
			}
			hideDisplayable();
		}

		public virtual void pause()
		{
			// The map is refreshed before pausing; while paused, locationUpdated still updates
			// state but does not repaint.
			if (mMap != null)
			{
				mMap.refresh();
			}
			mPaused = true;
		}

		public virtual void resume()
		{
			mPaused = false;
		}

		public virtual bool isMinimizeable()
		{
			return true;
		}

		public virtual IMapLayerOptions getOptions()
		{
			return null;
		}

		public virtual void refreshPois(bool allowNet)
		{
			if (mPoiDisplay != null)
			{
				mPoiDisplay.refreshPois(allowNet);
			}
		}

		public virtual bool isCrossNeeded()
		{
			return true;
		}

		public static void waitForLocationPixelAndCoordinate(Map m, int x, int y, bool blocking, Coordinate point)
		{
			// When isIphone() is true, positioning uses the coordinate only and does nothing
			// without one. Elsewhere it waits for the map to reach the pixel, blocking as
			// requested.
			if (Platform.Instance.isIphone())
			{
				if (point != null)
				{
					m.setLocation(point);
				}
				return;
			}
			m.waitForLocation(x, y, blocking);
		}

		public virtual void refreshMaps()
		{
		}

		/// <summary>
		/// Timer task behind long presses and held keys. It is scheduled as soon as it is
		/// constructed, and its mRun flag tells stopKeyTask whether it fired.
		/// </summary>
		public class KeyTask : TimerTask
		{
			private MapLayer2DBase Outer;
			public int mKey;
			public bool mRun;
			public bool mKeyboard;

			public KeyTask(int key, int delay, int period, bool keyboard, MapLayer2DBase Outer)
			{
				this.Outer = Outer;
				init(key, delay, period);
				this.mKeyboard = keyboard;
			}
			public KeyTask(int key, int delay, int period, MapLayer2DBase Outer)
			{
				this.Outer = Outer;
				init(key, delay, period);
			}

			public virtual void init(int key, int delay, int period)
			{
				this.mKey = key;
				// Key 1, or a period of 0, runs once after the delay; other keys repeat with the
				// period.
				if (key == 1 || period == 0)
				{
					Outer.mKeyTimer.schedule(this, delay);
				}
				else
				{
					Outer.mKeyTimer.schedule(this, delay, period);
				}
			}

			public override void run()
			{
				mRun = true;
				// Key 1 turns the reticle on if a GPS is present. Other keys first turn the
				// reticle off; if it was already off, only a keyboard task scrolls the map, and
				// only while the layer is open, loaded and not animating.
				if (mKey == 1)
				{
					if (!Outer.mReticleController.isReticleEnabled() && Application.getInstance().hasGPS())
					{
						Outer.enableReticle(true);
					}
				}
				else
				{
					if (Outer.mReticleController.isReticleEnabled())
					{
						Outer.enableReticle(false);
					}
					else
					{
						if (mKeyboard && !Outer.mClosed && !Outer.mMap.isLoading() && !Outer.isAnimationRunning())
						{
							Outer.mMap.keyAction(mKey, -1, 12);
						}
					}
				}
			}
		}

		public class TickerRunnable : Runnable
		{
			private LayerCanvas mCanvas;
			private string text;
			public TickerRunnable(LayerCanvas mCanvas, string text)
			{
				this.mCanvas = mCanvas;
				this.text = text;
			}

			public virtual void run()
			{
				// A null text removes the ticker instead of showing an empty one.
				mCanvas.setTicker(text != null ? new Ticker(text) : null);
			}
		}

		public class MapBgLogo : Logo
		{
			private MapLayer2DBase Outer;
			public MapBgLogo(string p0, string p1, int p2, int p3, MapLayer2DBase Outer) : base(p0, p1, p2, p3)
			{
				this.Outer = Outer;
			}

			public override void setAnimation(Animation a)
			{
				// Animations requested by the background logo run on the layer.
				Outer.This.setAnimation(a);
			}
		}

		public class SelectionRectangle : MapRectangle
		{
			private MapLayer2DBase Outer;
			public SelectionRectangle(IMapComponentHost host, bool download, MapLayer2DBase Outer) : base(host, download)
			{
				this.Outer = Outer;
			}

			public override void setText(string t)
			{
				// Rectangle status text goes to the info pane through setInfoPaneText's
				// three-argument form, with false as its last argument.
				Outer.mGui.setInfoPaneText(t, -1, false);
			}

			public override void startDownload()
			{
				Outer.doRectDownload();
			}

			public override void startDelete()
			{
				Outer.doRectDelete();
			}

			public override void canceled()
			{
				Outer.setMapSelectionRectangle(null);
			}
		}

		public class DeletePreloader : TileMapPreloader
		{
			private MapLayer2DBase Outer;
			public DeletePreloader(Coordinate[] location, MapAtlas atlas, bool download, MapLayer2DBase Outer) : base(location, atlas, download)
			{
				this.Outer = Outer;
			}

			public override void hide()
			{
				// Restores the progress listener and the GUI display, then reports the delete
				// result.
				MapLayer2DBase e = Outer;
				e.mGui.disableHttpStandardProgresssListener(false);
				GuiMaster.getDefaultDisplay().setCurrent(e.mGui);
				AlertBox.showInfo2(StringTable.mInformation, StringTable.mMapDeleteMapsErr);
			}
		}

		public class DownloadPreloader : TileMapPreloader
		{
			private MapLayer2DBase Outer;
			public DownloadPreloader(Coordinate[] location, MapAtlas atlas, bool download, MapLayer2DBase Outer) : base(location, atlas, download)
			{
				this.Outer = Outer;
			}

			public override void hide()
			{
				MapLayer2DBase e = Outer;
				e.mGui.disableHttpStandardProgresssListener(false);
				GuiMaster.getDefaultDisplay().setCurrent(e.mGui);
				// lastDownloadError fills log[0] and selects the finished-with-error or finished
				// message.
				string[] log = new string[1];
				AlertBox.showInfoNoTimeout((lastDownloadError(log) ? StringTable.mMapDownlFinishedError : StringTable.mMapDownlFinished), log[0]);
			}
		}

		public class BgDelayRunnable : Runnable
		{
			private MapLayer2DBase Outer;
			public BgDelayRunnable(MapLayer2DBase Outer)
			{
				this.Outer = Outer;
			}

			public virtual void run()
			{
				// Run after the background delay: hides the background if it is still shown and
				// repaints.
				if (Outer.mMapBg.isEnabled())
				{
					Outer.mMapBg.setEnabled(false);
				}
				Outer.repaint();
			}
		}

		public class NotifyingMap : Map
		{
			private MapLayer2DBase Outer;
			public NotifyingMap(IMapComponentHost host, MapDescriptor desc, Component bg, MapLayer2DBase Outer) : base(host, desc, bg)
			{
				this.Outer = Outer;
			}

			public override void notify(int info)
			{
				// All notifications are ignored while a background zoom animation runs.
				if (Outer.mMapBg.mHasAnimation == true)
				{
					return;
				}

				switch (info)
				{
					// Notification 1 only repaints. Notification 2 shows the loading text and
					// paints at once. Notification 3 clears the text. Codes 2 and 3 act only while
					// the layer is open.
					case 1:
						Outer.repaint();
						break;
					case 2:
						if (Outer.mClosed == false)
						{
							Outer.mGui.setInfoPaneText(GuiLayer.LOAD_MAP_STR, 1);
							Outer.immediatelyRepaint();
						}
						break;
					case 3:
						if (Outer.mClosed == false)
						{
							Outer.mGui.setInfoPaneText(null, 1);
							Outer.repaint();
						}
						break;
				}
			}

			public override void setAnimation(Animation a)
			{
				Outer.This.setAnimation(a);
			}
		}

		public class EditTrackPane : TrackPane
		{
			private MapLayer2DBase Outer;
			public EditTrackPane(IMapComponentHost host, Map map, int[] colors, MapLayer2DBase Outer) : base(host, map, colors)
			{
				this.Outer = Outer;
			}

			public override void editTrack()
			{
				// Reports the map centre as the edit position, so an edit listener must be set.
				Outer.getTrackEditListener().notifyEdit(mMap.getLocation());
			}

			public override void setEditable(bool editable)
			{
				base.setEditable(editable);
				// Becoming editable first moves the pane to the current location, then the reticle
				// controller is told.
				if (editable)
				{
					setCurrentLocation(true);
				}
				Outer.mReticleController.onTrackEditableChanged(editable);
			}

			public override void setText(string t)
			{
				Outer.mGui.setInfoPaneText(t, -1);
			}
		}

		public class TrackOpenedRunnable : Runnable
		{
			private Track track;
			private bool editable;
			private bool internal2;
			private MapLayer2DBase Outer;
			public TrackOpenedRunnable(Track track, bool editable, bool internal2, MapLayer2DBase Outer)
			{
				this.track = track;
				this.editable = editable;
				this.internal2 = internal2;
				this.Outer = Outer;
			}

			public virtual void run()
			{
				// Runs through Executor. A non-internal open turns off satellite display and
				// resets selection. A non-editable single-point track whose first point has
				// metadata becomes selectable; otherwise orientation resets to 4 when the reticle
				// is off. Finally the pane is enabled.
				if (!internal2)
				{
					Outer.mGui.setSatelliteEnabled(false);
					Outer.mReticleController.onTrackOpened();
					Outer.mTrackPane.setSelectable(false);
					object tp1mi = track.getTrackPoint(0).getMetaInfoItem(0);
					if (!editable && track.isSinglePoint() && tp1mi != null)
					{
						Outer.mTrackPane.setSelectable(true);
					}
					else if (!Outer.mReticleController.isReticleEnabled())
					{
						Compass.setOrientation(4);
					}
					Outer.mTrackPane.setEnabled(true);
				}
				if (editable)
				{
					Outer.mTrackPane.setEditable(true);
				}
				Outer.mTrackPane.initAnchor();
				Outer.repaint();
			}
		}

		public class SetLocationAnimation : Animation
		{
			private Map m;
			private MapDescriptor desc;
			private int py;
			private int dest_y;
			private int px;
			private int dest_x;
			private int s;
			private MapLayer2DBase Outer;
			public SetLocationAnimation(int p0, int p1, int p2, int p3, int p4, Map m, MapDescriptor desc, int py, int dest_y, int px, int dest_x, int s, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4)
			{
				this.m = m;
				this.desc = desc;
				this.py = py;
				this.dest_y = dest_y;
				this.px = px;
				this.dest_x = dest_x;
				this.s = s;
				this.Outer = Outer;
			}
			public SetLocationAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, bool p7, Map m, MapDescriptor desc, int py, int dest_y, int px, int dest_x, int s, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7)
			{
				this.m = m;
				this.desc = desc;
				this.py = py;
				this.dest_y = dest_y;
				this.px = px;
				this.dest_x = dest_x;
				this.s = s;
				this.Outer = Outer;
			}
			public SetLocationAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, bool p8, Map m, MapDescriptor desc, int py, int dest_y, int px, int dest_x, int s, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7, p8)
			{
				this.m = m;
				this.desc = desc;
				this.py = py;
				this.dest_y = dest_y;
				this.px = px;
				this.dest_x = dest_x;
				this.s = s;
				this.Outer = Outer;
			}

			public override void draw(Graphics g)
			{
				// Each frame moves from the start pixel by the delta divided by the scale, times
				// cs from getProgressCos. With px 100, dest_x 500, s 2 and cs 0.5 this gives (400
				// / 2) * 0.5 + 100 = 200, and at cs 1 it gives 300.
				double cs = getProgressCos();
				int nx = (int)((dest_x - px) / s * cs) + px;
				int ny = (int)((dest_y - py) / s * cs) + py;

				// A descriptor change or a closed layer stops the animation instead of moving a
				// different map.
				if (!System.Object.ReferenceEquals(desc, Outer.mDesc) || Outer.mClosed)
				{
					stopRendering();
				}
				else
				{
					m.setLocation(nx, ny);
				}

				Outer.This.onPaint(g);

			}

			public override Runnable release()
			{
				Runnable r = base.release();
				// Clears the move guard and notifies the panes once the animation is released.
				Outer.mInSetLocationAnimation = false;
				Outer.moveAnimationFinished();
				return r;
			}
		}

		public class RotateAnimation : Animation
		{
			private float start;
			private float min;
			private long mStartTime;
			private int endRotation;
			private int mDurTime;
			private MapLayer2DBase Outer;
			public float v = -1f;
			public RotateAnimation(int p0, int p1, int p2, int p3, int p4, float start, float min, long mStartTime, int endRotation, int mDurTime, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4)
			{
				this.start = start;
				this.min = min;
				this.mStartTime = mStartTime;
				this.endRotation = endRotation;
				this.mDurTime = mDurTime;
				this.Outer = Outer;
			}
			public RotateAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, bool p7, float start, float min, long mStartTime, int endRotation, int mDurTime, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7)
			{
				this.start = start;
				this.min = min;
				this.mStartTime = mStartTime;
				this.endRotation = endRotation;
				this.mDurTime = mDurTime;
				this.Outer = Outer;
			}
			public RotateAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, bool p8, float start, float min, long mStartTime, int endRotation, int mDurTime, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7, p8)
			{
				this.start = start;
				this.min = min;
				this.mStartTime = mStartTime;
				this.endRotation = endRotation;
				this.mDurTime = mDurTime;
				this.Outer = Outer;
			}

			public override void draw(Graphics g)
			{
				// The eased progress over 600 ms sets the angle start + c * min, wrapped when
				// negative: start 10, min -30 and c 1 give -20, stored as 340.
				float t0 = Animation.time() - mStartTime;
				float c = getAccelerateDecelerateInterpolator(t0 / mDurTime);
				// A drop in progress means the end was passed, so the final rotation is committed
				// and rendering stops.
				if (v > c)
				{
					Outer.mAnimateRotation = -1f;
					Outer.mCurrentRotation = endRotation;
					stopRendering();
				}
				else
				{
					Outer.mAnimateRotation = start + c * min;
					if (Outer.mAnimateRotation < 0f)
					{
						Outer.mAnimateRotation = 360f + Outer.mAnimateRotation;
					}
				}
				v = c;
				Outer.This.onPaint(g);
			}

			public override Runnable release()
			{
				// Release always commits the end angle and clears the guard, even if the animation
				// was cut short.
				Outer.mAnimateRotation = -1f;
				Outer.mCurrentRotation = endRotation;
				Outer.mRotateIsRunning = false;
				return base.release();
			}
		}

		public class MoveAnimation : Animation
		{
			private int pixDelta;
			private int mDurTime;
			private bool xx;
			private float dy;
			private float dx;
			private int py;
			private int px;
			private float speed;
			private MapDescriptor desc;
			private MapLayer2DBase Outer;
			public float v;
			public long pt = 0;
			public long cor = 0;

			public long mStartTime = 0;

			public MoveAnimation(int p0, int p1, int p2, int p3, int p4, int pixDelta, int mDurTime, bool xx, float dy, float dx, int py, int px, float speed, MapDescriptor desc, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4)
			{
				this.pixDelta = pixDelta;
				this.mDurTime = mDurTime;
				this.xx = xx;
				this.dy = dy;
				this.dx = dx;
				this.py = py;
				this.px = px;
				this.speed = speed;
				this.desc = desc;
				this.Outer = Outer;
			}
			public MoveAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, bool p7, int pixDelta, int mDurTime, bool xx, float dy, float dx, int py, int px, float speed, MapDescriptor desc, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7)
			{
				this.pixDelta = pixDelta;
				this.mDurTime = mDurTime;
				this.xx = xx;
				this.dy = dy;
				this.dx = dx;
				this.py = py;
				this.px = px;
				this.speed = speed;
				this.desc = desc;
				this.Outer = Outer;
			}
			public MoveAnimation(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, bool p8, int pixDelta, int mDurTime, bool xx, float dy, float dx, int py, int px, float speed, MapDescriptor desc, MapLayer2DBase Outer) : base(p0, p1, p2, p3, p4, p5, p6, p7, p8)
			{
				this.pixDelta = pixDelta;
				this.mDurTime = mDurTime;
				this.xx = xx;
				this.dy = dy;
				this.dx = dx;
				this.py = py;
				this.px = px;
				this.speed = speed;
				this.desc = desc;
				this.Outer = Outer;
			}

			public override void draw(Graphics g)
			{
				long t = getTime();
				// The first frame is backdated by 20 ms so motion starts at once.
				if (mStartTime == 0)
				{
					mStartTime = t - 20L;
				}
				t -= mStartTime;
				if (pt == 0)
				{
					pt = t;
				}
				long dt = t - pt;
				pt = t;
				float time = t - cor;
				// A frame gap over 30 ms is treated as 20 ms: a 50 ms gap adds 30 to cor and
				// subtracts it from time, so the map does not jump after a slow frame.
				if (dt > 30L) // to much time passed => to much
				// workload for GPU/Uploader/Decoder => artificial slow down
				{
					float dWait = (dt - 20L); // sum artificial times
					cor += (long)(dWait); // corrigate time to make jump larger
					time -= dWait;
				}
				float it = getAccelerationInterpolation(time / mDurTime); // normalize time to value between 0 .. 1 (including factor for accelerate/decelerate)
				// Distance is speed times span times the acceleration curve; when the curve is
				// negative, a constant deceleration of 0.002 per ms squared is used instead.
				float d = (it >= 0) ? (speed * pixDelta * it) : (speed * time - 0.002f * (time * time / 2f)); // total distance to be walked

				// Stops when the distance shrinks, the descriptor changes or the layer closes.
				if (d < v || !System.Object.ReferenceEquals(desc, Outer.mDesc) || Outer.mClosed)
				{
					stopRendering();
				}
				else
				{
					v = d;
					int dax = 0, day = 0;
					// The offset runs against the drag along both axes: dx 100, dy 50 and d 40
					// give (-40, -20); dx -100 with dy 50 gives (40, -20).
					if (xx)
					{
						float a = dy / dx;
						float x = d;
						float y = a * x;
						if (dx > 0)
						{
							dax = (int) - x;
							day = (int) - y;
						}
						else
						{
							dax = (int) x;
							day = (int) y;
						}
					}
					else
					{
						float a = dx / dy;
						float x = d;
						float y = a * x;
						if (dy > 0)
						{
							dax = (int) - y;
							day = (int) - x;
						}
						else
						{
							dax = (int) y;
							day = (int) x;
						}
					}
					// The offset is rotated about the origin into map space and added to the start
					// pixel.
					float[] rxy = Outer.rotateXY0(new float[] {dax, day});
					int nx = (int) rxy[0] + px;
					int ny = (int) rxy[1] + py;
					Outer.mMap.setLocation(nx, ny, false);
				}

				Outer.This.onPaint(g);
			}

			public override Runnable release(Graphics g)
			{
				// Updates the info pane with the final location when the graphics-based release
				// runs.
				Outer.mGui.setInfoPaneLocation(Outer.getLocation());
				return base.release(g);
			}

			public override Runnable release()
			{
				Runnable r = base.release();
				Outer.mInSetLocationAnimation = false;
				// Re-anchors POIs and clears the guard, so the next fling or set-location can
				// start.
				Outer.mPoiDisplay.initAnchor();
				Outer.moveAnimationFinished();
				return r;
			}
		}

		public class LayerReticleController : ReticlePaneStateController
		{
			private MapLayer2DBase Outer;
			public LayerReticleController(MapLayer2DBase Outer)
			{
				this.Outer = Outer;
			}

			public override bool externalIsReticleEnabled()
			{
				return Outer.mReticlePane.isEnabled();
			}

			public override void externalSetReticleEnabled(bool newState)
			{
				// The previous state is read before setting, so updateReticleDependentStates sees
				// the transition.
				bool previousState = externalIsReticleEnabled();
				Outer.mReticlePane.setEnabled(newState);
				Outer.updateReticleDependentStates(previousState, newState);
			}

			public override void externalSetReticleScale(int scale)
			{
				Outer.mReticlePane.setScale(scale);
			}

			public override void externalSetReticleNavStyle(bool f)
			{
				Outer.mReticlePane.setNavStyle(f);
			}

			/// <summary>
			/// Indicate whether no scale or rotation animations should have place.
			/// </summary>
			public override bool externalIsTrackEditing()
			{
				return Outer.isTrackEditable();
			}

			public override void externalSignalGspAvailable()
			{
				GraphicsEx.click();
			}

			public override bool externalIsMapRotating()
			{
				return Compass.shouldRotateMap();
			}

			public override void externalSetMapRotating(bool f)
			{
				// Turning map rotation on switches position flag 2 off and flag 64 on.
				Compass.setShouldRotateMap(f);
				if (f)
				{
					GuiLayer.mPos.clearFlag(2);
					GuiLayer.mPos.setFlag(64);
				}
			}

			public override void externalAddGpsTimer(GpsTimer timer)
			{
				Application.getInstance().getProvider().addGpsTimer(timer);
			}

			public override void externalRemoveGpsTimer(GpsTimer timer)
			{
				Application.getInstance().getProvider().removeGpsTimer(timer);
			}

			public override bool externalHasValidLocation()
			{
				return Outer.hasValidLocation();
			}

			public override bool externalIsMapLayerVisible()
			{
				return Outer.isVisible();
			}

			public override void externalAddCurrentPositionToHistory()
			{
				string reason = StringTable.mSearchLastScrollPosition;
				// Records the application map's location in history, and only when it is not null.
				Coordinate currentLocation = Application.getInstance().getMap().getLocation();
				if (currentLocation != null)
				{
					Application.getInstance().getHistoryManager().add(new LastLocationEntry(reason, currentLocation));
				}
			}
		}

		public class ZoomInThread : ThreadLight
		{
			private MapAtlas atlas;
			private int scale;
			private MapLayer2DBase Outer;
			public ZoomInThread(MapAtlas atlas, int scale, MapLayer2DBase Outer)
			{
				this.atlas = atlas;
				this.scale = scale;
				this.Outer = Outer;
			}
			public ZoomInThread(bool b, MapAtlas atlas, int scale, MapLayer2DBase Outer) : base(b)
			{
				this.atlas = atlas;
				this.scale = scale;
				this.Outer = Outer;
			}
			public ZoomInThread(string str, MapAtlas atlas, int scale, MapLayer2DBase Outer) : base(str)
			{
				this.atlas = atlas;
				this.scale = scale;
				this.Outer = Outer;
			}
			public ZoomInThread(string str, bool blocking, MapAtlas atlas, int scale, MapLayer2DBase Outer) : base(str, blocking)
			{
				this.atlas = atlas;
				this.scale = scale;
				this.Outer = Outer;
			}
			public override void runProtected()
			{
				Coordinate loc = Outer.getLocation();
				// incCurrentMapIndex(-1) moves to the next map in that direction. When it returns
				// false, the reopened map is also scaled to twice the passed base scale: 2 gives
				// 4.
				bool change = !atlas.incCurrentMapIndex(-1);
				MapDescriptor md = atlas.getMapDescriptor();
				Outer.openMap(true, md, loc, 1);
				if (change)
				{
					Outer.setScale(scale * 2);
					Outer.repaint();
				}
			}
		}

		public class OpenZoomThread : ThreadLight
		{
			private int idx;
			private MapLayer2DBase Outer;
			public OpenZoomThread(int idx, MapLayer2DBase Outer)
			{
				this.idx = idx;
				this.Outer = Outer;
			}
			public OpenZoomThread(bool b, int idx, MapLayer2DBase Outer) : base(b)
			{
				this.idx = idx;
				this.Outer = Outer;
			}
			public OpenZoomThread(string str, int idx, MapLayer2DBase Outer) : base(str)
			{
				this.idx = idx;
				this.Outer = Outer;
			}
			public OpenZoomThread(string str, bool blocking, int idx, MapLayer2DBase Outer) : base(str, blocking)
			{
				this.idx = idx;
				this.Outer = Outer;
			}
			public override void runProtected()
			{
				// Index 0 or more opens that map at scale 1; a negative index opens map 0 at its
				// absolute value. If the open fails, the previous index is restored and the error
				// logged.
				int ss = 1;
				int idxc = idx;
				if (idxc < 0)
				{
					ss = -1 * idxc;
					idxc = 0;
				}
				if (ss < 8)
				{
					Outer.setScale(ss);
					if (Outer.mDescBase is MapAtlas)
					{
						MapAtlas atlas = (MapAtlas) Outer.mDescBase;
						int cidx = atlas.getCurrentMapIdx();
						try
						{
							Coordinate loc = Outer.getLocation();
							atlas.setCurrentMapIdx(idxc);
							MapDescriptor md = atlas.getMapDescriptor();
							Outer.openMap(true, md, loc, ss);
						}
						catch (System.Exception e)
						{
							Log.logError(StringHelper.replaceVariables(StringTable.mError_0128, new string[]{"zoom_" + cidx}), e);
							atlas.setCurrentMapIdx(cidx);
						}
					}
				}
			}
		}
	}

}
