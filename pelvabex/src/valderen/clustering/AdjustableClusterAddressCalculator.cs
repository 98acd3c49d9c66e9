/*
 * Maps coordinates onto a grid of square cells numbered row by row, with each row holding mMaxX /
 * mClusterSize columns, truncated. calculateClusterAddress numbers one cell. The other two methods
 * fill a ClusterAddressSet with the start address of each row in a block plus a shared width, so a
 * rectangle or an n by n square can be walked row by row. Fields are set only in the constructors.
 */
using java.lang;

namespace valderen.clustering {
    public class AdjustableClusterAddressCalculator : ObjectJava, IClusterAddressCalculator {
        public double mClusterSize;
        public double mMaxX;
        public AdjustableClusterAddressCalculator(double clusterSize, double maxX) {
            mMaxX = maxX;
            mClusterSize = clusterSize;
        }
        public AdjustableClusterAddressCalculator(double clusterSize) : this(clusterSize, 360) { }

        /// <summary>
        /// Casts truncate toward zero. Example with size 0.5 and maxX 360: 720 columns; lat 10.3
        /// gives row 20 and lon 4.9 gives column 9, so the address is 720*20+9 = 14409.
        /// </summary>
        public virtual long calculateClusterAddress(double latOrY, double lonOrX) {
            double cs = mClusterSize;
            long num_cols = (long)(mMaxX / cs);
            long numberNorth = ((long)(latOrY / cs));

            return num_cols * numberNorth + ((long)(lonOrX / cs));
        }
        public virtual void calculateClusterAddressesForRange(
            double latStart, double latEnd, double lonStart, double lonEnd,
            shared.valderen.location.ClusterAddressSet ret_clusterAddresses)
        {
            double cs = mClusterSize;
            long num_cols = (long)(mMaxX / cs);

            // min and max2 are the rows of latEnd and latStart, and max and min2 the columns of
            // lonStart and lonEnd. latStart must not be above latEnd, or numRanges drops to zero
            // or below and the array allocation throws for a negative size.
            long min = (long)(latEnd / cs);
            long max = (long)(lonStart / cs);
            long max2 = (long)(latStart / cs);
            long min2 = (long)(lonEnd / cs);

            // The width is the end column minus the start column, the same for every row.
            int range = (int)(min2 - max);
            int numRanges = (int)(min - max2) + 1;

            long[] ret = new long[numRanges];

            int index = 0;

            for (long i = max2;i<=min;i++) {
                // Each entry is the address of the lonStart column in one row, from the latStart
                // row up to the latEnd row.
                ret[index] = (num_cols) * (i) + max;
                index++;
            }

            ret_clusterAddresses.mAddressRange = range;
            ret_clusterAddresses.mAddressStartValues = ret;
        }
        /** calculates a nxn grid of cluster addresses around the point passed */
        public virtual shared.valderen.location.ClusterAddressSet  calculateClusterAddressesNxN(int n, double latOrY, double lonOrX) {
            // An odd n puts the point's cell in the middle, with n/2 cells on each side; for
            // example, n=3 gives a limiter of 1.
            if (n % 2 == 0) {
                throw new IllegalArgumentException("n must be an odd number (n%2==1). n=" + n);
            }

            int limiter = n / 2;
            double cs = mClusterSize;
            long num_cols = (long)(mMaxX / cs);
            long y = ((long)(latOrY / cs));
            long x = ((long)(lonOrX / cs));
            long first_x = x - limiter;

            long[] ret = new long[n];
            //store rec id with equal y value as start address
            ret[limiter] = num_cols * y + x - limiter;

            //store recIds with -ve y values
            for (int i = 1; i <= limiter; i++) {
                // Example: n=3, 720 columns, y=20, x=9 gives first_x=8 and the array [720*19+8,
                // 720*20+8, 720*21+8], each row n cells wide.
                ret[limiter - i] = num_cols * (y - i) + (first_x);
            }
            //store recIds with +ve y values
            for (int i = 1; i <= limiter; i++) {
                ret[limiter + i] = num_cols * (y + i) + (first_x);
            }
            return new shared.valderen.location.ClusterAddressSet() { mAddressStartValues = ret, mAddressRange = n };
        }
    }
}
