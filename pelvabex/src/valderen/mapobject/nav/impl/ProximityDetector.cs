/*
 * Tracks the distance from successive positions to a target and decides whether it is being
 * approached and is within a threshold that may depend on approach speed. Distance changes at or
 * under the trigger delta are ignored. Larger ones move a counter up or down between 0 and the
 * minimum count, and only these update the stored previous distance and time. The Poi overload
 * first handles track POIs through their neighbouring track points, then delegates to the
 * coordinate overload. Changing the target does not reset the distance history.
 */
using java.lang;

using pelvabex.location;
using pelvabex.track;
using pelvabex.util;

namespace valderen.mapobject.nav.impl {
    /**
     *  This class detecs whether we are within a distance threshold of an object.
     *  It also computes the approaching speed.
     */
    public class ProximityDetector : ObjectJava {
        /// <summary>
        /// A value of -1 means no sample has been taken yet.
        /// </summary>
        public double    mPreviousDistanceMeters;
        public long      mPreviousTimeStamp;
        /// <summary>
        /// The count stays between 0 and mMinApproachingCount.
        /// </summary>
        public int       mApproachingCount;
        public int       mDeltaDistanceMetersForTrigger;
        public int       mMinApproachingCount;
        /// <summary>
        /// Metres per second from metres and millisecond timestamps. It keeps its last value while
        /// moving away.
        /// </summary>
        public double    mApproachingSpeed;
        public AlgorithmicDistance mDistanceThreshold;

        public Poi       mDestPoi;
        /// <summary>
        /// These are the track points just before and after the POI. They are left unchanged when
        /// the nearest index is the first or last point, so values from an earlier POI can remain.
        /// </summary>
        public Coordinate mDestCoorPrev;
        public Coordinate mDestCoorPost;

        public const int DefaultDeltaDistanceMetersForTrigger = 10;
        public const int DefaultMinApproachingCount=3;

        private void initMembers() {
            mPreviousDistanceMeters = -1;
            mPreviousTimeStamp   = -1;
        }
        /**
         *  deltaDistanceThresholdMeters is the minimum change of distance that counts as a movement.
         *  minApproachingCount is how many approaching movements are needed before an approach is reported.
         */
        public ProximityDetector(int deltaDistanceThresholdMeters, int minApproachingCount, AlgorithmicDistance distanceThreshold) {
            initMembers();
            mDeltaDistanceMetersForTrigger = deltaDistanceThresholdMeters;
            mMinApproachingCount           = minApproachingCount;
            mDistanceThreshold = distanceThreshold;
        }
        public ProximityDetector(AlgorithmicDistance distanceThreshold) : this(DefaultDeltaDistanceMetersForTrigger, DefaultMinApproachingCount, distanceThreshold) {}

        /** returns whether we are within a distance threshold of an object.
         */
        public virtual NavProximityInfo updateAndCheckIfApproaching(long timeStamp, Coordinate currentPos, Poi destPos) {
            if (destPos is TrackPoi) {
                TrackPoi feat = (TrackPoi) destPos;

                // A reference comparison, so the neighbours are looked up only when a different
                // POI arrives.
                if (feat != mDestPoi) {
                    VectorNS<TrackPoint> pts = feat.getTrack().getSmartTrackPoints();
                    int fromI = TrackUtil.getNearestPoint(feat.getPosition().getCoordinate(), pts);
                    // Both neighbours must exist, so the first and last indexes are excluded.
                    if (fromI > 0 && fromI < pts.size() - 1) {
                        mDestCoorPrev = pts.elementAt(fromI - 1);
                        mDestCoorPost = pts.elementAt(fromI + 1);
                    }
                    mDestPoi = feat;
                }
                if (mDestCoorPrev != null && mDestCoorPost != null) {
                    // The POI is answered only while the position is nearer the point before it
                    // than the one after. Otherwise the result is null and no distance state
                    // changes.
                    if (currentPos.distance(mDestCoorPrev) < currentPos.distance(mDestCoorPost)) {
                        return updateAndCheckIfApproaching(timeStamp, currentPos, feat.getPosition().getCoordinate());
                    }
                }
                return null;
            }
            return updateAndCheckIfApproaching(timeStamp, currentPos, destPos.getPosition().getCoordinate());
        }
        /**
         *  Note, timestamp must be in milliseconds since 1970.
         */
        public virtual NavProximityInfo updateAndCheckIfApproaching(long timeStamp,
                                                                       Coordinate currentPos, Coordinate destPos) {
            double distance = destPos.distance(currentPos);
            bool up = true;

            if (mPreviousDistanceMeters >= 0) {
                // A positive delta means the distance shrank.
                double deltaDistance    = mPreviousDistanceMeters - distance;
                double deltaDistanceAbs = deltaDistance < 0 ? -1 * deltaDistance : deltaDistance;

                // With the defaults, moves of 10 m or less are ignored, and three approaching
                // moves are needed.
                if (deltaDistanceAbs > mDeltaDistanceMetersForTrigger) {
                    if (deltaDistance > 0) {
                        if (mApproachingCount < mMinApproachingCount) {
                            mApproachingCount++;
                        }
                        // Example: 30 m over 2000 ms gives 15 m/s. Equal timestamps give an
                        // infinite speed.
                        mApproachingSpeed = deltaDistanceAbs * 1000 / (timeStamp - mPreviousTimeStamp);
                    } else {
                        if (mApproachingCount > 0) {
                            mApproachingCount--;
                        }
                        up = false;      // We are "falling"
                    }
                    mPreviousDistanceMeters = distance;
                    mPreviousTimeStamp      = timeStamp;
                }
            } else {
                mPreviousDistanceMeters = distance;
                mPreviousTimeStamp = timeStamp;
            }

            bool  approaching;
            bool up1 = up;
            // A step that was ignored keeps up true, so only a recorded move away cancels
            // approaching.
            if (up1 && (mApproachingCount >= mMinApproachingCount)) {
                approaching = true;
            } else {
                approaching = false;
            }
			
            bool within = approaching;
			
            // Without a threshold, within equals approaching. With one, the distance must also be
            // under a limit computed from the approach speed.
            if (within && mDistanceThreshold != null) {
                int   thresholdM = mDistanceThreshold.getDistanceInMeters(mApproachingSpeed);
                within           = distance < thresholdM;
            }

            return new NavProximityInfo(within, distance, mApproachingSpeed, approaching);
        }
    }
}
