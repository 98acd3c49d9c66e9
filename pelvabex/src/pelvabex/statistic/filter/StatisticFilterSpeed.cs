using System;
using java.lang;
using pelvabex.statistic.helper;
using shared.valderen.util;
using shared.valderen.location;

namespace pelvabex.statistic.filter
{
    /// <summary>
    /// Filters speeds in km/h. A value is accepted when the window is steady (deviation under the
    /// threshold) or when it lies within ±criterion of the window mean. A true return means bad.
    /// </summary>
    public class StatisticFilterSpeed : AStatisticFilter, IStatisticFilter
    {
        #region Constants

        /// <summary>
        /// Filter criterion for inserting in window for walking
        /// </summary>
        public const float CRITERION_WALKING = 10;
        /// <summary>
        /// Filter criterion for inserting in window for biking
        /// </summary>
        public const float CRITERION_BIKING = 25;
        /// <summary>
        /// Filter criterion for inserting in window for driving
        /// </summary>
        public const float CRITERION_DRIVING = 35;

        /// <summary>
        /// Filter threshold for walking
        /// </summary>
        public const float THRESHOLD_WALKING = 3;
        /// <summary>
        /// Filter threshold for biking
        /// </summary>
        public const float THRESHOLD_BIKING = 8;
        /// <summary>
        /// Filter threshold for driving
        /// </summary>
        public const float THRESHOLD_DRIVING = 10;

        /// <summary>
        /// Length of Sliding Window, each filterclass instanciation has his own window instance
        /// </summary>
        public const int WINDOWSIZE = 10;

        /// <summary>
        /// Filter threshold if standard deviation was to high, threshold for skipping bad values.
        /// </summary>
        public const int THRESHOLD_FILTERCOUNTER = 4;
        #endregion


        #region Members

        public int mFilterCounter;
        public int mMovementType;
        public int mWalking;
        public int mBiking;
        public int mDriving;

        public RingBuffer mWindow;
        public float mMean;
        public float mStd;
        public float mThreshold;
        public float mThreshold_Deviation;

        public IMovementType mMovementTypeInst;
        #endregion
   
        void initMembers()
        {
            mFilterCounter = 0;
            mMovementType = UNDEFINED;
            mWalking = UNDEFINED;
            mBiking = UNDEFINED;
            mDriving = UNDEFINED;
            mWindow = null;
            mMean = UNDEFINED_FLOAT;
            mStd = UNDEFINED_FLOAT;
            mThreshold = UNDEFINED_FLOAT;
            mThreshold_Deviation = UNDEFINED_FLOAT;
            mMovementTypeInst = null;
        }

        /// <summary>
        /// Constructor, initializes the window.
        /// </summary>
        public StatisticFilterSpeed()
            : base()
        {
            initMembers();
            mWindow = new RingBuffer(WINDOWSIZE);
            // Used until a movement type is known; an unknown type also keeps the previous values.
            // mThreshold_Deviation stays UNDEFINED_FLOAT until then.
            mThreshold = 10;
            mWalking = 1;
            mBiking = 2;
            mDriving = 3;
        }

        public virtual bool checkLocation(Coordinate _value)
        {
            return false;
        }

        /// <summary>
        /// Checks an integer value, called from Statistics.
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>

        public virtual bool checkIntValue(int _value)
        {
            return false;
        }

        /// <summary>
        /// Checks a float value, called from Statistics. (Should be a speed in km/h)
        /// Use dynamic threshold, depending on Movement Type. (walking/biking/driving)
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>
        public virtual bool checkFloatValue(float _value)
        {
            /*
             * -	Wir wollen auf Nähe von Zahlen innerhalb des Fensters filtern:
             * -	Wenn w_mean-10 < value < w_mean+10 dann ist es gut, ansonsten wird es als schlecht deklariert
             * -   Dazu:
             *      - Wenn der Benutzer wandert, möchten wir einen Spielraum von 10 km/h  => gute Werte sind zwischen mean-10 und mean+10
             *      - Wenn der Benutzer radelt, möchten wir einen Spielraum von 25 km/h  => gute Werte sind zwischen mean-25 und mean+25
             *      - Wenn der Benutzer autofährt, möchten wir einen Spielraum von 35 km/h  => gute Werte sind zwischen mean-35 und mean+35
             */

            if (mWindow.isEmpty())
            {
                mMean = _value;
                mWindow.insertElement(_value);
                return false;
            }


            if (mMovementTypeInst == null)
            {
                mMovementTypeInst = StatisticProvider.getInstance().getMovementTypeInstance();
                if (mMovementTypeInst == null)
                {
                    // With no movement type source, every value after the first is reported bad,
                    // and the window is left unchanged.
                    return true;
                }
            }

            mMovementType = mMovementTypeInst.getMovementType();

            if (mMovementType == mWalking)
            {
                mThreshold = StatisticFilterSpeed.CRITERION_WALKING;
                mThreshold_Deviation = StatisticFilterSpeed.THRESHOLD_WALKING;
            }
            else if (mMovementType == mBiking)
            {
                mThreshold = StatisticFilterSpeed.CRITERION_BIKING;
                mThreshold_Deviation = StatisticFilterSpeed.THRESHOLD_BIKING;
            }
            else if (mMovementType == mDriving)
            {
                mThreshold = StatisticFilterSpeed.CRITERION_DRIVING;
                mThreshold_Deviation = StatisticFilterSpeed.THRESHOLD_DRIVING;
            }

            // The value is inserted before mean and deviation are computed, so an outlier widens
            // the corridor it is checked against.
            mWindow.insertElement(_value);

            // calcDeviation returns an int, so the deviation is truncated to whole km/h before it
            // is compared.
            mStd = mWindow.calcDeviation();
            mMean = mWindow.calcMean();

            if (mStd < mThreshold_Deviation)
            {
                if (mFilterCounter > 0)
                {
                    mFilterCounter--;
                }
                return false;
            }

            if (mMean - mThreshold < _value && _value < mMean + mThreshold)
            {
                if (mFilterCounter > 0)
                {
                    mFilterCounter--;
                }
                return false;
            }

            mFilterCounter++;

            // After 4 net rejections the window is restarted with this value alone.
            if (mFilterCounter == THRESHOLD_FILTERCOUNTER) // restart since we were wrong
            {
                mWindow.deleteElements();
                mWindow.insertElement(_value);
                mFilterCounter = 0;
            }

            return true;
        }
    }
}
