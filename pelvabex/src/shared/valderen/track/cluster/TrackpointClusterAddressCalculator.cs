using java.lang;
using shared.valderen.geometry;
using shared.valderen.location;
using Point2d = valderen.clustering.Point2d;

namespace shared.valderen.track.cluster
{
    /// <summary>
    /// Maps x/y to a row-major cell number, where each row holds mMaxX / mClusterSize cells.
    /// </summary>
    public class TrackpointClusterAddressCalculator : ObjectJava
    {

        public double mClusterSize;
        public double mMaxX;

        public TrackpointClusterAddressCalculator(double clusterSize, double maxX)
        {
            mMaxX = maxX;
            mClusterSize = clusterSize;
        }

        public TrackpointClusterAddressCalculator(double clusterSize)
            : this(clusterSize, 360.0)
        {
        }

        public virtual double getClusterSize()
        {
            return mClusterSize;
        }

        // pixel/coordinate to clusterAddress calculation
        public virtual long calculateClusterAddress(Point2d xyOrLatLon)
        {

            double clSize = mClusterSize; // size of cluster (in lat or lon degree)
            // The casts truncate toward zero. With 36000 columns, cell x 850, y 4730 gets the
            // address 4730*36000+850 = 170280850.
            long col = (long)(mMaxX / clSize); // how many cluster columns
            long clusterY = (long)(xyOrLatLon.y / clSize);
            long clusterX = (long)(xyOrLatLon.x / clSize);

            long clusterAddress = col * clusterY + clusterX; //cells are counted rowwise beginning wit top left (i.e. the 0/0 cell has addr 0, the next column has cell 1 and so on)
            return clusterAddress;
        }

        /// <summary>
        /// This is the squared distance in cell units. It has no square root and is only meant for
        /// comparing distances.
        /// </summary>
        public virtual long distance(long address1, long address2)
        {
            long cols = (long)(mMaxX / mClusterSize);

            // calculate x, y
            long x1 = address1 % cols;
            long y1 = address1 / cols;

            long x2 = address2 % cols;
            long y2 = address2 / cols;

            long dx = x1 - x2;
            long dy = y1 - y2;

            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Returns n row start addresses, each beginning a run of n cells centred on centerAddress.
        /// For n=3 the first start is center-cols-1, and each following row adds cols. An even n is
        /// rejected.
        /// </summary>
        public virtual ClusterAddressSet calculateClusterAddressesNxN(int n, long centerAddress)
        {
            if (n % 2 != 1)
            {
                throw new java.lang.IllegalArgumentException("n must be an odd number (n%2==1). n=" + n);// für n abfangen da diese Annahme über den korrekten Cluster-Anfang unterlaufen wird
            }
            else
            {
                int cnt = (n - 1) / 2;
                ClusterAddressSet adrSet = new ClusterAddressSet();

                double clusterSize = mClusterSize;
                long xyCols = (long)(mMaxX / clusterSize);
                long minAdr = centerAddress - cnt * xyCols - cnt;
                long[] offsetArray = new long[n];
                for (int i = 0; i < n; i++)
                {
                    // i = 0 --> +0
                    // i = 1 --> +xyCols
                    // i = 2 --> +xyCols*2
                    offsetArray[i] = minAdr + i * xyCols;
                }
                adrSet.mAddressStartValues = offsetArray;
                adrSet.mAddressRange = n;

                return adrSet;
            }
        }

    }

}
