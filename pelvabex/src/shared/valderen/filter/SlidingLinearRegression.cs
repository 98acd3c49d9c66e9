namespace shared.valderen.filter
{
	/// <summary>
	/// Fits y = A + B·x by least squares over the last windowLength points added (x a distance
	/// along the track in metres, y an altitude), in doubles, so long tracks don't overflow.
	/// With fewer than two distinct x values A and B keep their previous values (0 at first).
	/// </summary>
	public class SlidingLinearRegression : java.lang.ObjectJava
	{
		public double[] mX;
		public double[] mY;
		public int mCount;
		public int mNext;
		public double mA;
		public double mB;

		public SlidingLinearRegression(int windowLength)
		{
			mX = new double[windowLength];
			mY = new double[windowLength];
		}

		public virtual void add(double x, double y)
		{
			mX[mNext] = x;
			mY[mNext] = y;
			mNext = (mNext + 1) % mX.Length;
			if (mCount < mX.Length)
			{
				mCount++;
			}
			double sumX = 0, sumY = 0, sumXX = 0, sumXY = 0;
			for (int i = 0; i < mCount; i++)
			{
				sumX += mX[i];
				sumY += mY[i];
				sumXX += mX[i] * mX[i];
				sumXY += mX[i] * mY[i];
			}
			double divisor = mCount * sumXX - sumX * sumX;
			if (mCount > 1 && divisor > 1e-9 * System.Math.Max(1, sumXX))
			{
				mB = (mCount * sumXY - sumX * sumY) / divisor;
				mA = (sumY - mB * sumX) / mCount;
			}
		}

		public virtual double getA()
		{
			return mA;
		}

		public virtual double getB()
		{
			return mB;
		}
	}
}
