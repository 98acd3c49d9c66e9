namespace shared.valderen.filter
{
    /// <summary>
    /// Moving weighted average over the last mSize values: each call adds a value with its weight
    /// and returns sum(value * weight) / sum(weight) over the window, rounded down.
    /// </summary>
    public class WeightedAverageFilter : java.lang.ObjectJava
    {
        public int mSize;
        public int[] mValues;
        public int[] mWeights;
        public int mCount;
        public int mNext;

        public WeightedAverageFilter(int size)
        {
            mSize = System.Math.Max(1, size);
            mValues = new int[mSize];
            mWeights = new int[mSize];
        }

        public virtual int filterValue(int value, int weight)
        {
            mValues[mNext] = value;
            mWeights[mNext] = weight;
            mNext = (mNext + 1) % mSize;
            if (mCount < mSize)
                mCount++;
            long sum = 0;
            long weights = 0;
            for (int i = 0; i < mCount; i++)
            {
                sum += (long)mValues[i] * mWeights[i];
                weights += mWeights[i];
            }
            return weights == 0 ? value : (int)(sum / weights);
        }
    }
}
