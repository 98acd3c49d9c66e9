namespace pelvabex.location
{
    ///<remarks>
    ///Each point on the map can be represented by a cluster address that depends on the level.
    ///After address calculation we are able to select a cluster,
    ///make an operation like distance calculation or using it for draw operation
    ///</remarks>
    public class ClusterAddressCalculator : java.lang.ObjectJava
    {
        /// <summary>
        /// Grid cell size in degrees per level, each 8 times the one before; 360 divided by it
        /// gives the row stride.
        /// </summary>
        public static double[] ClusterAddressDeltaGradFactors = new double[] { 0.001953125, 0.015625, 0.125, 1, 8 };

        public static double[] PixelMeterFactors = new double[] { 1d, 8d, 64d, 512d, 4096d };

        /// <summary>
        /// Address is row * stride + column. Example: level 3 (1 degree), lat 10.5, lon 20.7 gives
        /// 360*10 + 20 = 3620. Casts round toward zero, and clusterLevel must be 0 to 4.
        /// </summary>
        public static long calculateClusterAddress(int clusterLevel, double lat, double lon)
        {
            double gradstep = ClusterAddressDeltaGradFactors[clusterLevel];
            long mapstride = (long)(360d / gradstep);
            long mapposy = (long)(lat / gradstep);
            long mapposx = (long)(lon / gradstep);

            return ((long)(mapstride * mapposy + mapposx));
        }

        /// <summary>
        /// Gives one start address per latitude row plus a shared column span; the caller
        /// enumerates start..start+range per row.
        /// </summary>
        public static void calculateClusterAddressesForRange(
            int clusterLevel,   
            double latStart,
            double latEnd,
            double lonStart,
            double lonEnd,
            ClusterAddressSet ret_clusterAddresses)
        {

            double gradstep = ClusterAddressDeltaGradFactors[clusterLevel];
            long mapstride = (long)(360d / gradstep);
            long xpos_max = (long)(latEnd / gradstep);
            long xpos_start = (long)(lonStart / gradstep);
            long ypos_start = (long)(latStart / gradstep);
            long ypos_max = (long)(lonEnd / gradstep);
            // Range is the difference in longitude cells, so the end column is included only if
            // the caller counts inclusively.
            int addressRange = (int)(ypos_max - xpos_start);

            // One interval per row, both ends included; an end latitude below the start makes this
            // zero or negative.
            int addressIntervalCount = (int)(xpos_max - ypos_start) + 1;

            long[] addressStartValues = new long[addressIntervalCount];

            int intervallIdx = 0;
            for (long i = ypos_start; i <= xpos_max; i++)
            {
                addressStartValues[intervallIdx] = (long)(mapstride * i + xpos_start);
                intervallIdx++;
            }

            ret_clusterAddresses.mAddressRange = addressRange;
            ret_clusterAddresses.mAddressStartValues = addressStartValues;
        }
    }
}
