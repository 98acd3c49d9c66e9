using System;
using java.lang;
using pelvabex.statistic.helper;
using shared.valderen.util;
using shared.valderen.location;

namespace pelvabex.statistic.filter
{
    /// <summary>
    /// Flags a distance step when the window deviation exceeds the criterion AND the implied speed
    /// exceeds the threshold. A true return means the value is bad.
    /// </summary>
    public class StatisticFilterDistance : AStatisticFilter, IStatisticFilter
    {

        #region Constants

        /// <summary>
        /// Filter threshold for walking between two values -> maximal distance
        /// </summary>
        public const float THRESHOLD_WALKING = 30f;

        /// <summary>
        /// Filter threshold for biking
        /// </summary>
        public const float THRESHOLD_BIKING = 50f;

        /// <summary>
        /// Filter threshold for driving
        /// </summary>
        public const float THRESHOLD_DRIVING = 200f;

        /// <summary>
        /// Factor for conversion m/ms to km/h
        /// </summary>
        public const float KM_PER_HOUR = (float)3600.0;

        /// <summary>
        /// Filter criterion for walking, each value which has a distance to much to old one and an bad deviation will be filtered.
        /// </summary>
        public const int CRITERION_WALKING = 4;

        /// <summary>
        /// Filter criterion for biking, each value which has a distance to much to old one and an bad deviation will be filtered.
        /// </summary>
        public const int CRITERION_BIKING = 8;

        /// <summary>
        /// Filter criterion for driving, each value which has a distance to much to old one and an bad deviation will be filtered.
        /// </summary>
        public const int CRITERION_DRIVING = 36;

        /// <summary>
        /// Filter threshold if standard deviation was to high, threshold for skipping bad values.
        /// </summary>
        public const int THRESHOLD_FILTERCOUNTER = 4;

        /// <summary>
        /// Length of Sliding Window, each filterclass instanciation has his own window instance
        /// </summary>
        public const int WINDOWSIZE = 10;
        #endregion


        #region Members

        public long mNewTime;
        public long mOldTime;
        public long mDeltaTime;
        public float mSpeed;
        public float mThreshold;
        public int mDeviationCriterion;
        public int mStandardDeviation;
        public int mFilterCounter;

        public int mMovementType;
        public int mWalking;
        public int mBiking;
        public int mDriving;

        public RingBuffer mWindow;
        public IMovementType mMovementTypeInst;
        public IStatisticProvider mStatisticProvider;
        #endregion

        void initMembers()
        {
            mNewTime = UNDEFINED_LONG;
            mOldTime = UNDEFINED_LONG;
            mDeltaTime = UNDEFINED_LONG;
            mSpeed = UNDEFINED_FLOAT;
            mThreshold = UNDEFINED_FLOAT;
            mDeviationCriterion = UNDEFINED;
            mStandardDeviation = UNDEFINED;
            mFilterCounter = 0;
            mMovementType = UNDEFINED;
            mWalking = UNDEFINED;
            mBiking = UNDEFINED;
            mDriving = UNDEFINED;
            mWindow = null;
            mMovementTypeInst = null;
            mStatisticProvider = null;
        }

        /// <summary>
        /// Constructor, initializes the window.
        /// </summary>
        public StatisticFilterDistance()
            : base()
        {
            initMembers();
            mWindow = new RingBuffer(WINDOWSIZE);
            mDeviationCriterion = CRITERION_WALKING;
            mWalking = 1;
            mBiking = 2;
            mDriving = 3;

            mStatisticProvider = StatisticProvider.getInstance();
        }

        public virtual bool checkLocation(Coordinate _value)
        {
            return false;
        }

        /// <summary>
        /// Checks an integer value, called from Statistics.
        /// Use dynamic threshold, depending on MovementType. (walking/biking/driving)
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>

        public virtual bool checkIntValue(int _value)
        {
            mNewTime = SystemJava.currentTimeMillis();

            // The first value only seeds the window and the reference time, and it is reported as
            // good.
            if (mWindow.isEmpty())
            {
                mWindow.insertElement(_value);
                mOldTime = mNewTime;
                return false;
            }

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
                mDeviationCriterion = CRITERION_WALKING;
            }
            else if (mMovementType == mBiking)
            {
                mThreshold = THRESHOLD_BIKING;
                mDeviationCriterion = CRITERION_BIKING;
            }
            else if (mMovementType == mDriving)
            {
                mThreshold = THRESHOLD_DRIVING;
                mDeviationCriterion = CRITERION_DRIVING;
            }
            else
            {
                // An unknown movement type keeps the threshold and criterion from the previous
                // call, or the defaults set in the constructor.
                Log.println("FILTER: UNDIFIENED " + getClass().getName() + ", MovementType was = " + mMovementType);
            }

            mDeltaTime = (mNewTime - mOldTime);

            // The value is inserted before the deviation is computed, so the deviation already
            // includes this value.
            mWindow.insertElement(_value);
            calcSpeed(_value);

            mStandardDeviation = mWindow.calcDeviation();

            int criterion = mDeviationCriterion;
            if (mDeltaTime > 1000)
            {
                // Scales a copy, so the stored criterion stays the base for the next call. For
                // example, walking with a 3.5 s gap gives 4 * 3 = 12.
                criterion *= (int)(mDeltaTime / 1000);
            }

            if (mStandardDeviation <= criterion)
            {
                if (mFilterCounter > 0)
                {
                    mFilterCounter--;
                }
                // mOldTime moves only on accepted values, so after rejections mDeltaTime covers
                // the whole time since the last good value.
                mOldTime = mNewTime;
                return false;
            }

            if (mSpeed <= mThreshold)
            {
                if (mFilterCounter > 0)
                {
                    mFilterCounter--;
                }
                mOldTime = mNewTime;
                return false;
            }

            // ups, standard deviation was to big and the speed above threshold
            mFilterCounter++;

            // After 4 net rejections the window is rebuilt from this value alone. Accepted values
            // count the counter back down by one each.
            if (mFilterCounter == THRESHOLD_FILTERCOUNTER)
            {
                mWindow.deleteElements();
                mWindow.insertElement(_value);
                mFilterCounter = 0;
            }
            return true;
        }

        /// <summary>
        /// Checks a float value, called from Statistics.
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>
        public virtual bool checkFloatValue(float _value)
        {
            return false;
        }

        /// <summary>
        /// Function to calculate the actual speed.
        /// </summary>
        /// <param name="_distance"></param>
        public virtual void calcSpeed(int _distance)
        {
            if (mDeltaTime > 1)
            {
                // Meters times 3600 divided by milliseconds gives km/h; 10 m in 2000 ms gives 18
                // km/h. A gap of 1 ms or less gives 0.
                float tmp = (float)(_distance * StatisticFilterDistance.KM_PER_HOUR) / mDeltaTime;
                mSpeed = tmp;
            }
            else
            {
                mSpeed = 0;
            }
        }
    }
}
