using System;
using java.lang;
using pelvabex.statistic.helper;
using shared.valderen.util;
using shared.valderen.location;

namespace pelvabex.statistic.filter
{
    /// <summary>
    /// Mean corridor (moving window with 10 elements) for filtering movement type dependent values
    /// </summary>
    public class StatisticFilterAltitude : AStatisticFilter, IStatisticFilter
    {
        #region Constants
        /// <summary>
        /// Length of Sliding Window, each filterclass instanciation has his own window instance
        /// </summary>
        public const int WINDOWSIZE = 10;

        /// <summary>
        /// Filter threshold for walking
        /// </summary>
        public const int THRESHOLD_WALKING = 12;

        /// <summary>
        /// Filter threshold for biking
        /// </summary>
        public const int THRESHOLD_BIKING = 14;

        /// <summary>
        /// Filter threshold for driving
        /// </summary>
        public const int THRESHOLD_DRIVING = 20;

        /// <summary>
        /// Filter threshold for skipping bad values.
        /// </summary>
        public const int THRESHOLD_FILTERCOUNTER = 4;
        #endregion


        #region Members

        public int mMean;
        public int mTimeDif;
        public int mFilterCounter;
        public int mThreshold;
        public int mMovementType;
        public int mWalking;
        public int mBiking;
        public int mDriving;
        public long mNewTime;
        public long mOldTime;

        public IMovementType mMovementTypeInst;
        public RingBuffer mWindow;
        public Coordinate mOldCoordinate;
        #endregion

        void initMembers()
        {
            mMean = UNDEFINED;
            mTimeDif = UNDEFINED;
            mFilterCounter = 0;
            mThreshold = UNDEFINED;
            mMovementType = UNDEFINED;
            mWalking = UNDEFINED;
            mBiking = UNDEFINED;
            mDriving = UNDEFINED;
            mNewTime = UNDEFINED_LONG;
            mOldTime = UNDEFINED_LONG;
            mMovementTypeInst = null;
            mWindow = null;
        }

        /// <summary>
        /// Constructor, initializes the window.
        /// </summary>
        public StatisticFilterAltitude()
            : base()
        {
            initMembers();
            mWindow = new RingBuffer(WINDOWSIZE);
            mWalking = 1;
            mBiking = 2;
            mDriving = 3;
        }

        /// <summary>
        /// Checks a coordinate, called from Statistics.
        /// </summary>
        /// <param name="_value">Coordinate to be checked</param>
        /// <returns>Bool whether coordinate is good or not</returns>
        public virtual bool checkLocation(Coordinate _value)
        {
            Coordinate newLoc = _value;
            // The altitude is truncated to whole meters before it is filtered.
            int newHeight = (int)newLoc.getAltitude();

            if (mOldCoordinate == null)
            {
                mOldCoordinate = newLoc;
            }

            double distance = newLoc.distanceWithoutAltitude(mOldCoordinate);
            double heightDistance = MathJava.abs(newHeight - mOldCoordinate.getAltitude());
            // A slope of 1 or more (rise at least equal to the horizontal distance) marks the
            // point as bad without feeding the window. Such a point also leaves mOldCoordinate
            // unchanged, so the next point is compared with the last accepted one.
            double slope = (distance > 0) ? (heightDistance / distance) : 0;

            if (slope < 1)
            {
                mOldCoordinate = newLoc;
                return checkIntValue(newHeight);
            }
            else
            {
                mFilterCounter++;
                return true;
            }
        }

        public virtual bool checkIntValue(int _value)
        {
            mNewTime = SystemJava.currentTimeMillis();
            // The window scales values by 100 internally, but calcMeanInt returns whole meters.
            int standardmean = mWindow.calcMeanInt();

            // Seeding happens until a good value has been inserted into the empty window.
            if (mMean == UNDEFINED || mWindow.isEmpty())
            {
                mMean = _value;
                mOldTime = mNewTime;

                // The value -1 is not inserted into the window, but it still becomes mMean.
                if (_value != -1)
                { // only if good values
                    mWindow.insertElement(_value);
                }
                return true;
            }

            mMean = standardmean;

            if (mMovementTypeInst == null)
            {
                mMovementTypeInst = StatisticProvider.getInstance().getMovementTypeInstance();
                if (mMovementTypeInst == null)
                {
                    Log.println("ERROR: " + getClass().getName() + " no instance of MovementType!");
                    return true;
                }
            }

            mMovementType = mMovementTypeInst.getMovementType();

            if (mMovementType == mWalking)
            {
                mThreshold = THRESHOLD_WALKING;
            }
            else if (mMovementType == mBiking)
            {
                mThreshold = THRESHOLD_BIKING;
            }
            else if (mMovementType == mDriving)
            {
                mThreshold = THRESHOLD_DRIVING;
            }
            else
            {
                // An unknown movement type uses the walking corridor.
                mThreshold = THRESHOLD_WALKING;
            }

            // The bounds are exclusive: with mean 500 while walking, only 489..511 pass.
            if (mMean - mThreshold < _value && _value < mMean + mThreshold) // in the corridor
            {
                mWindow.insertElement(_value);
                mFilterCounter = 0;
                return false;
            }

            mFilterCounter++;

            // After 4 consecutive rejections the window is cleared and restarts from the current
            // value. Only then is the mean assumed to be wrong rather than the readings.
            if (mFilterCounter == THRESHOLD_FILTERCOUNTER) // restart since we were wrong
            {
                mWindow.deleteElements();
                mFilterCounter = 0;
            }

            // A rejected value is still inserted, so a run of outliers moves the mean toward them.
            mWindow.insertElement(_value);
            return true;
        }

        /// <summary>
        /// checkFloatValue (obsolet)
        /// </summary>
        /// <param name="_value"></param>
        /// <returns></returns>
        public virtual bool checkFloatValue(float _value)
        {
            return true;
        }

       
    }
}
