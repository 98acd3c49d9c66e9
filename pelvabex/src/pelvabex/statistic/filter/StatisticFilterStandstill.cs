using System;
using java.lang;
using pelvabex.statistic.helper;
using shared.valderen.util;
using shared.valderen.location;

namespace pelvabex.statistic.filter
{
    /// <summary>
    /// Rejects values below a fixed criterion, which counts as standstill. A true return means bad.
    /// A filter whose type does not match the checked value kind rejects every value of that kind.
    /// </summary>
    public class StatisticFilterStandstill : AStatisticFilter, IStatisticFilter
    {
        #region CONSTANTS
        
        /// <summary>
        /// Use distance filter
        /// </summary>
        public const int DISTANCE = 1;

        /// <summary>
        /// Use speed filter
        /// </summary>
        public const int SPEED = 2;
        #endregion

        #region MEMBERS

        public int mType;
        public int mIntCriterion;
        public float mFloatCirterion;
        public IStatisticProvider mStatisticProvider;

        public int mOldDis;
        #endregion


        void initMembers()
        {
            mType = UNDEFINED;
            mIntCriterion = UNDEFINED;
            mFloatCirterion = UNDEFINED_FLOAT;
            mStatisticProvider = null;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatisticFilterStandstill()
            : base()
        {
            initMembers();
            // Only the parameterless constructor fetches the provider; the typed constructors
            // leave it null.
            mStatisticProvider = StatisticProvider.getInstance();
        }

        /// <summary>
        /// Constructor, if integer type standstill filter should be used
        /// </summary>
        /// <param name="_criterion">Filter criterion for valid integer values</param>
        /// <param name="_type">Type of standstill check</param>
        public StatisticFilterStandstill(int _criterion, int _type)
            : base()
        {
            initMembers();
            mIntCriterion = _criterion;
            mType = _type;
        }

        /// <summary>
        /// Constructor, if float type standstill filter should be used
        /// </summary>
        /// <param name="_criterion">Filter criterion for valid float values</param>
        /// <param name="_type">Type of standstill check</param>
        public StatisticFilterStandstill(float _criterion, int _type)
            : base()
        {
            initMembers();
            mFloatCirterion = _criterion;
            mType = _type;
        }

        /// <summary>
        /// Checks a coordinate, called from Statistics.
        /// </summary>
        /// <param name="_value">Coordinate to be checked</param>
        /// <returns>Bool whether coordinate is good or not</returns>
        public virtual bool checkLocation(Coordinate _value)
        {
            return false;
        }

        /// <summary>
        /// Checks an integer value, called from Statistics.
        /// Standstill filter, if actual integer value is smaller than a specific value, it will be deleted.
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>
        public virtual bool checkIntValue(int _value)
        {
            if (mType == DISTANCE)
            {
                // Comparing with a criterion of 5 gives: 4 is rejected, 5 is kept.
                if (_value < mIntCriterion)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks a float value, called from Statistics. (Should be a speed in km/h)
        /// Standstill filter, if actual float value is smaller than a specific value, it will be deleted.
        /// </summary>
        /// <param name="_value">Value to be checked</param>
        /// <returns>Bool whether value is good or not</returns>
        public virtual bool checkFloatValue(float _value)
        {
            if (mType == SPEED)
            {
                // The comparison is strict, so a speed equal to the criterion is kept.
                if (_value < mFloatCirterion)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }
    }
}
