/*
 * Holds the result of one proximity check by ProximityDetector: whether the target counts as
 * close, the distance in meters, the last measured approach speed, and whether an approach is in
 * progress.
 */
namespace shared.valderen.nav
{
    public class NavProximityInfo : java.lang.ObjectJava
    {
        public bool mIsClose;
        public double mDistance;
        public double mSpeedMeterPerSecond;
        public bool mIsApproaching;

        public NavProximityInfo(bool shouldDisplay, double distance, double speedMetersPerSecond, bool isApproaching)
        {
            // isClose() reports the constructor's shouldDisplay argument.
            mIsClose = shouldDisplay;
            mDistance = distance;
            mSpeedMeterPerSecond = speedMetersPerSecond;
            mIsApproaching = isApproaching;
        }

        public virtual bool isClose()
        {
            return mIsClose;
        }

        public virtual double getDistance()
        {
            return mDistance;
        }

        /// <summary>
        /// Meters per second, as last measured while approaching; steps away leave it unchanged.
        /// </summary>
        public virtual double getSpeedMetersSecond()
        {
            return this.mSpeedMeterPerSecond;
        }

        public virtual bool isApproaching()
        {
            return mIsApproaching;
        }
    }
}
