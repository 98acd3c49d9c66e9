/*
 * Decides from successive distance readings whether the user is steadily approaching a poi and is
 * close enough for it to be shown. Each reading is compared with the last accepted one. A change
 * above a meter threshold moves a saturating counter up or down and updates the approach speed. A
 * reading counts only when the counter is full, the reading is approaching and it is not
 * backwards. For track pois the distance is measured along the track, and a reading is produced
 * only while the user is before the poi on it.
 */
using shared.valderen.mapobject;
using shared.valderen.location;
using shared.valderen.track.navigation;
using shared.valderen.track;

namespace shared.valderen.nav.impl
{
    public class ProximityDetector : java.lang.ObjectJava
    {
        /// <summary>
        /// Set to -1 until the first reading. After that it holds the distance of the last reading
        /// that moved by more than the trigger distance.
        /// </summary>
        public double mPreviousDistanceMeters;
        public long mPreviousTimeStamp;
        /// <summary>
        /// Kept between 0 and mMinApproachingCount.
        /// </summary>
        public int mApproachingCount;
        public int mDeltaDistanceMetersForTrigger;
        public int mMinApproachingCount;
        public AlgorithmicDistance mDistanceThreshold;
        public double mApproachingSpeed;
        /// <summary>
        /// Cached position of the destination on its track, recomputed only when the poi's
        /// coordinate changes.
        /// </summary>
        public shared.valderen.track.navigation.NearestTrackPositionInfo mDestPoiTrackPosition;

        private void initMembers()
        {
            mPreviousDistanceMeters = -1;
            mPreviousTimeStamp = -1;
        }

        public ProximityDetector(int deltaDistanceThresholdMeters, int minApproachingCount, AlgorithmicDistance distanceThreshold)
        {
            initMembers();

            mDeltaDistanceMetersForTrigger = deltaDistanceThresholdMeters;
            mMinApproachingCount = minApproachingCount;
            mDistanceThreshold = distanceThreshold;
        }

        public ProximityDetector(AlgorithmicDistance distanceThreshold)
            : this(DefaultDeltaDistanceMetersForTrigger, DefaultMinApproachingCount,
                distanceThreshold)
        {
        }

        public const int DefaultDeltaDistanceMetersForTrigger = 10;
        public const int DefaultMinApproachingCount = 3;

        public virtual NavProximityInfo updateAndCheckIfApproaching(long timeStamp, Coordinate currentPos, Poi destPos)
        {
            if (destPos is TrackPoi)
            {
                TrackPoi tp = (TrackPoi)destPos;
                if (requestCalcPositionOnTrackForDestPoi(tp))
                {
                    NearestTrackPositionInfo calcInfo = tp.getTrack().getTrackNavigation().calcCurrentNearestTrackPosition(currentPos, LocationSourceSlot.Gps);
                    if (calcInfo != null)
                    {
                        // Only positions at a lower track point index than the poi give a reading.
                        // At the poi's index or past it, the method returns null.
                        if (calcInfo.getPos().getTrackPointIndex() < mDestPoiTrackPosition.getPos().getTrackPointIndex())
                        {
                            double trackDist = System.MathJava.abs(calcInfo.getPos().getDistanceOnTrack() - mDestPoiTrackPosition.getPos().getDistanceOnTrack());
                            return updateAndCheckIfApproaching(timeStamp, trackDist, calcInfo.isBackwards());
                        }
                    }
                }
                return null;
            }
            else
            {
                double distance = destPos.getPosition().getCoordinate().distance(currentPos);
                return updateAndCheckIfApproaching(timeStamp, distance, false);
            }
        }

        public virtual bool requestCalcPositionOnTrackForDestPoi(TrackPoi tp)
        {
            // Recomputes when nothing is cached or when the cached given coordinate is unequal
            // (!=) to the poi's coordinate. Returns false when no track position was found.
            if (mDestPoiTrackPosition == null || mDestPoiTrackPosition.getGivenCoordinate() != tp.getPosition().getCoordinate())
            {
                mDestPoiTrackPosition = TrackNavigationUtil.getNearestPointDoubleIndex(tp.getPosition().getCoordinate(), tp.getTrack().getSmartTrackPointsWithRanges(tp.getPosition().getCoordinate()));
            }
            return mDestPoiTrackPosition != null;
        }

        public virtual NavProximityInfo updateAndCheckIfApproaching(long timeStamp, double distance, bool isBackwards)
        {
            bool isApproaching = true;
            // The first reading only sets the baseline. It is reported as approaching but not as
            // relevant, because the counter is still 0.
            if (mPreviousDistanceMeters >= 0)
            {
                double deltaDistance = mPreviousDistanceMeters - distance;
                double absDeltaDistance = deltaDistance < 0 ? (- 1 * deltaDistance) : (deltaDistance);
                // A change of at most the trigger distance keeps the old baseline, so slow
                // movement adds up until it passes the threshold. Such readings leave
                // isApproaching true.
                if (absDeltaDistance > mDeltaDistanceMetersForTrigger)
                {
                    if (deltaDistance > 0)
                    {
                        if (mApproachingCount < mMinApproachingCount)
                        {
                            mApproachingCount++;
                        }
                        // Meters divided by elapsed milliseconds, times 1000, gives m/s. Example:
                        // 500 m at 0 ms, then 470 m at 2000 ms, gives 30 * 1000 / 2000 = 15.
                        mApproachingSpeed = (absDeltaDistance * 1000.0) / (timeStamp - mPreviousTimeStamp);
                    }
                    else
                    {
                        if (mApproachingCount > 0)
                        {
                            mApproachingCount--;
                        }
                        isApproaching = false;
                    }

                    mPreviousDistanceMeters = distance;
                    mPreviousTimeStamp = timeStamp;
                }
            }
            else
            {
                mPreviousDistanceMeters = distance;
                mPreviousTimeStamp = timeStamp;
            }

            // With the default minimum of 3, three steps closer are needed before a reading
            // counts, and one step away lowers the counter again.
            bool isRelevantApproaching = isApproaching && (mApproachingCount >= mMinApproachingCount) && !isBackwards;

            bool mIsClose = isRelevantApproaching;

            if (isRelevantApproaching && mDistanceThreshold != null)
            {
                int farPointDist = mDistanceThreshold.getDistanceInMeters(mApproachingSpeed);
                // Example with 100 m / 10 s at 15 m/s: the limit is 150 m, so 470 m is not close
                // but 140 m is. Without a threshold, close equals relevant.
                mIsClose = (distance < farPointDist);
            }

            return new NavProximityInfo(mIsClose, distance, mApproachingSpeed, isRelevantApproaching);
        }
    }
}
