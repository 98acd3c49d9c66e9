/*
 * Abstract base for the app's position sources, with one shared instance kept in This. init
 * registers the GPS source setting once. getInstance(int) builds the matching subclass, registers
 * the altitude, coordinate-format and distance settings with the new instance as listener, and
 * applies each one through propertyChanged. Subclasses report fixes through
 * notifyLocationListeners, which updates signal sounds, polls the GpsTimers, then calls listeners
 * from highest priority down. start and stop wrap the subclass hooks and briefly force the
 * reported state so listeners see the transition.
 */
using System;
using javax.microedition.lcdui;
using valderen.platform;
using shared.valderen.filter;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.elevation;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gps;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.sound;
using pelvabex.util;
using valderen.elevation;
using shared.valderen.elevation;
namespace pelvabex.location
{
	using Log = shared.valderen.util.Log;
	using LocationProviderJava = javax.microedition.location.LocationProvider;

    public abstract class LocationProvider : java.lang.ObjectJava, ILocationProvider, IPropertyListener, IProvider
    {

        /// <summary>
        /// Property keys. propertyChanged dispatches on these exact strings, and init and
        /// getInstance(int) register them with default values.
        /// </summary>
        public const System.String PROPERTY_AGPS_ALLOWED = "agps";

        public const System.String PROPERTY_GPS_SOURCE = "gps source";

        public const System.String PROPERTY_USE_ORIENATION = "use orientation";

        public const System.String PROPERTY_COORDINATE_FORMAT = "coordinate format";

        public const System.String PROPERTY_GPS_ALT_ADJ = "alt_adjustment";
        public const System.String PROPERTY_ALT_VALUES = "alt_values";

        public const System.String PROPERTY_ALT_FILTER = "alt_filter";

        public const System.String PROPERTY_LOCAL_DIST = "local_dist";

        public const System.String PROPERTY_SPECIAL_ALT_FILTER = "special.altitude.filter";

        /// <summary>
        /// Stored values of the altitude-source setting, read into mAltValues. The chosen list
        /// index is stored as-is, so these must match the order of the choice list.
        /// </summary>
        public const int ALT_GPS = 0;

        public const int ALT_MOD = 1;

        public const int ALT_BAR = 2;

        /// <summary>
        /// Stored values of the altitude-filter setting. propertyChanged maps them to no filter or
        /// to filters built with 10, 30 and 100.
        /// </summary>
        public const int ALT_FILER_NO = 0;

        public const int ALT_FILER_LIGHT = 1;

        public const int ALT_FILER_STRONG = 2;

        public const int ALT_FILER_VERY_STRONG = 3;


        /// <summary>
        /// Provider kinds kept in type. getInstance(int) switches on them; UNKNOWN matches no case,
        /// so no provider is built for it.
        /// </summary>
        public const int UNKNOWN = 0;

        public const int BLUETOOTH = 1;

        public const int JSR179 = 2;

        public const int SIMULATOR = 3;

        public const int HGE = 4;

        /// <summary>
        /// Created by init. adjustAltitude uses it only when the altitude source is ALT_BAR.
        /// </summary>
        public static BaroCalibrator baroCalibrator;

        public static int type = UNKNOWN;

        /// <summary>
        /// Offset added to every filtered altitude. propertyChanged accepts only values strictly
        /// between -100 and 100 and otherwise keeps the previous one.
        /// </summary>
        public static int altAdjustment = 0;

        /// <summary>
        /// Kept in order from highest to lowest priority by addLocationListener. Add, remove and
        /// contains all lock on it.
        /// </summary>
        public java.util.Vector<object> mListeners;

        /// <summary>
        /// The shared provider. getInstance replaces it when a different type is requested, and
        /// initStatic clears it.
        /// </summary>
        public static LocationProvider This = null;

        /// <summary>
        /// Makes init a one-time step; initStatic resets it so init runs again.
        /// </summary>
        public static bool mPropertiesInitialized = false;

        public bool mPause;

        /// <summary>
        /// Time of the last colorSwitch toggle, which limits toggling to once per 500 ms.
        /// </summary>
        public static long mTime = 0;

        /// <summary>
        /// Static, so the last seen state survives when the provider is replaced. signal compares
        /// each new state with it to detect changes.
        /// </summary>
        public static long mLastState = 0;

        /// <summary>
        /// -1 means no override. Any other value is returned by getState in place of the subclass
        /// state during start and stop notifications.
        /// </summary>
        public int mOverrideState = - 1;

        public bool mStarted = false;

        /// <summary>
        /// Selected altitude source: ALT_GPS, ALT_MOD or ALT_BAR, set by propertyChanged.
        /// </summary>
        public int mAltValues;

        /// <summary>
        /// Timers polled on every notification through processGpsTimers.
        /// </summary>
        public java.util.Vector<object> mScheduledTimers;
        /// <summary>
        /// Smooths altitudes in filterAltitude; null leaves them unfiltered.
        /// </summary>
        public WeightedAverageFilter mWeightedAverageFilter;

        /// <summary>
        /// Resets the static state so the next getInstance runs init again and builds a new
        /// provider. Listeners are cleared before This is dropped, so they are not handed to the
        /// next instance as getInstance(int) does on a type change.
        /// </summary>
        public static void initStatic()
        {
            LocationProvider.mPropertiesInitialized = false;
            if (LocationProvider.This != null)
            {
                LocationProvider.This.stop();
                if (LocationProvider.This.mListeners != null)
                {
                    LocationProvider.This.mListeners.removeAllElements();
                }
                LocationProvider.This = null;
            }
        }

        public abstract void enableSpecialFilter(bool f);

        private void initMembers()
        {
            mListeners = new java.util.Vector<object>();
            mOverrideState = -1;
            mScheduledTimers = new java.util.Vector<object>();
        }

        public abstract void startImpl(int mode);

        public abstract void stopImpl();

        public abstract int getStateImpl();

        public abstract ILocation getLastKnownLocation();

        public abstract void reset();

        public LocationProvider()
        {
            initMembers();
        }

        public virtual void ShowLocationProviderStatusAltertsChecked()
        {
        }

        /// <summary>
        /// Does nothing unless started. After stopImpl, listeners are notified with a null location
        /// while getState reports 7, one of the two states isStoppedState accepts. The finally
        /// block removes the override even if the notification throws.
        /// </summary>
        public virtual void stop()
        {
            if (!mStarted)
            {
                return;
            }
            mStarted = false;
            stopImpl();
            try
            {
                mOverrideState = 7;
                notifyLocationListeners(this);
            }
            finally
            {
                mOverrideState = -1;
            }
        }

        /// <summary>
        /// Ignored while already started. Listeners hear about the coming start, with getState
        /// forced to notificationState, before startImpl runs. mStarted and the connect counter
        /// change only after startImpl returns, so a throwing startImpl leaves the provider
        /// stopped.
        /// </summary>
        public virtual void start(int mode, int notificationState)
        {
            if (mStarted)
            {
                return;
            }
            try
            {
                mOverrideState = notificationState;
                notifyLocationListeners(this);
            }
            finally
            {
                mOverrideState = -1;
            }
            startImpl(mode);
            mStarted = true;
            ApemapAnalytics.values().mConnectGPSCount++;
        }

        /// <summary>
        /// Starts with notification state 5.
        /// </summary>
        public virtual void start(int mode)
        {
            start(mode, 5);
        }

        public virtual int getState()
        {
            if (mOverrideState != - 1)
            {
                return mOverrideState;
            }
            return getStateImpl();
        }

        /// <summary>
        /// Base capabilities: no orientation, no pressure, not active, and the enable calls report
        /// false. Subclasses override these.
        /// </summary>
        public virtual bool hasOrientation()
        {
            return false;
        }

        public virtual bool hasPressure()
        {
            return false;
        }

        public virtual bool isActive()
        {
            return false;
        }

        public virtual bool enableMagnetic(bool en)
        {
            return false;
        }

        public virtual bool enablePressure(bool en)
        {
            return false;
        }

        public virtual void pause(bool p)
        {
            mPause = p;
        }

        /// <summary>
        /// Runs init first, which on its first call sets type to JSR179. If init failed, type stays
        /// UNKNOWN, so null is returned unless a provider already exists.
        /// </summary>
        public static LocationProvider getInstance()
        {
            init();
            return getInstance(type);
        }

        public static LocationProvider getInstance(int providerType)
        {
            // When the type changes, the old provider's listeners are handed to the new one,
            // unless the new one already has listeners of its own.
            java.util.Vector<object> oldListeners = null;
            if (This != null && type != providerType)
            {
                This.stop();
                oldListeners = This.mListeners;
                This = null;
            }
            if (This == null)
            {
                // type is set before the switch, so the HGE case keeps the requested value without
                // assigning it again.
                type = providerType;
                // Setting this here also makes later init calls return early.
                mPropertiesInitialized = true;
                switch (type)
                {
                    case JSR179:
                        // Loaded by class name, so that class must exist and have a public
                        // parameterless constructor.
                        This = (LocationProvider) java.lang.Class.forName("pelvabex.location.LocationProviderInternal").newInstance();
                        type = JSR179;
                        break;

                    case BLUETOOTH:
                        This = new GpsReceiver();
                        type = BLUETOOTH;
                        break;

                    case SIMULATOR:
                        // The simulator replays a track file from the app directory, using gps.txt
                        // when gps.trk is missing.
                        System.String gpsTrk = Application.getInstance().getDirectory("app") + "/gps.trk";
                        if (!DirectoryManager.doesFileExist(gpsTrk))
                        {
                            gpsTrk = Application.getInstance().getDirectory("app") + "/gps.txt";
                        }
                        This = new GpsReceiver(gpsTrk, false);
                        type = SIMULATOR;
                        break;

                    case HGE:
                        This = new GpsReceiver("comm:AT5;baudrate=9600", true);
                        break;
                }
                if (This != null)
                {
                    if (oldListeners != null && This.mListeners.size() == 0)
                    {
                        This.mListeners = oldListeners;
                    }
                    // Each registration passes This as listener and is followed by a
                    // propertyChanged call, so the stored value takes effect on the new instance
                    // at once. The altitude-adjustment default comes from the phone's GPS height
                    // correction.
                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_GPS_ALT_ADJ, "" + PhoneInfo.getPhone().getDefaultGpsHeightCorrection(), new PropertyTypeInfo(72, PropertyTypeInfo.TYPE_INTEGER, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropAltAdjustment, StringTable.mPropAltAdjustmentInfo, null, This));
                    This.propertyChanged(PROPERTY_GPS_ALT_ADJ);

                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_AGPS_ALLOWED, "true", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_BOOLEAN, 162, StringTable.mPropAGpsAllowed, StringTable.mPropAGpsAllowedInfo));
                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_USE_ORIENATION, "true", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_BOOLEAN, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropUseCompass, StringTable.mPropUseCompassInfo));

                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_COORDINATE_FORMAT, "0", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_STRING, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropCoordinateFormat, StringTable.mPropCoordinateFormatInfo, new PropertyValidatorChoice(Coordinate.COORDINATE_FORMATS), This));
                    This.propertyChanged(PROPERTY_COORDINATE_FORMAT);

                    System.String[] values;
                    // The chosen index is stored under PROPERTY_ALT_VALUES and compared with
                    // ALT_GPS, ALT_MOD and ALT_BAR. The third choice, index 2, is offered only
                    // when the phone can use pressure.
                    if (PhoneInfo.getPhone().PropertyCanUsePressure)
                    {
                        values = new System.String[]{"GPS", "Höhenmodell", "Luftdruck"};
                    }
                    else
                    {
                        values = new System.String[]{"GPS", "Höhenmodell"};
                    }
                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_ALT_VALUES, "0", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_INTEGER, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropAltitudeSource, StringTable.mPropAltitudeSourceInfo, new PropertyValidatorChoice(values), This));
                    This.propertyChanged(PROPERTY_ALT_VALUES);
                    // The special altitude filter setting exists only where the platform supports
                    // it.
                    if (LocationProviderJava.canSpecialFilter())
                    {
                        pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_SPECIAL_ALT_FILTER, "true", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_BOOLEAN, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropSpecialAltFilter, StringTable.mPropSpecialAltFilterInfo, PropertyTypeInfo.NoValidator, This));
                        This.propertyChanged(PROPERTY_SPECIAL_ALT_FILTER);
                    }
                    // Choices 0 to 3 line up with ALT_FILER_NO through ALT_FILER_VERY_STRONG. The
                    // default 1 gives the filter built with 10.
                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_ALT_FILTER, "1", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_INTEGER, PropertyTypeInfo.FLAG_NO_DELETE, StringTable.mPropAltitudeFilter, StringTable.mPropAltitudeFilterInfo, new PropertyValidatorChoice(new System.String[]{StringTable.mPropAltFilterNo, StringTable.mPropAltFilterEasy, StringTable.mPropAltFilterStrong, StringTable.mPropAltFilterVeryStrong}), This));
                    This.propertyChanged(PROPERTY_ALT_FILTER);
                    // Defaults to false; propertyChanged copies it into the platform provider's
                    // static flag.
                    pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_LOCAL_DIST, "false", new PropertyTypeInfo(PropertyTypeInfo.GRP_GPS, PropertyTypeInfo.TYPE_BOOLEAN, 162, StringTable.mPropLocalDist, StringTable.mPropLocalDistInfo));
                    This.propertyChanged(PROPERTY_LOCAL_DIST);
                }
            }
            return This;
        }

        public static int getType()
        {
            return type;
        }

        /// <summary>
        /// Toggles the map's colour flag at most every 500 ms and only while mIsShown is set.
        /// Clearing mIsShown makes the next toggle wait until it is set again.
        /// </summary>
        public static void colorSwitch()
        {
            long time = System.SystemJava.currentTimeMillis();
            if (time - mTime > 500 && MapComponentAdapter.mIsShown)
            {
                MapComponentAdapter.mColorSwitch = !MapComponentAdapter.mColorSwitch;
                MapComponentAdapter.mIsShown = false;
                mTime = time;
            }
        }

        /// <summary>
        /// Duplicates are ignored. The new listener goes before the first one whose priority is
        /// lower or equal, so the list stays in descending order and newer listeners come before
        /// older ones of equal priority. Example: with priorities [5, 3, 1], adding 3 stops at
        /// index 1 and gives [5, 3 (new), 3, 1].
        /// </summary>
        public virtual void addLocationListener(ILocationListener listener)
        {
            lock (mListeners)
            {
                if (!mListeners.contains(listener))
                {
                    int i = 0;
                    for (; i < mListeners.size(); i++)
                    {
                        ILocationListener current = (ILocationListener) mListeners.elementAt(i);
                        if (current != null && current.getPriority() <= listener.getPriority())
                        {
                            break;
                        }
                    }
                    mListeners.insertElementAt(listener, i);
                }
            }
        }

        public virtual void removeLocationListener(ILocationListener listener)
        {
            lock (mListeners)
            {
                mListeners.removeElement(listener);
            }
        }

        public virtual bool containsLocationListener(ILocationListener listener)
        {
            lock (mListeners)
            {
                return mListeners.contains(listener);
            }
        }

        /// <summary>
        /// Appends the timer; one already scheduled is not added twice.
        /// </summary>
        public virtual void addGpsTimer(GpsTimer timer)
        {
            lock (mScheduledTimers)
            {
                if (!mScheduledTimers.contains(timer))
                {
                    mScheduledTimers.addElement(timer);
                }
            }
        }

        public virtual void removeGpsTimer(GpsTimer timer)
        {
            lock (mScheduledTimers)
            {
                mScheduledTimers.removeElement(timer);
            }
        }

        /// <summary>
        /// Replaces the altitude with the height model's value when the current altitude is not
        /// positive or the second returned value is below 40, and returns true only then. With no
        /// model, no coordinate, or an exception (which is printed), the altitude is left unchanged
        /// and false is returned.
        /// </summary>
        public virtual bool takeAltitudeFromHeightModel(ILocation loc)
        {
            IElevationModel em = Elevations.getDefaultModel();
            Coordinate coord = loc.getLocation();
            if (em != null && coord != null)
            {
                try
                {
                    int[] elev = em.getElevationAndHeightDiff(coord);
                    int height = elev[0];
                    int heightDiff = elev[1];
                    if (coord.getAltitude() <= 0 || heightDiff < 40)
                    {
                        coord.setAltitude(height);
                        return true;
                    }
                }
                catch (System.Exception e)
                {
                    System.ExceptionEx.printStackTrace(e);
                }
            }
            return false;
        }

        /// <summary>
        /// The vertical precision becomes an integer weight of 100 divided by it: precision 10
        /// gives 10, 50 gives 2, and anything above 100 gives 0. Zero or a negative precision gives
        /// 1. The altitude is truncated to int, smoothed with that weight when a filter is set,
        /// clamped to 0, and only then shifted by offset, so a negative offset can still give a
        /// negative altitude.
        /// </summary>
        public virtual void filterAltitude(ILocation loc, float offset)
        {
            if (loc != null && loc.hasLocation())
            {
                Coordinate coord = loc.getLocation();
                int alt = (int) coord.getAltitude();
                int precVert = (int) loc.getPrecisionVertical();
                if (precVert > 0)
                {
                    precVert = 100 / precVert;
                }
                else
                {
                    precVert = 1;
                }
                alt = (mWeightedAverageFilter != null) ? mWeightedAverageFilter.filterValue(alt, precVert) : alt;
                alt = alt < 0 ? 0 : alt;
                coord.setAltitude(alt + offset);
            }
        }

        /// <summary>
        /// Order matters: filtering and the global offset come first, then the chosen source may
        /// override the result. The height model does so only under the conditions in
        /// takeAltitudeFromHeightModel, and the barometer only when a calibrator exists.
        /// </summary>
        public virtual void adjustAltitude(ILocation loc)
        {
            filterAltitude(loc, altAdjustment);
            if (mAltValues == ALT_MOD)
            {
                takeAltitudeFromHeightModel(loc);
            }
            else if (mAltValues == ALT_BAR)
            {
                if (baroCalibrator != null)
                {
                    baroCalibrator.adjustAltitude(loc);
                }
            }
        }

        /// <summary>
        /// Re-sends the current provider's last known location to all listeners; exceptions are
        /// printed and swallowed.
        /// </summary>
        public static void fireLocation()
        {
            if (This != null)
            {
                try
                {
                    This.notifyLocationListeners(This.getLastKnownLocation());
                }
                catch (System.Exception e)
                {
                    System.ExceptionEx.printStackTrace(e);
                }
            }
        }

        /// <summary>
        /// State 4 is skipped entirely, leaving mLastState unchanged. Any other state except 1
        /// resets Compass.mHasSpeed. On a change, entering 1 plays the available sound and going
        /// from 1 to 2 or 3 plays the lost sound; other transitions are silent.
        /// </summary>
        public virtual void signal()
        {
            int state = getState();
            if (state != 4)
            {
                if (state != 1)
                {
                    Compass.mHasSpeed = 0;
                }
                if (mLastState != state)
                {
                    if (state == 1)
                    {
                        SoundManager.me.GpsSignalAvailable.play();
                    }
                    else if (mLastState == 1)
                    {
                        if (state == 2 || state == 3)
                        {
                            SoundManager.me.GpsSignalLost.play();
                        }
                    }
                }
                mLastState = state;
            }
        }

        /// <summary>
        /// Timers are checked only here, so a due timer fires at the next notification after its
        /// duration has passed, not at the exact moment.
        /// </summary>
        public virtual void processGpsTimers()
        {
            for (int i = 0; i < mScheduledTimers.size(); i++)
            {
                ((GpsTimer) mScheduledTimers.elementAt(i)).checkTimer();
            }
        }

        public virtual void notifyLocationListeners(ILocation l)
        {
            notifyLocationListeners(this, l);
        }

        /// <summary>
        /// Used by start and stop: listeners get the provider with a null location, so they must
        /// read getState instead of a fix.
        /// </summary>
        public virtual void notifyLocationListeners(LocationProvider p)
        {
            notifyLocationListeners(p, null);
        }

        /// <summary>
        /// Each call first updates signal sounds and polls timers, so both run at notification
        /// rate. It then calls listeners in list order, highest priority first. A listener's
        /// exception is printed and logged and the loop continues, so one failing listener does not
        /// stop the rest.
        /// </summary>
        public virtual void notifyLocationListeners(LocationProvider p, ILocation l)
        {
            signal();
            processGpsTimers();
            {
                ILocationListener t = null;
                for (int i = 0; i < mListeners.size(); i++)
                    try
                    {
                        t = (ILocationListener) mListeners.elementAt(i);
                        if (t != null)
                        {
                            t.locationUpdated(p, l);
                        }
                    }
                    catch (System.Exception e)
                    {
                        System.ExceptionEx.printStackTrace(e);
                        Log.logErrorNoUi("Notify LocationListener failed! " + t, e);
                    }
            }
        }

        /// <summary>
        /// Listener for the GPS source setting: any non-zero choice is reset to 0, so the setting
        /// always ends at its first option. On Android a yes/no question comes first, and yes opens
        /// an intent through AlertBox.showIntent.
        /// </summary>
        public class GpsSourceListener : IPropertyListener
        {
            public GpsSourceListener()
            {
            }

            public virtual void propertyChanged(System.String name)
            {
                if (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(name) != 0)
                {
                    if (Platform.Instance.isAndroid())
                    {
                        AlertBox.showYesNo(StringTable.mQuestion, StringTable.mPropertyBluetoothGps,
                                           new OfferBtGpsAppCommandListener());
                    }
                    // If this write calls the listener again, the value 0 makes that call do
                    // nothing.
                    pelvabex.util.PropertyManagerMe.getInstance().setProperty(name, "0");
                }
            }

            public class OfferBtGpsAppCommandListener : CommandListener
            {
                public OfferBtGpsAppCommandListener()
                {
                }

                public virtual void commandAction(Command c, Displayable d)
                {
                    if (c == AlertBox.YES)
                    {
                        AlertBox.showIntent("market://details?id=de.mobilej.btgps");
                    }
                }
            }

        }

        /// <summary>
        /// Locks on this instance and applies one setting by name; unknown names are ignored.
        /// </summary>
        public virtual void propertyChanged(System.String name)
        {
            lock (this)
            {
                if (name.Equals(PROPERTY_GPS_ALT_ADJ))
                {
                    int adjustment = pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_GPS_ALT_ADJ);
                    // Out-of-range values such as 150 are ignored, and altAdjustment keeps its
                    // previous value.
                    if (adjustment < 100 && adjustment > - 100)
                    {
                        altAdjustment = adjustment;
                    }
                }
                else if (name.Equals(PROPERTY_COORDINATE_FORMAT))
                {
                    Coordinate.STD_COORDINATE_FORMAT = Coordinate.str2format(pelvabex.util.PropertyManagerMe.getInstance().getProperty(PROPERTY_COORDINATE_FORMAT));
                }
                else if (name.Equals(PROPERTY_ALT_VALUES))
                {
                    mAltValues = pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_ALT_VALUES);
                    // ALT_GPS and ALT_MOD turn pressure off. ALT_BAR turns it on only when the
                    // phone can use pressure. Other values leave the pressure setting as it was.
                    switch (mAltValues)
                    {
                        default:
                            break;
                        
                        case ALT_GPS:
                            enablePressure( false);
                            break;
                        
                        case ALT_BAR:
                            if (PhoneInfo.getPhone().PropertyCanUsePressure)
                            {
                                enablePressure( true);
                            }
                            else
                            {
                                enablePressure( false);
                            }
                            break;
                        
                        case ALT_MOD:
                            enablePressure( false);
                            break;
                    }
                }
                else if (name.Equals(PROPERTY_SPECIAL_ALT_FILTER))
                {
                    // Goes to the shared instance rather than this one; nothing happens before one
                    // exists.
                    if (This != null)
                    {
                        This.enableSpecialFilter(pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_SPECIAL_ALT_FILTER));
                    }
                }
                else if (name.Equals(PROPERTY_ALT_FILTER))
                {
                    // Stronger settings get larger constructor arguments; an unknown value keeps
                    // the current filter.
                    switch (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_ALT_FILTER))
                    {
                        default:
                            break;
                        
                        case ALT_FILER_NO:
                            mWeightedAverageFilter = null;
                            break;
                        
                        case ALT_FILER_LIGHT:
                            mWeightedAverageFilter = new WeightedAverageFilter(10);
                            break;
                        
                        case ALT_FILER_STRONG:
                            mWeightedAverageFilter = new WeightedAverageFilter(30);
                            break;
                        
                        case ALT_FILER_VERY_STRONG:
                            mWeightedAverageFilter = new WeightedAverageFilter(100);
                            break;
                    }
                }
                else if (name.Equals(PROPERTY_LOCAL_DIST))
                {
                    // A static flag on the platform location provider, so it applies whichever
                    // instance handles the setting.
                    LocationProviderJava.mLocalDistanceCalculationEnforced = pelvabex.util.PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_LOCAL_DIST);
                }
            }
        }

        /// <summary>
        /// States 3 and 7 count as stopped; stop reports 7.
        /// </summary>
        public static bool isStoppedState(int state)
        {
            return (state == 3 || state == 7);
        }

        public virtual System.String getSearchGpsString()
        {
            return shared.valderen.lang.StringTable.mInfoNoSat;
        }

        /// <summary>
        /// Runs once until initStatic resets it. It registers the GPS source setting with a
        /// GpsSourceListener, whose choice list depends on whether a certain system property is
        /// present. It forces any stored non-zero source back to 0, then selects JSR179 and creates
        /// the barometer calibrator from the default elevation model. An exception is logged; if it
        /// happens before type is set, type stays UNKNOWN and the flag stays false, so the next
        /// call tries again.
        /// </summary>
        public static void init()
        {
            if (mPropertiesInitialized)
            {
                return;
            }
            type = UNKNOWN;
            try
            {
                PropertyValidatorChoice sourceChoice = new PropertyValidatorChoice(System.SystemJava.getProperty("com.sonyericsson.imei") == null ? shared.valderen.lang.StringTable.mPropGpsSourceValues : shared.valderen.lang.StringTable.mPropGpsSourceValues2);
                IPropertyListener gpsSourceListener = new GpsSourceListener();
                pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_GPS_SOURCE, "0", new PropertyTypeInfo(72, PropertyTypeInfo.TYPE_INTEGER, (PropertyTypeInfo.FLAG_NO_DELETE | PhoneInfo.getPhone().PropertyHideFlag_GpsSource), StringTable.mPropGpsSource, StringTable.mPropGpsSourceInfo, sourceChoice, gpsSourceListener));
                if (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(PROPERTY_GPS_SOURCE) != 0)
                {
                    pelvabex.util.PropertyManagerMe.getInstance().setProperty(PROPERTY_GPS_SOURCE, "0");
                }
                type = JSR179;
                mPropertiesInitialized = true;
                baroCalibrator = new BaroCalibrator(Elevations.getDefaultModel(), PropertyManagerMe.getInstance());
            }
            catch (System.Exception e)
            {
                Log.logErrorNoUi("LocationProvider init", e);
            }
        }

        public override System.String ToString()
        {
            return "LocationProvider";
        }

        /// <summary>
        /// Providers compare equal when their ToString texts match, so all instances that keep this
        /// ToString are equal. The constant hash code 1 is consistent with that.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            return obj != null && this.ToString().Equals(obj.ToString());
        }

        public override int hashCode()
        {
            return 1;
        }

        public override int GetHashCode()
        {
            return hashCode();
        }
    }
}
