using System;
using java.lang;
using shared.valderen.util;

namespace pelvabex.statistic.helper
{
    /// <summary>
    /// Same sliding window as RingBuffer, but it stores float values unscaled and keeps float
    /// running sums.
    /// </summary>
    public class RingBufferFloat : ObjectJava
    {
        #region Members

        public float[] mWindow;
        public int mWindowSize;
        public int mElementPointer;
        public int mElementCount;
        public int mElementLast;

        /// <summary>
        /// Float sums pick up rounding error over many add and subtract cycles, so the deviation
        /// can drift a little away from a fresh recomputation.
        /// </summary>
        public float mSumX;
        public float mSumXX;
        #endregion

        void initMembers()
        {
            mWindow = null;
            mWindowSize = 0;
            mElementPointer = 0;
            mElementCount = 0;
            mElementLast = 0;
            mSumX = 0;
            mSumXX = 0;
        }

        /// <summary>
        /// Constructor.
        /// Inits a pool with a given number of floats.
        /// </summary>
        /// <param name="_capacity">Size of window</param>
        public RingBufferFloat(int _capacity)
        {
            initMembers();

            mWindowSize = _capacity;
            mWindow = new float[_capacity];
            for (int i = 0; i < mWindowSize; i++)
            {
                this.mWindow[i] = 0;
            }
        }

        #region Methods

        public virtual int size()
        {
            return mElementCount;
        }

        public virtual bool isEmpty()
        {
            if (mElementCount == 0)
            {
                return true;
            }
            return false;
        }

        public virtual bool isFull()
        {
            if (mElementCount == mWindowSize)
            {
                return true;
            }
            return false;
        }

        public virtual void insertElement(float _value)
        {
            insertInternal(_value);
        }

        /// <summary>
        /// Calculates the standard deviation.
        /// </summary>
        /// <returns>Standard deviation</returns>
        public virtual float calcDeviation()
        {
            if (mElementCount > 1)
            {
                int c = mElementCount;
                float sX = mSumX;
                float sXX = mSumXX;
                // Sample deviation (n-1). When all values are equal, rounding can make the
                // radicand slightly negative, so it is clamped to zero before sqrt.
                float radicand = (sXX - pow2(sX) / c) / (c - 1);
                double newStd = MathJava.sqrt(radicand < 0 ? 0 : radicand);
                return (float)newStd;
            }
            return 0;
        }


        public virtual float calcMean()
        {
            if (mElementCount > 0)
            {
                return mSumX / mElementCount;
            }
            return 0;
        }


        public virtual void deleteElements()
        {
            mElementCount = 0;
            mElementPointer = 0;
            mElementLast = 0;
            mSumX = 0;
            mSumXX = 0;
        }

        /// <summary>
        /// Returns the value of the latest element inserted into the buffer.
        /// </summary>
        /// <returns>Latest element</returns>
        public virtual float getLatestElement()
        {
            return mWindow[mElementLast];
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Inserts one value to the end of the window and deletes the older one.
        /// </summary>
        /// <param name="_value"></param>
        public virtual void insertInternal(float _value)
        {
            // When the window is full, the oldest value is subtracted from both sums before it is
            // overwritten. This keeps the sums limited to at most mWindowSize elements.
            if (mElementCount != mWindowSize)
            {
                mElementCount++;
            }
            else
            {
                mSumX -= mWindow[mElementPointer];
                mSumXX -= pow2(mWindow[mElementPointer]);
            }

            mWindow[mElementPointer] = _value;
            mSumX += _value;
            mSumXX += pow2(_value);
            mElementLast = mElementPointer;

            mElementPointer++;
            if (mElementPointer == mWindowSize)
            {
                mElementPointer = 0;
            }
        }


        public virtual float pow2(float _base)
        {
            return _base * _base;
        }

        #endregion

    }
}
