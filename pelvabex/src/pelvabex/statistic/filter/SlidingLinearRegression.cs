/*
 * Fits a least-squares line y = A + B·x over the recent points held by a four-track SlidingSum.
 * Each add feeds x, y, x² and x·y into the window and marks the coefficients stale. getA and getB
 * then recompute them lazily from the window sums and current point count.
 */
using java.lang;

namespace pelvabex.statistic.filter
{
public class SlidingLinearRegression : java.lang.ObjectJava
{
    /// <summary>
    /// Track indexes into mSlidingSum, in the order add passes its four values.
    /// </summary>
    public const int SUM_X = 0;
    public const int SUM_Y = 1;
    public const int SUM_XX = 2;
    public const int SUM_XY = 3;
    public SlidingSum mSlidingSum;
    public int mWindowLength;
    public double mA;
    public double mB;
    public bool mUpToDate;
    public SlidingLinearRegression(int windowLength)
    {
        mWindowLength = windowLength;
        mSlidingSum = new SlidingSum(windowLength, 4);
    }
    public virtual void add(int x, int y)
    {
        mSlidingSum.add(x, y, x * x, x * y);
        mUpToDate = false;
    }
    public virtual double getA()
    {
        requestCalculateCoefficients();
        return mA;
    }
    public virtual double getB()
    {
        requestCalculateCoefficients();
        return mB;
    }
    public virtual void requestCalculateCoefficients()
    {
        if (!mUpToDate)
        {
            int sumX = mSlidingSum.getSum(0);
            int sumY = mSlidingSum.getSum(1);
            int sumXX = mSlidingSum.getSum(2);
            int sumXY = mSlidingSum.getSum(3);
            // Uses the number of points currently in the window as n.
            int n = mSlidingSum.mCount;
            // A zero denominator means the window is empty or all its x values are equal; mA and
            // mB then keep their previous values.
            if ((((n * sumXX) - (sumX * sumX))) != 0)
            {
                // Example: points (0,1),(1,3),(2,5) give n=3, sumX=3, sumY=9, sumXX=5, sumXY=13,
                // so B=(39-27)/(15-9)=2 and A=9/3-2·3/3=1.
                mB = ((double)((n * sumXY) - (sumX * sumY))) / ((double)((n * sumXX) - (sumX * sumX)));
                mA = (((((((double)sumY) / ((double)n))) - (((mB * sumX) / n)))));
            }
        }
    }
}
} // package pelvabex.statistic.filter
