namespace shared.valderen.filter
{
    /// <summary>
    /// Moving weighted average over the last mSize values in which newer values count more: the
    /// i-th oldest of n values gets (i + 1) ^ mPower times its own weight.
    /// </summary>
    public class WeightedAverageFilterFloat : java.lang.ObjectJava
    {
        public int mSize;
        public int mPower;
        public float[] mValues;
        public float[] mWeights;
        public int mCount;
        public int mNext;

        public WeightedAverageFilterFloat(int size, int power)
        {
            mSize = System.Math.Max(1, size);
            mPower = power;
            mValues = new float[mSize];
            mWeights = new float[mSize];
        }

        public virtual float filterValue(float value, float weight)
        {
            mValues[mNext] = value;
            mWeights[mNext] = weight;
            mNext = (mNext + 1) % mSize;
            if (mCount < mSize)
                mCount++;
            double sum = 0;
            double weights = 0;
            // The oldest value sits at mNext once the ring is full, else at 0.
            int oldest = mCount < mSize ? 0 : mNext;
            for (int i = 0; i < mCount; i++)
            {
                int idx = (oldest + i) % mSize;
                double w = System.Math.Pow(i + 1, mPower) * mWeights[idx];
                sum += mValues[idx] * w;
                weights += w;
            }
            return weights == 0 ? value : (float)(sum / weights);
        }
    }
}
