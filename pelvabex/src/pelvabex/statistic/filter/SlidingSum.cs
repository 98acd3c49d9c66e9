namespace pelvabex.statistic.filter
{
	/// <summary>
	/// Keeps several running sums over the last windowLength entries added. Each add takes one
	/// value per sum; once the window is full, the oldest entry drops out of every sum.
	/// </summary>
	public class SlidingSum : java.lang.ObjectJava
	{
		public int[][] mWindow;
		public int[] mSums;
		public int mNext;
		public int mCount;

		public SlidingSum(int windowLength, int sumCount)
		{
			mWindow = new int[windowLength][];
			mSums = new int[sumCount];
			mNext = 0;
			mCount = 0;
		}

		public virtual void add(params int[] values)
		{
			if (mCount == mWindow.Length)
			{
				int[] old = mWindow[mNext];
				for (int i = 0; i < mSums.Length; i++)
					mSums[i] -= old[i];
			}
			else
			{
				mCount++;
			}
			mWindow[mNext] = values;
			for (int i = 0; i < mSums.Length; i++)
				mSums[i] += values[i];
			mNext = (mNext + 1) % mWindow.Length;
		}

		public virtual int getSum(int index)
		{
			return mSums[index];
		}
	}
}
