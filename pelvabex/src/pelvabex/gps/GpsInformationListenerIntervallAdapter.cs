using System;
using java.lang;
using shared.valderen.location;
using shared.valderen.track;
using pelvabex.gps;
namespace pelvabex.gps
{
    /// <summary>
    /// Passes a location to the target listener only after it passes the quality and satellite
    /// filters and has moved far enough from the last position passed on, or the time interval
    /// since the last update has elapsed.
    /// </summary>
    public class GpsInformationListenerIntervallAdapter : ObjectJava , ILocationListener
    {
        // no distance checking below this interval
        public const int MIN_TIME_INTERVAL_FOR_DISTANCE_CALCULATION = 1000;
        // target listener
        public ILocationListener mListener;
        // time based update intervall in milliseconds
        public long mTimeUpdateIntervall;
        // distance based update intervall in meters
        public long mDistanceUpdateIntervall;
        // last time when an update was send
        public long mLastUpdateTime;
        // timestamp of last distance check
        public long mLastDistanceCheckTime;
        // coordinate of last position
        public Coordinate mLastPosition;
        // satellite flag (if receiver has got some)
        public bool mHasSatellites;
        // information flag
        public bool mHasInformation;
        // minimum received quality
        public float mMinQuality;
        // maximum received quality
        public float mMaxQuality;
        // dummy variable for debugging
        public int ccc;
        /// <summary>
        /// initialize this object: setting all member variables
        /// </summary>
        private void initMembers()
        {
            // 1000f is the marker for "no bound" on either quality limit.
            this.mMinQuality = 1000f;
            this.mMaxQuality = 1000f;
        }
    /// <summary>
    /// constructor where all parameters can be specified
    /// </summary>

        public GpsInformationListenerIntervallAdapter(ILocationListener listener, int time_update_invervall_ms, int distance_update_intervall_m, float min_quality, float max_quality)     {
            // initialize session state variables, initialized first
            this.initMembers();
            // handle arguments
            this.mListener = listener;
            this.mTimeUpdateIntervall = time_update_invervall_ms;
            this.mDistanceUpdateIntervall = distance_update_intervall_m;
            this.mLastUpdateTime = 0;
            this.mMinQuality = min_quality;
            this.mMaxQuality = max_quality;
            // A provider of type 1 is treated as having satellites from the start, so
            // low-satellite fixes are dropped at once.
            this.mHasSatellites = pelvabex.location.LocationProvider.getType() == 1;
        }
    /// <summary>
    /// constructor with quality values default
    /// </summary>

        public GpsInformationListenerIntervallAdapter(ILocationListener listener, int time_update_invervall_ms, int distance_update_intervall_m)
            : this(listener, time_update_invervall_ms, distance_update_intervall_m, 1000f, 1000f)    {
        }
    /// <summary>
    /// constructor with distance values default
    /// </summary>

        public GpsInformationListenerIntervallAdapter(ILocationListener listener, int time_update_invervall_ms)
            : this(listener, time_update_invervall_ms, 0)    {
        }
    /// <summary>
    /// methods section
    /// </summary>

        public virtual void locationUpdated(ILocationProvider provider, ILocation gps_information)     {
            if (provider != null)
            {
                if (gps_information != null)
                {
                    this.mHasInformation = false;
                    float quality = gps_information.getPrecision();
                    // filter by quality
                    if (quality != -1f)
                    {
                        if (this.mMinQuality != 1000f)
                        {
                            if (quality < this.mMinQuality)
                            {
                                return;
                            }
                        }
                        if (this.mMaxQuality != 1000f)
                        {
                            if (quality > this.mMaxQuality)
                            {
                                return;
                            }
                        }
                    }
                    // filter by satellites
                    if (gps_information is IGpsInformation)
                    {
                        int count = ((IGpsInformation)gps_information).getSatelliteCount();
                        // Fixes with fewer than 3 satellites are dropped only once the receiver is
                        // known to report satellites. Before that they pass through.
                        if (count < 3)
                        {
                            if (this.mHasSatellites)
                            {
                                return;
                            }
                        }
                        else
                        {
                            this.mHasSatellites = true;
                        }
                    }
                    this.mHasInformation = true;
                    bool update_dist = false;
                    long now = SystemJava.currentTimeMillis();
                    // With a distance interval of 0 or less, update_dist stays false.
                    if (this.mDistanceUpdateIntervall > 0)
                    {
                        if (this.mLastPosition == null)
                        {
                            update_dist = true;
                        }
                        else
                        {
                            // Distance is checked at most once per 1000 ms. With fixes 400 ms
                            // apart, only about every third fix is measured. The distance must
                            // exceed the threshold: with 50 m, a move of 50 m is not passed on but
                            // 51 m is.
                            long diff = now - this.mLastDistanceCheckTime;
                            if (!update_dist && (diff > GpsInformationListenerIntervallAdapter.MIN_TIME_INTERVAL_FOR_DISTANCE_CALCULATION))
                            {
                                this.mLastDistanceCheckTime = now;
                                // The distance is truncated to whole meters before the comparison.
                                int dist = ((int)MathJava.abs(gps_information.getLocation().distance(this.mLastPosition)));
                                if (dist > this.mDistanceUpdateIntervall)
                                {
                                    update_dist = true;
                                }
                            }
                        }
                    }
                    bool update_time = this.mTimeUpdateIntervall > 0 && (now - this.mLastUpdateTime) >= this.mTimeUpdateIntervall;
                    bool call_listener = update_dist || update_time;
                    if (call_listener)
                    {
                        this.mLastUpdateTime = now;
                        // The reference position moves only when a fix is passed on, so smaller
                        // steps add up until the threshold is crossed.
                        this.mLastPosition = gps_information.getLocation();
                        this.mListener.locationUpdated(provider, gps_information);
                    }
                }
            }
        }
        public virtual int getPriority()     {
            return 2;
        }
    }

}
