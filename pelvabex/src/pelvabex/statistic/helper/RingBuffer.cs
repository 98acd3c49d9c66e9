/*
 * Keeps the last N samples in a fixed circular array, scaled by 100 so ints hold two decimal
 * places, along with running sums of the values and of their squares. Once the buffer is full,
 * each insert overwrites the oldest slot and adjusts the sums. Mean and standard deviation then
 * come straight from the sums without scanning the window, and the results are divided by the
 * scale again.
 */
using System;
using java.lang;
using shared.valderen.util;


namespace pelvabex.statistic.helper
{
    public class RingBuffer : ObjectJava
    {

        /* Members */
        /// <summary>
        /// Scaling factor for the input values
        /// </summary>
        public const int SCALE = 100;

        public int[] mWindow;
        public int mWindowSize;
        /// <summary>
        /// This is the next slot to write, which is also the oldest slot once the buffer is full.
        /// mElementLast is the slot written most recently.
        /// </summary>
        public int mElementPointer;
        public int mElementCount;
        public int mElementLast;

        /// <summary>
        /// The sums are longs because squares overflow int quickly: a value of 1000 scales to
        /// 100000, which squares to 10^10.
        /// </summary>
        public long mSumX;
        public long mSumXX;

        #region Methods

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
        /// Inits a pool with a given number of integers.
        /// </summary>
        /// <param name="_capacity">Size of window</param>
        public RingBuffer(int _capacity)
        {
            initMembers();

            mWindowSize = _capacity;
            mWindow = new int[_capacity];
            for (int i = 0; i < mWindowSize; i++)
            {
                this.mWindow[i] = 0;
            }
        }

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

        public virtual void insertElement(int _value)
        {
            insertInt(_value * SCALE);
        }

        public virtual void insertElement(float _value)
        {
            // The cast truncates toward zero, so 1.237 is stored as 123 and -1.237 as -123.
            insertInt((int)(_value * SCALE));
        }

        /// <summary>
        /// Calculates the standard deviation.
        /// </summary>
        /// <returns>Standard deviation</returns>
        public virtual int calcDeviation()
        {
            if (mElementCount > 1)
            {
                int c = mElementCount;
                long sX = mSumX;
                long sXX = mSumXX;
                // This is the sample deviation with n − 1. For the values 1 and 3 (scaled 100 and
                // 300): sX = 400, sXX = 100000, and (100000 − 80000) / 1 = 20000. Its square root
                // is about 141.4, and dividing by 100 then truncating gives 1.
                double newStd = MathJava.sqrt((sXX - pow2(sX) / c) / (c - 1));
                return (int)(newStd / SCALE);
            }
            return 0;
        }

        /// <summary>
        /// Calculates the standard deviation.
        /// </summary>
        /// <returns>Standard deviation</returns>
        public virtual float calcDeviationFloat()
        {
            if (mElementCount > 1)
            {
                int c = mElementCount;
                long sX = mSumX;
                long sXX = mSumXX;
                double newStd = MathJava.sqrt((sXX - pow2(sX) / c) / (c - 1));
                return (float)newStd / SCALE;
            }
            return 0;
        }


        public virtual float calcMean()
        {
            if (mElementCount > 0)
            {
                // mSumX / mElementCount is a long division done before the float divide, so an odd
                // scaled sum loses its half: a sum of 1001 over 2 gives 500, which is 5.0.
                return mSumX / mElementCount / (float)SCALE;
            }
            return 0;
        }

        public virtual int calcMeanInt()
        {
            if (mElementCount > 0)
            {
                return (int)(mSumX / mElementCount / SCALE);
            }
            return 0;
        }

        public virtual void deleteElements()
        {
            // Only the counters and sums are reset. The old array values stay, but they no longer
            // count, because mElementCount is 0 and writing restarts at slot 0.
            mElementCount = 0;
            mElementPointer = 0;
            mElementLast = 0;
            mSumX = 0;
            mSumXX = 0;
        }

        /// <summary>
        /// Returns the value of the latest integer element inserted into the buffer.
        /// </summary>
        /// <returns>Latest element</returns>
        public virtual int getLatestElement()
        {
            return mWindow[mElementLast] / SCALE;
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Inserts one integer value to the end of the window and deletes the older one.
        /// </summary>
        /// <param name="_value"></param>
        public virtual void insertInt(int _value)
        {
            if (mElementCount != mWindowSize)
            {
                mElementCount++;
            }
            else
            {
                // Before the oldest value is overwritten, its contribution is removed from both
                // sums, so they cover only the current window.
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

        public virtual long pow2(long _base)
        {
            return _base * _base;
        }

        #endregion
    }
}
