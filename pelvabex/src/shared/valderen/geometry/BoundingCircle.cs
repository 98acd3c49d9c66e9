namespace shared.valderen.geometry
{
    /// <summary>
    /// Collects points and keeps the smallest and largest x and y seen; before the first point
    /// the bounds are empty (min above max).
    /// </summary>
    public class BoundingCircle : java.lang.ObjectJava
    {
        public double mMinX = double.MaxValue;
        public double mMinY = double.MaxValue;
        public double mMaxX = -double.MaxValue;
        public double mMaxY = -double.MaxValue;

        public virtual void addPoint(double x, double y)
        {
            mMinX = System.Math.Min(mMinX, x);
            mMinY = System.Math.Min(mMinY, y);
            mMaxX = System.Math.Max(mMaxX, x);
            mMaxY = System.Math.Max(mMaxY, y);
        }

        public virtual double getMaxX()
        {
            return mMaxX;
        }

        public virtual double getMaxY()
        {
            return mMaxY;
        }

        public virtual double getMinY()
        {
            return mMinY;
        }
    }
}
