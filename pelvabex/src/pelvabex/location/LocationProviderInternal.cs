/*
 * Connects a JSR-179 device location provider to the application's own LocationProvider and turns
 * its fixes into ILocation objects for listeners. startImpl picks a device provider, first with
 * criteria and then with the default, and registers a DeviceLocationListener on it. For each valid
 * update the listener builds a LocationNotifier and runs it on the LOCATION_PROVIDER executor. The
 * notifier converts the fix through getLocation, can merge parsed NMEA sentences with
 * transferLocation, updates mLastLocation and notifies listeners. The shared fields mState,
 * mLastLocation and the two counters are changed by the listener, the notifier and start/stop, and
 * stopImpl tears the connection down again.
 */
using System;
using java.lang;
using javax.microedition.location;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.location;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.protocol.nmea0183;
using pelvabex.util;
using LocationProviderp = javax.microedition.location.LocationProvider;
using LocationListenerp = javax.microedition.location.LocationListener;
using Locationp = javax.microedition.location.Location;
using QualifiedCoordinatesp = javax.microedition.location.QualifiedCoordinates;
using Criteriap = javax.microedition.location.Criteria;
using Coordinatep = shared.valderen.location.Coordinate;
using LocationDescriptionp = shared.valderen.location.LocationDescription;

namespace pelvabex.location
{

public class LocationProviderInternal : LocationProvider, Runnable
{
  /// <summary>
  /// Key passed to Location.getExtraInfo to ask the device for raw NMEA text along with a fix.
  /// </summary>
  public const string NMEA = "application/X-jsr179-location-nmea";
  public LocationProviderp provider = null;
  public bool specialFilterEnabled = false;
  /// <summary>
  /// Set only by requestSetProviderEx, when the device provider also implements the extended
  /// interface; while it is null the magnetic, pressure and GPS-status queries report false or show
  /// nothing.
  /// </summary>
  public shared.valderen.microedition.location.ILocationProviderEx providerEx =
    null;
  public LocationListenerp mListener = null;
  /// <summary>
  /// When false, getLocation stores -1 as the course and startImpl asks for a provider without
  /// criteria.
  /// </summary>
  public bool hasCourseInfo; 
  public ProtocolHandler nmeaSentence;
  public int mState;
  /// <summary>
  /// Stays false until the device first calls providerStateChanged; until then getStateImpl reports
  /// the locally tracked mState instead of asking the provider.
  /// </summary>
  public bool hasStateInfo = false;
  /// <summary>
  /// Counts consecutive updates that LocationNotifier had to discard; once it passes 10, the cached
  /// last location is dropped.
  /// </summary>
  public int mValidlyCounter = 0; 
  public bool mHasOrientation;
  public static bool needOrientation = false;
  /// <summary>
  /// Counts consecutive invalid updates in locationUpdated; the third one in a row marks the
  /// provider TEMPORARILY_UNAVAILABLE.
  /// </summary>
  public int mValidCounter = 0;  
  /// <summary>
  /// Horizontal accuracy limits in metres for the quality levels in getQualityLevel: a smaller
  /// accuracy value gives a higher level. The level 4 value (10) is also used as a plain limit of
  /// 10 in LocationNotifier.
  /// </summary>
  public const int GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_4 = 10;
  public const int GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_3 = 30;
  public const int GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_2 = 50;
  public const int GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_1 = 300;
  public LocationProviderInternal()
  {
    initMembers();
    // wg. A325 erstmal so, da sonst GPS nicht erkannt wird
    mState = LocationProviderp.OUT_OF_SERVICE;
    nmeaSentence = new ProtocolHandler();
    // Course data is requested only when this system property is absent; startImpl can still clear
    // the flag later if no provider matches the criteria.
    hasCourseInfo = SystemJava.getProperty("com.sonyericsson.imei") == null;
  }

  
  /// <summary>
  /// These three calls pass through to the extended provider and return false while no such
  /// provider is attached.
  /// </summary>
  public override bool enableMagnetic(bool en)
  {
    return providerEx != null && providerEx.enableMagnetic(en); 
  } 
  public override bool enablePressure(bool en)
  {
    return providerEx != null && providerEx.enablePressure(en); 
  }
  public override bool hasPressure()
  {
    return providerEx != null && providerEx.hasPressure();
  } 
  
  
  private void initMembers()
  {
    mGpsWasPreviouslyAvailable = false;
  }

  public bool mGpsWasPreviouslyAvailable;
  /// <summary>
  /// Static, so the background-refresh alert is shown at most once per process and not once per
  /// provider instance.
  /// </summary>
  public static bool mShowBackgroundRereshAlertOnce = true;

  /// <summary>
  /// A system-wide GPS switch that is off gets the permanent no-satellite message; in every other
  /// case, including no extended provider, the ordinary one is used.
  /// </summary>
  public override string getSearchGpsString()
  {
    if (providerEx != null && !providerEx.isGpsEnabledSystem())
    {
      return StringTable.mInfoNoSatPermanent;
    } else
    {
      return StringTable.mInfoNoSat;
    }
  }
  /// <summary>
  /// The checks run in order and only the first failing one shows an alert: system GPS off, app not
  /// allowed, GPS error, then background use not allowed.
  /// </summary>
  public virtual void ShowLocationProviderStatusAlterts()
  {
    if (providerEx != null)
    {
      if (!providerEx.isGpsEnabledSystem())
      {
        AlertBox.showInfo2(StringTable.mGpsNotPossibleTitle, StringTable.mGpsNotPossibleSystem, false);
      } else if (!providerEx.isGpsAllowedForApp())
      {
        AlertBox.showInfo2(StringTable.mGpsNotPossibleTitle, StringTable.mGpsNotPossibleForApp, false);
      } else if (providerEx.hasGpsError())
      {
        AlertBox.showInfo2(StringTable.mGpsNotPossibleTitle, StringTable.mGpsNotPossibleError, false);
      } else if (!providerEx.isGpsAllowedInBackground() && mShowBackgroundRereshAlertOnce)
      {
        AlertBox.showInfo2(StringTable.mGpsNotPossibleTitle, StringTable.mGpsNotPossibleBackground, false);
        mShowBackgroundRereshAlertOnce = false;
      }
    }
  }

  public virtual void requestSetProviderEx()
  {
    // Only providers that implement the extended interface are adopted; status alerts are shown
    // right away so the user learns at start-up if GPS is blocked.
    if (provider != null && (object) provider is ILocationProviderEx)
    {
      providerEx = (ILocationProviderEx) (object) provider;
      ShowLocationProviderStatusAlterts();
    }
  }
  public override void ShowLocationProviderStatusAltertsChecked()
  {
    // Alerts are shown only on a change from available to not available. For example, states
    // AVAILABLE then TEMPORARILY_UNAVAILABLE show alerts once, and a following
    // TEMPORARILY_UNAVAILABLE shows nothing because the stored flag is already false.
    bool isGpsAvailable = getState() == LocationProviderp.AVAILABLE;
    if (!isGpsAvailable && mGpsWasPreviouslyAvailable)
    {
      mGpsWasPreviouslyAvailable = false;
      ShowLocationProviderStatusAlterts();
    }
    mGpsWasPreviouslyAvailable = isGpsAvailable;
  }

  public override int getStateImpl()
  {
    // The provider is copied to a local so that a stop on another thread cannot null it between
    // the check and the getState call.
    LocationProviderp p = provider;

    if (p != null)
    {
      if (!hasStateInfo) // This jsr-179 feature is unreliable
      {
        return mState;
      }
      return p.getState();
    } else
    {
      return LocationProviderp.OUT_OF_SERVICE;
    }
  }

  public ILocation mLastLocation;

  public override ILocation getLastKnownLocation()
  {
    // Without a device provider no location is reported, even if one is still cached from an
    // earlier session.
    if (provider == null)
    return null;

    return mLastLocation;
  }
  public QualifiedCoordinatesp mNewQc;

  public override void enableSpecialFilter(bool f)
  {

    // The flag is stored so that startImpl can apply it to a provider acquired later.
    specialFilterEnabled = f;
    if (provider != null)
    {
      provider.enableSpecialFilter(f);
    }
  }
  public override bool hasOrientation()
  {
    // Any failure while reading the property is treated as no orientation.
    try
    {
      return PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_USE_ORIENATION);
    }
    catch(System.Exception t1)
    {
    }
    return false;
  }
  public override bool isActive()
  {
    return mListener != null;
  }

  public override void startImpl(int mode)
  {

    // Each start begins with a fresh count of invalid updates.
    mValidCounter = 0;
    if (provider == null)
    {
      Orientation o = null;

      // If the direction pointer property is 4 or a compass is set, a non-magnetic orientation is
      // chosen; otherwise a magnetic one. The choice only decides mHasOrientation below.
      if (4 == PropertyManagerMe.getInstance().getPropertyInt("direction pointer") || PropertyManagerMe.getInstance().getPropertyInt("compass") != 0)
      {
        o = new Orientation(0, false, 0, 0);
      } else
      {
        o = new Orientation(0, true, 0, 0);
      }
      Criteriap c = new Criteriap();
      mListener = new LocationProviderInternal.DeviceLocationListener(this);
      // With course info, the criteria ask for speed, course and altitude, allow cost as set by
      // the AGPS property, and ask for low power use when phone flag 2 is set.
      if (hasCourseInfo)
      {
        c.setCostAllowed(PropertyManagerMe.getInstance().getPropertyBool(PROPERTY_AGPS_ALLOWED));
        c.setSpeedAndCourseRequired(true);
        c.setAltitudeRequired(true);
        if (PhoneInfo.getPhone().IsFlagSet(2))
        {
          c.setPreferredPowerConsumption(Criteriap.POWER_USAGE_LOW);
        }
        provider = LocationProviderp.getInstance(c);
        requestSetProviderEx();
      }
      // If no provider matches the criteria, the default provider is used and course info is
      // turned off, so later fixes carry course -1.
      if (provider == null)
      {
        provider = LocationProviderp.getInstance(null);
        requestSetProviderEx();
        hasCourseInfo = false;
      }
      if (provider != null)
      {
        // Interval 1 second; -1 for timeout and max age selects the JSR-179 defaults.
        provider.setLocationListener(mListener, 1, -1, -1);
        // The state is moved out of OUT_OF_SERVICE until the first valid fix sets AVAILABLE.
        mState = LocationProviderp.TEMPORARILY_UNAVAILABLE;
        provider.enableSpecialFilter(specialFilterEnabled);
        propertyChanged(PROPERTY_ALT_VALUES);
      } else
      {
        // Reached only when even the default provider is null, so start fails loudly and does not
        // stay half set up.
        throw new System.Exception("No LocationProvider found!");
      }
      mHasOrientation = o != null && o.isOrientationMagnetic();
    } else
    {
      // Restart of an existing provider: the same listener is registered again, and only an
      // OUT_OF_SERVICE state is raised to TEMPORARILY_UNAVAILABLE.
      provider.setLocationListener(mListener, 1, -1, -1);
      if (mState == LocationProviderp.OUT_OF_SERVICE)
      {
        mState = LocationProviderp.TEMPORARILY_UNAVAILABLE;
      }
    }
  }

  /// <summary>
  /// Runs on the LOCATION_PROVIDER executor after a state change or repeated invalid fixes, and
  /// tells listeners there is no location.
  /// </summary>
  public virtual void run()
  {
    LocationProvider.This.notifyLocationListeners((ILocation) null);
  }
  /// <summary>
  /// Built on the device callback thread and then run on the LOCATION_PROVIDER executor. The
  /// constructor converts and filters the fix; run merges NMEA data and sends the result to
  /// listeners.
  /// </summary>
  public class LocationNotifier : ObjectJava, Runnable
  {
    private LocationProviderInternal This_xx_LocationProviderInternal_0;
    public ILocation loc = null;
    public string extraInfo = null;

    private void initMembers()
    {
      loc = null;
      extraInfo = null;
    }
    public LocationNotifier(Locationp l, LocationProviderInternal This_xx_LocationProviderInternal_0)
    {
      initMembers();
      this.This_xx_LocationProviderInternal_0 = This_xx_LocationProviderInternal_0;

      if (l != null)
      {
        // getLocation runs here, after locationUpdated has set mState, so quality levels computed
        // now see the state for this fix.
        loc = This_xx_LocationProviderInternal_0.getLocation(l);
        // A fix is dropped if conversion gives null (coordinates near 0,0) or its quality level is
        // -1. A -1 level is accepted only for location method 131072, because locationUpdated
        // stores state 4 for that method and getQualityLevel then always gives -1.
        if (loc == null || (loc.getQualityLevel() == -1 && l.getLocationMethod() != 131072))
        {
          loc = null;
          return;
        }
        // Read only for kept fixes; the text may hold several NMEA sentences.
        extraInfo = l.getExtraInfo(LocationProviderInternal.NMEA);
      }
    }


    public virtual void run()
    {
      if (loc != null)
      {
        try
        {
          // NMEA text of 10 characters or fewer is ignored. Longer text is logged and split on
          // "$", so each token is one sentence without its leading dollar sign.
          if (extraInfo != null && StringEx.Length(extraInfo) > LocationProviderInternal.GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_4)
          {
            Log.logNmeaInfo(extraInfo);

            StringTokenizer st = new StringTokenizer(extraInfo, "$");
            string[] s = new string[st.countTokens()];
            int i = 0;
            while (st.hasMoreTokens())
            {
              s[i] = st.nextToken();
              i++;
            }

            // The handler parses all tokens together and returns null if no sentence results;
            // otherwise the device fix is copied into the sentence object.
            SentenceBase st1 = This_xx_LocationProviderInternal_0.nmeaSentence.readSentence(s);

            if (loc != null && st1 != null)
            {
              loc = This_xx_LocationProviderInternal_0.transferLocation(loc, st1);
            }
          }
        }
        catch (System.Exception t1)
        {
          // A parse failure discards the whole fix, and it is then counted as a miss below.
          Log.logErrorNoUi("ERROR:", t1);
          loc = null;
        }
        if (Log.isNmeaLog())
        {
          string defProv = This_xx_LocationProviderInternal_0.provider != null && This_xx_LocationProviderInternal_0.provider.isSpecialFilterEnabled() ? "SPEC " : "";
          Log.logNmeaInfo(defProv + DateHelper.date2string(new java.util.Date()) + " LOC: " + loc);
        }
        // A plain device fix that follows a sentence-based fix is merged into that earlier
        // sentence object, so sentence-only fields stay current.
        if (loc != null && !((object) loc is SentenceBase) && (object) This_xx_LocationProviderInternal_0.mLastLocation is SentenceBase)
        {
          loc = This_xx_LocationProviderInternal_0.transferLocation(loc, (SentenceBase) (object) This_xx_LocationProviderInternal_0.mLastLocation);
        }
      }

      if (loc != null)
      { // Valid location found:
        This_xx_LocationProviderInternal_0.mValidlyCounter = 0; 
        // After the merge above, loc is the same object as mLastLocation, so neither the
        // reassignment nor the altitude adjustment runs again.
        if ((object) This_xx_LocationProviderInternal_0.mLastLocation != (object) loc)
        {
          This_xx_LocationProviderInternal_0.mLastLocation = loc; // nimm nur neue positionen an, damit z.b. getNmeaSentence auch bei FakeLocation auf alte Daten zurückgreifen kann
          LocationProvider.This.adjustAltitude(loc);
        }

        Compass.evalCompass(loc);

        LocationProvider.This.notifyLocationListeners(loc);
      } else
      {
        // Each discarded fix counts as a miss. On the 11th miss in a row the counter resets and
        // the cached location is cleared; before that, listeners get the stale last location
        // again.
        This_xx_LocationProviderInternal_0.mValidlyCounter++;

        // Fehlanzeige - hier sollten mehrere ungültige Zugriffe abgearbeitet werden
        if (This_xx_LocationProviderInternal_0.mValidlyCounter > GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_4)
        { // 1min (bei min-interval 5s und max-hires 20s) bzw. abhängig von internem compute-sleeptime
          This_xx_LocationProviderInternal_0.mValidlyCounter = 0; 
          This_xx_LocationProviderInternal_0.mLastLocation = null; 
        } 
        LocationProvider.This.notifyLocationListeners(This_xx_LocationProviderInternal_0.mLastLocation);
      }
    }
  }
  /// <summary>
  /// Receives the device provider's callbacks and passes all work that needs a fix to the
  /// LOCATION_PROVIDER executor.
  /// </summary>
  public class DeviceLocationListener : LocationListenerp
  {
    private LocationProviderInternal This_xx_LocationProviderInternal_0;
    public DeviceLocationListener(LocationProviderInternal This_xx_LocationProviderInternal_0)
    {
      this.This_xx_LocationProviderInternal_0 = This_xx_LocationProviderInternal_0;
    }
    public override void locationUpdated(LocationProviderp p, Locationp l)
    {
      // With no application-level provider, the else branch unregisters this listener and resets
      // all provider fields, as stopImpl does.
      if (LocationProvider.This != null)
      {
        LocationProvider.colorSwitch();
        try
        {
          if (Compass.hasGeomagnetic())
          {
            // Failures while reading the device compass are ignored, so a missing orientation
            // never stops position handling.
            Compass.setGeomagnetic(javax.microedition.location.Orientation.getOrientation().getCompassAzimuth());
          }
        }
        catch (System.Exception t1)
        {

        }
        if (l != null)
        {
          QualifiedCoordinatesp qc = null;
          try
          {
            qc = l.getQualifiedCoordinates();
          }
          catch (System.Exception t1)
          {
          }
          // Coordinates are read inside try because reading them can fail on some fixes; a null
          // result is then handled like an invalid fix.
          if (qc != null && l.isValid())
          {
            This_xx_LocationProviderInternal_0.mValidCounter = 0;
            // Method 131072 stores state 4 rather than AVAILABLE, so DeviceLocation quality for
            // such fixes is -1.
            This_xx_LocationProviderInternal_0.mState = l.getLocationMethod() == 131072 ? 4 : LocationProviderp.AVAILABLE;
            // hole Location im Background-Thread:
            Executor.exec(new LocationProviderInternal.LocationNotifier(l, This_xx_LocationProviderInternal_0), ExecutorId.LOCATION_PROVIDER);

            return;
          } else
          {
            // The first two invalid fixes in a row only increase the counter and pause 10 ms. On
            // the third (counter already 2) the state becomes TEMPORARILY_UNAVAILABLE and run()
            // sends a null location.
            if (This_xx_LocationProviderInternal_0.mValidCounter < 2)
            {
              This_xx_LocationProviderInternal_0.mValidCounter++;
              try
              {
                System.Threading.Thread.Sleep(10);
              }
              catch (System.Exception t1)
              {
              }
            } else
            {
              if (LocationProvider.This != null)
              {
                This_xx_LocationProviderInternal_0.mValidCounter = 0;
                This_xx_LocationProviderInternal_0.mState = LocationProviderp.TEMPORARILY_UNAVAILABLE;
                Executor.exec((LocationProviderInternal) (object) LocationProvider.This, ExecutorId.LOCATION_PROVIDER);
                return;
              }
            }
          }
        } else
        {
          // A callback with no Location object notifies listeners with the provider itself, or
          // with null when the device passed no provider.
          if (p == null)
          {
            LocationProvider.This.notifyLocationListeners((LocationProvider) null);
            return;
          } else
          {
            if (LocationProvider.This != null)
            {
              LocationProvider.This.notifyLocationListeners(LocationProvider.This);
              return;
            }
          }
        }
      } else
      {
        if (This_xx_LocationProviderInternal_0.provider != null)
        {
          This_xx_LocationProviderInternal_0.provider.setLocationListener(null, 0, 0, 0);
          This_xx_LocationProviderInternal_0.mState = LocationProviderp.OUT_OF_SERVICE;
          This_xx_LocationProviderInternal_0.mListener = null;
          This_xx_LocationProviderInternal_0.provider = null;
          This_xx_LocationProviderInternal_0.providerEx = null;
        }
      }
    }
    public override void providerStateChanged(LocationProviderp p, int s)
    {
      // After the first state callback the device's own state is trusted for good. The callback's
      // state value is not used here; run() sends a null location.
      This_xx_LocationProviderInternal_0.hasStateInfo = true;
      Executor.exec((LocationProviderInternal) (object) LocationProvider.This, ExecutorId.LOCATION_PROVIDER);
    }

  }
  /// <summary>
  /// Copies the device fix into the parsed sentence and returns the sentence, not l. The position
  /// is always copied; course is copied only when in (0, 360], speed and precision only when
  /// positive. For example, course 0 or NaN speed keep the sentence's own values.
  /// </summary>
  public virtual ILocation transferLocation(ILocation l, SentenceBase s)
  {
      
    s.setLocation(l.getLocation());
    float nc = l.getCourse();
    float ns = l.getSpeed();
    float npr = l.getPrecision();

    if (!FloatJava.isNaN(nc) && nc > 0 && nc <= 360)
    {
      s.setCourse(nc);
    }
    if (!FloatJava.isNaN(ns) && ns > 0)
    {
      s.setSpeed(ns);
    }
    if (!FloatJava.isNaN(npr) && npr > 0)
    {
      s.setPrecision(npr);
    }
    return s;
  }
  public override void reset()
  {
    if (mListeners != null && provider != null)
    {
      lock(mListeners)
      {
        // The device reset is skipped on phones with flag 4.
        if (!PhoneInfo.getPhone().IsFlagSet(4))
        {
          provider.reset();
        }
      }
    }
  }
  /// <summary>
  /// Holds the listener lock during teardown so no notification runs on a half-cleared provider.
  /// Listeners get a null location and the state returns to OUT_OF_SERVICE, so the next startImpl
  /// acquires a fresh provider.
  /// </summary>
  public override void stopImpl()
  {
    lock(mListeners)
    {
      if (provider != null)
      {
        reset();
        provider.setLocationListener(null, 0, 0, 0);
        mState = LocationProviderp.OUT_OF_SERVICE;
        mListener = null;
        provider = null;
        providerEx = null;
        LocationProvider.This.notifyLocationListeners((ILocation) null);
        Application.gc();
      }
    }
  }
  /// <summary>
  /// Open interval: exactly ±0.0001 counts as not zero.
  /// </summary>
  public static bool isNearlyZero(double value)
  {
    return -0.0001 < value && value < 0.0001;
  }

  public virtual ILocation getLocation(Locationp l)
  {

    QualifiedCoordinatesp qc = l.getQualifiedCoordinates();
    // The barometric altitude is passed through unchanged and may be null.
    Integer baroAlt = (Integer) l.getBaroAltitude();

    LocationDescriptionp desc = new LocationDescription();

    double lat = qc.getLatitude();
    double lon = qc.getLongitude();
    // Both coordinates must be near zero. For example, lat 0.00005 with lon 13.4 is kept.
    if (isNearlyZero(lat) && isNearlyZero(lon))
    {
      // Special case - 0, 0, is the point at sea off the coast of Africa at a depth of -6322.0M, thats a bit mysterious for some devices
      return null;
    }

    int satsInView = l.getSatellites();

    Coordinatep c = new Coordinate(qc.getLatitude(), qc.getLongitude(), qc.getAltitude());

    // Course -1 marks a provider set up without course info.
    float course = hasCourseInfo ? l.getCourse() : -1f;
    float speed = l.getSpeed();
    long timestamp = l.getTimestamp();
    float accuracy = qc.getHorizontalAccuracy();
    float vertic_acc = qc.getVerticalAccuracy();
    // NaN accuracies become 0, which getQualityLevel treats as having no accuracy.
    accuracy = FloatJava.isNaN(accuracy) ? 0 : accuracy;
    vertic_acc = FloatJava.isNaN(vertic_acc) ? 0 : vertic_acc;
    float precision = accuracy;
    float precision_z = vertic_acc;

    int satellites = satsInView;

    // The raw coordinates of the latest converted fix stay available in mNewQc.
    mNewQc = qc;
    return new LocationProviderInternal.DeviceLocation(l.getLocationMethod(), precision, speed, baroAlt, c, desc, timestamp, course, satellites, precision_z, this);
  }
  /// <summary>
  /// Holds the values of one device fix as a fixed snapshot. The quality level is not stored; it is
  /// computed from the owner's current mState on each call.
  /// </summary>
  public class DeviceLocation : ILocation
  {
    private LocationProviderInternal This_xx_LocationProviderInternal_0;
    public DeviceLocation(int mMTE, float accuracy, float speed, Integer baroAlt, Coordinatep coord, LocationDescriptionp desc, long timestamp, float course, int satellites, float vertical_accuracy, LocationProviderInternal This_xx_LocationProviderInternal_0)
    {
      this.mMTE = mMTE;
      this.accuracy = accuracy;
      this.speed = speed;
      this.baroAlt = baroAlt;
      this.coord = coord;
      this.desc = desc;
      this.timestamp = timestamp;
      this.course = course;
      this.satellites = satellites;
      this.vertical_accuracy = vertical_accuracy;
      this.This_xx_LocationProviderInternal_0 = This_xx_LocationProviderInternal_0;
    } 
    
    private int mMTE; 
    private float accuracy; 
    private float speed; 
    private Integer baroAlt; 
    private Coordinatep coord; 
    private LocationDescriptionp desc; 
    private long timestamp; 
    private float course; 
    private int satellites; 
    private float vertical_accuracy; 
    
    public virtual long getTimeStamp()
    {
      return timestamp;
    }
    public virtual LocationDescriptionp getDescription()
    {
      return desc;
    }
    public virtual Integer getBaroAltitude()
    {
      return baroAlt;
    }
    public virtual float getPrecision()
    {
      return accuracy;
    }
    public virtual float getPrecisionVertical()
    {
      return vertical_accuracy;
    }
    public virtual Coordinatep getLocation()
    {
      return coord;
    }
    public virtual bool isComplete()
    {
      return true;
    }
    public virtual bool hasLocation()
    {
      return true;
    }
    public virtual float getCourse()
    {
      return course;
    }
    public virtual float getSpeed()
    {
      return speed;
    }

    /// <summary>
    /// The level depends on accuracy and satellite count and is 0 to 4 only while mState is
    /// AVAILABLE; in any other state it is -1. For example, accuracy 25 and 5 satellites fail level
    /// 4 (25 is not below 10) and give level 3.
    /// </summary>
    public virtual int getQualityLevel()
    {
      bool hasAccuracy = accuracy > 0;
      // A satellite count of -1 means the count is unknown, and only accuracy decides the level.
      if (satellites != -1)
      {
        if (This_xx_LocationProviderInternal_0.mState == LocationProviderp.AVAILABLE)
        { // Wenn GPS Device, sollte Anzahl Satelliten verwendet werden, um zu erkennen, ob überhaupt eine GPS-Position vorliegt und ob diese korrekt ist, da WLAN immer die richtige Nummer hat (250m)
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_4 && satellites > 4)
          {
            return 4;
          }
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_3 && satellites > 3)
          {
            return 3;
          }
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_2 && satellites > 2) // GPS und Position in der Mitte (oder nahe am Rand)
          {
            return 2;
          }
          // Because && binds tighter than ||, more than 2 satellites give level 1 even with no
          // accuracy or accuracy of 300 or more. For example, accuracy 400 with 3 satellites gives
          // 1.
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_1 || satellites > 2) // GPS-Position an der äußeren Grenze, kein Network, immer noch OK
          {
            return 1;
          }
          return 0; // Unbrauchbar
        } else
        { // Wenn Network, Aufruf wird vor GPS-Methode getTotalSatelliteCount() gemacht, so dass der Wert noch auf letztem GPS Wert steht. Daraus kann man nicht schließen, ob Network oder GPS
          return -1;
        }
      } else
      { // Simulation und Desktop, wenn keine Satcount zur Verfügung stehen
        if (This_xx_LocationProviderInternal_0.mState == LocationProviderp.AVAILABLE)
        {
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_4)
          {
            return 4;
          }
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_3)
          {
            return 3;
          }
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_2) // GPS und Position in der Mitte
          {
            return 2;
          }
          if (hasAccuracy && accuracy < GPS_ACCURACY_THRESHOLD_QUALITY_LEVEL_1) // GPS-Position an der äußeren Grenze, kein Network, immer noch OK
          {
            return 1;
          }
          return 0; // Unbrauchbar
        } else
        { // Wenn Network, Aufruf wird vor GPS-Methode getTotalSatelliteCount() gemacht, so dass der Wert noch auf letztem GPS Wert steht. Daraus kann man nicht schließen, ob Network oder GPS
          return -1;
        }
      }
    }
    public virtual int getSatelliteCount()
    {
      return satellites;
    }
    public virtual int getLocationMethod()
    {
      return mMTE;
    }

    /// <summary>
    /// The state shown is the owner's current state, which may differ from the state when the fix
    /// was taken.
    /// </summary>
    public override string ToString()
    {
      return "lat=" + coord.getLatitude() + ";lon=" + coord.getLongitude() + ";alt=" + coord.getAltitude() + ";accuracy=" + accuracy + ";course=" + course + ";speed=" + speed + ";satellites=" + satellites + ";state=" + This_xx_LocationProviderInternal_0.mState + ";vertical_accuracy=" + vertical_accuracy;
    }
  }
}
} // end of namespace pelvabex.location
