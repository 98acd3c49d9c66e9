/*
 * Maps latitude and longitude to integer cluster addresses on a grid whose cell size in degrees,
 * per level, comes from ClusterAddressDeltaGradFactors. Both coordinates are shifted to be
 * non-negative, divided by the cell size into a row and a column, and combined row-major. The
 * range methods fill a ClusterAddressSet with one start address per row plus a shared column span;
 * the overflow variant first splits wrapping boxes into non-wrapping pieces. Level choice comes
 * from a box size or a pixel-to-meter factor, and getMaxClusterLevel ties the top level to the
 * table's length.
 */
using System;
namespace valderen.location
{
    public class ClusterAddressCalculator : java.lang.ObjectJava
    {
        /// <summary>Constant if not set </summary>
        public const int NotSetValue = - 1;

        /// <summary>
        /// Cell size in degrees per level, each entry twice the one before; its length sets the
        /// number of levels, here 10 (0 to 9).
        /// </summary>
        public static double[] ClusterAddressDeltaGradFactors = new double[]{0.11301208601475436, 0.22602417202950872, 0.45204834405901745, 0.9040966881180349, 1.8081933762360698, 3.6163867524721396, 7.232773504944279, 14.465547009888558, 28.931094019777117, 57.86218803955423};

		/// <summary>
		/// Indexed by level like the table above, doubling per level;
		/// getClusterLevelFromPixel2MeterFactor searches it.
		/// </summary>
		public static double[] PixelMeterFactors = new double[10]{1, 2, 4, 8, 16, 32, 64, 128, 256, 512};
		
        /// <summary>
        /// Basic gradiant value
        /// </summary>
        public const double ClusterAddressDeltaGradFactorsLevel0 = 0.11301208601475436;
        
        /// <summary>reference pixel factor should not be changed since other values are calculated using this one </summary>
        public const double pixelMeterFactor0 = 1;

        public const double ClusterDistanceForLevel0 = 0.007063255375922148;

        /// <summary>
        /// Also doubles per level; entry 4 equals entry 0 of ClusterAddressDeltaGradFactors.
        /// </summary>
        public static double[] ClusterDistanceForLevel = new double[]{0.007063255375922148, 0.014126510751844295, 0.02825302150368859, 0.05650604300737718, 0.11301208601475436, 0.22602417202950872, 0.45204834405901745, 0.9040966881180349, 1.8081933762360698, 3.6163867524721396};

		/// <summary>Returns the cluster level fitting best to given size in deg units.
		/// 
		/// </summary>
		public static int getOptimalClusterLevelFor(BoundingBox bb)
		{
			// A null box gives level 0.
			int level = 0;
			if (bb != null)
			{
				double deltaLat = bb.getLatEnd() - bb.getLatStart();
				// A negative span is read as wrapping, so a full turn is added.
				if (deltaLat < 0)
				{
					deltaLat += 180.0f;
				}
				double deltaLon = bb.getLonEnd() - bb.getLonStart();
				if (deltaLon < 0)
				{
					deltaLon += 360.0f;
				}
				double delta = System.Math.Max(deltaLat, deltaLon);
				// Picks the first level whose cell is at least the larger span; for a span of 0.3
				// this stops at level 2 (0.452).
				while (level < ClusterAddressDeltaGradFactors.Length && delta > ClusterAddressDeltaGradFactors[level])
				{
					level++;
				}
				// Larger spans run past the table and are capped at the top level.
				level = System.Math.Min(level, getMaxClusterLevel());
			}
			return level;
		}

        /// <summary>
        /// Returns an estimated cluster level from a given pixel to meter factor.
        /// </summary>
		public static int getClusterLevelFromPixel2MeterFactor(float pixel2meter)
		{
			double minMateriticalValueDifference = 999999;
			int minIdx = -1;
			
			// Nearest factor wins; the strict comparison keeps the lower level on a tie. For 5 the
			// differences 1 (to 4) and 3 (to 8) give level 2.
			for(int idx = 0; idx < ClusterAddressCalculator.PixelMeterFactors.Length; idx++)
			{
				double mPMF = ClusterAddressCalculator.PixelMeterFactors[idx];
				double materiticalValueDifference = System.Math.Abs(mPMF-pixel2meter);
				if(materiticalValueDifference < minMateriticalValueDifference)
				{
					minMateriticalValueDifference = materiticalValueDifference;
					minIdx = idx;
				}
			}
			if(minIdx >= 0)
			{
				return minIdx;
			}
			// Reached only when no difference is below 999999, as with a NaN input.
			return ClusterAddressCalculator.ClusterAddressDeltaGradFactors.Length-1;
		}
		
		#region Calculate cluster values from given boundingboxes 
		
		public static long calculateClusterAddress(int clusterLevel, double lat, double lon)
		{
			double range = ClusterAddressDeltaGradFactors[clusterLevel];
			// Cells per row; at level 0 this is 3185 (360 / 0.11301... truncated).
			long width = (long) (360 / range);
			lat += 90;
			lon += 180;
			long lineAddress = (long) (lat / range);
			long columnAddress = (long) (lon / range);
			// For lat 0, lon 0 at level 0: row 796, column 1592, address 3185 * 796 + 1592 =
			// 2536852.
			return width * lineAddress + columnAddress;
		}
		
		public static void calculateClusterAddressesForRange(int clusterLevel, BoundingBox boundingBox, ClusterAddressSet ret_clusterAddresses)
		{
			calculateClusterAddressesForRange(clusterLevel, boundingBox.getLatStart(), boundingBox.getLatEnd(), boundingBox.getLonStart(), boundingBox.getLonEnd(), ret_clusterAddresses);
		}
		
		public static ClusterAddressSet calculateClusterAddressesForRange(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			ClusterAddressSet ret = new ClusterAddressSet();
			calculateClusterAddressesForRange(clusterLevel, latStart, latEnd, lonStart, lonEnd, ret);
			return ret;
		}


		/// <summary>
		/// Overwrites both fields of the given set; start values must not exceed end values, so
		/// wrapping boxes go through the overflow method first.
		/// </summary>
		public static void  calculateClusterAddressesForRange(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd, ClusterAddressSet ret_clusterAddresses)
		{
			latStart += 90;
			latEnd += 90;
			lonStart += 180;
			lonEnd += 180;
			double range = ClusterAddressDeltaGradFactors[clusterLevel];
			long width = (long) (360 / range);
			long endLineAddress = (long) (latEnd / range);
			long startColumnAddress = (long) (lonStart / range);
			long startLineAddress = (long) (latStart / range);
			long endColumnAddress = (long) (lonEnd / range);
			// Column difference, the same for every row, so the set covers a rectangle of cells.
			int addressRange = (int) (endColumnAddress - startColumnAddress);
			int lines = (int) (endLineAddress - startLineAddress) + 1;
			long[] addressStart = new long[lines];
			int ptr = 0;
			for (long line = startLineAddress; line <= endLineAddress; line ++)
			{
				// First cell of each row, counting rows upward from the start row.
				addressStart[ptr] = width * line + startColumnAddress;
				ptr++;
			}
			ret_clusterAddresses.mAddressRange = addressRange;
			ret_clusterAddresses.mAddressStartValues = addressStart;
		}

        public static pelvabex.util.VectorNS<ClusterAddressSet> calculateClusterAddressesForRangeWithOverflow(int clusterLevel, BoundingBox boundingBox)
		{
			return calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox.getLatStart(), boundingBox.getLatEnd(), boundingBox.getLonStart(), boundingBox.getLonEnd());
		}
		
		/// <summary>if the boundingbox overflows the datum line the given lat/lon are split into bounds of subsequent address spaces 
		/// </summary>
		public static pelvabex.util.VectorNS<ClusterAddressSet> calculateClusterAddressesForRangeWithOverflow(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			pelvabex.util.VectorNS<ClusterAddressSet> ret = new pelvabex.util.VectorNS<ClusterAddressSet>();
			// A start above its end means the box wraps; each wrapping axis is split at its edge
			// (-90/90, -180/180) into two non-wrapping ranges, giving two or four sets.
			if (latStart > latEnd)
			{
				if (lonStart > lonEnd)
				{
					// overall overflow - correct 4 address ranges
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, - 90, latEnd, - 180, lonEnd));
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, - 90, latEnd, lonStart, 180));
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, 90, - 180, lonEnd));
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, 90, lonStart, 180));
				}
				else
				{
					// only latitude overflow
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, - 90, latEnd, lonStart, lonEnd));
					ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, 90, lonStart, lonEnd));
				}
			}
			else if (lonStart > lonEnd)
			{
				// only longitude overflow
				ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, latEnd, - 180, lonEnd));
				// For lonStart 170 and lonEnd -170 this yields [-180, -170] and [170, 180].
				ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, latEnd, lonStart, 180));
			}
			else
			{
				// no overflow
				ret.addElement(calculateClusterAddressesForRange(clusterLevel, latStart, latEnd, lonStart, lonEnd));
			}
			return ret;
		}
		#endregion
		public static int getMaxClusterLevel()
		{
			// 9 with the ten-entry table.
			return ClusterAddressDeltaGradFactors.Length - 1;
		}
    }
}
