using System;
using java.lang;
using shared.valderen.util;

namespace shared.valderen.location
{
	/// <summary>
	/// Util to calculate cluster addresses from location stamps and determine optimal cluster levels for bounding boxes or map zoom states
	/// </summary>
	public class ClusterAddressCalculator : ObjectJava
	{
		
		public const int NotSetValue = - 1;

		//array index 0 - 9 contains the gradFaktor for cluster level 0 - 9
		//the factor describes the distance in degrees of lat and lon for each cluster address within the given cluster level
		public static double[] ClusterAddressDeltaGradFactors = new double[]{0.11301208601475436 , 0.22602417202950872 , 0.45204834405901745 , 0.9040966881180349 , 1.8081933762360698 , 3.6163867524721396 , 7.232773504944279 , 14.465547009888558 , 28.931094019777117 , 57.86218803955423};
		
		//Pixel-meter-factor for each zoomlevel. The factor describes how many meters are represented by
		//one pixel in the image, if the image must be shown for this zoomlevel with its original size
		public static double[] PixelMeterFactors = new double[]{1f , 2f , 4f , 8f , 16f , 32f , 64f , 128f , 256f , 512f};
		public const double ClusterAddressDeltaGradFactorsLevel0 = 0.11301208601475436;
		public const double pixelMeterFactor0 = 1f;
		public const double ClusterDistanceForLevel0 = 0.007063255375922148;
		public static double[] ClusterDistanceForLevel = new double[]{0.007063255375922148 , 0.014126510751844295 , 0.02825302150368859 , 0.05650604300737718 , 0.11301208601475436 , 0.22602417202950872 , 0.45204834405901745 , 0.9040966881180349 , 1.8081933762360698 , 3.6163867524721396};
		
		/// <summary>
		/// For the given bounding box, a cluster level will be determined, that fits best for this bounding box
		/// (the returned cluster level is the lowest level whose cluster size covers the range of the bounding box)
		/// </summary>
		/// <param name="bb">
		/// the bounding box for that an optimal cluster level should be calculated
		/// </param>
		/// <returns>
		/// cluster level
		/// </returns>
		public static int getOptimalClusterLevelFor(BoundingBox bb)
		{
			int clusterLevel = 0;
			
			if (bb != null)
			{
				
				double latRange = bb.getLatEnd() - bb.getLatStart();
				if (latRange < 0)
				{
					latRange += 180;
				}
				
				double lonRange = bb.getLonEnd() - bb.getLonStart();
				if (lonRange < 0)
				{
					lonRange += 360;
				}
				
				double range = System.MathJava.max(latRange , lonRange);
				
				// Picks the first level whose cell size is at least the larger of the two ranges.
				// For example, range 0.3 skips 0.113 and 0.226 and stops at level 2, with cells of
				// 0.452.
				while ((clusterLevel < ClusterAddressDeltaGradFactors.Length) && (range > ClusterAddressDeltaGradFactors[clusterLevel]))
				{
					clusterLevel++;
				}
				
				//bottom most cluster level has smaller addresspace than givene bounding box...
				clusterLevel = System.MathJava.min(clusterLevel , getMaxClusterLevel());
			}
			
			return clusterLevel;
		}//EM
		
		/// <summary>
		/// returns the cluster level for the pixel2meter-factor with the smallest difference to the given value
		/// 
		/// </summary>
		/// <param name="pixel2meter">the current pixelmeter factor</param>
		/// <returns>cluster level</returns>		
		public static int getClusterLevelFromPixel2MeterFactor(float pixel2meter)
		{
			// A pixel2meter value halfway between two factors takes the lower level, because only
			// a strictly smaller difference replaces the current one. The -1 fallback can only be
			// used if the factor table is empty.
			double lastDiff = 999999;
			int clusterLevel =  - 1;
			
			for (int i = 0; i < PixelMeterFactors.Length; i++)
			{
				double diff = System.MathJava.abs(PixelMeterFactors[i] - pixel2meter);
				if (diff < lastDiff)
				{
					lastDiff = diff;
					clusterLevel = i;
				}
			}
			
			if (clusterLevel >= 0)
				return clusterLevel;
			else
				return ClusterAddressDeltaGradFactors.Length - 1;
		}//EM

		/// <summary>
		/// calculates the clusteradddress for a given point within the given clusterlevel
		/// </summary>
		/// <param name="clusterLevel"></param>
		/// <param name="lat">latitude of the point</param> <param name="lon">longitude of the point</param>
		/// <returns>cluster address</returns>
		public static long calculateClusterAddress(int clusterLevel, double lat, double lon)
		{
			double gradFactor = ClusterAddressDeltaGradFactors[clusterLevel];
			// This is the number of cells in one row of longitude. It is truncated, so at level 9
			// it is 360 / 57.86 = 6.
			long addressSpaceX = (long) (360 / gradFactor);
			
			//Attention: moving origin of the addressspace to make calculations easier..
			//           (clusteraddess of min lat / min lon is 0)
			lat += 90;
			lon += 180;
			
			// A point at latitude exactly 90 or longitude exactly 180 falls one cell past the last
			// regular row or column. clusterLevel must be 0 to 9, or the array access throws.
			long gridY = (long) (lat / gradFactor);
			long gridX = (long) (lon / gradFactor);
		 
			// Addresses are numbered row by row from the south-west corner. For example, at level
			// 9 the point (lat 0, lon 0) gives gridY 1 and gridX 3, so the address is 6 * 1 + 3 =
			// 9.
			return addressSpaceX * gridY + gridX;
		}//EM
		
		public static long getFullRow(int clusterLevel)
		{
			double gradFactor = ClusterAddressDeltaGradFactors[clusterLevel];
			return (long)(360 / gradFactor);
		}//EM

		/// <summary>
		/// Calculates the x,y-matrix position for a cluster address within the area that contains
		/// a complete set of cluster addresses for the given clusterlevel.
		/// In the matrix, X equals longitudes, so the upper left part of the matrix represents the
		/// lower left part of the world
		/// </summary>
		/// <param name="clusterLevel"></param>
		/// <param name="lat">latitude of the point</param> <param name="lon">longitude of the point</param>
		/// <returns>cluster addresses as { mtxX , mtxY }</returns>
		public static long[] calculateClusterAddressXY(int clusterLevel, double lat, double lon)
		{
			double gradFactor = ClusterAddressDeltaGradFactors[clusterLevel];
			
			//Attention: moving origin of the addressspace to make calculations easier..
			//           (clusteraddess of min lat / min lon is 0)
			lat += 90;
			lon += 180;
			
			long gridY = (long) (lat / gradFactor);
			long gridX = (long) (lon / gradFactor);
		 
			return new long[]{ gridX , gridY };
		}//EM
		
		/// <summary> calculates all cluster addresses that are within a bounding box. </summary>
		/// <param name="clusterLevel">cluster level described by a boundingbox</param>
		/// <param name="boundingBox">bounding box</param>
		public static void  calculateClusterAddressesForRange(int clusterLevel, BoundingBox boundingBox, ClusterAddressSet ret_clusterAddresses)
		{
			calculateClusterAddressesForRange(clusterLevel, boundingBox.getLatStart(), boundingBox.getLatEnd(), boundingBox.getLonStart(), boundingBox.getLonEnd(), ret_clusterAddresses);
		}//EM
		
		/// <summary> calculates all cluster addresses that are within a bounding box. </summary>
		/// <param name="clusterLevel">cluster level described by a boundingbox</param>
		/// <param name="latStart">latitude of the top left corner of the bounding box</param>
		/// <param name="latEnd">latitude of the bottom right corner of the bounding box</param>
		/// <param name="lonStart">leftmost longitude of the bounding box </param>
		/// <param name="lonEnd">rightmost longitude of the bounding box</param>
		/// <returns>a ClusterAddressSet </returns>
		public static ClusterAddressSet calculateClusterAddressesForRange(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			ClusterAddressSet cas = new ClusterAddressSet ();
			calculateClusterAddressesForRange (clusterLevel, latStart, latEnd, lonStart, lonEnd, cas);
			return cas;
		}//EM

		/// <summary>
		/// finds all cluster address holes in a given list of addresses. (Note: addresses will be sorted by the method call!)
		/// 
		/// </summary>
		/// <param name="addresses">a address list retrieved from regional-map-index for a specified bounding box.</param>
		/// <param name="clusterLevel">the current cluster level</param>
		/// <param name="retClosedHoles">return value: the holes in smallest y cluster first then second, third...</param>
		/// <returns>the returned collection "retClosedHoles"</returns>
		public static shared.valderen.util.VectorNS<java.lang.Long> closeHoles(VectorNS<Long> addresses, int clusterLevel , VectorNS<Long> retClosedHoles)
		{
			if (retClosedHoles == null)
			{
				retClosedHoles = new shared.valderen.util.VectorNS<java.lang.Long> ();
			}
			retClosedHoles.clear();

			long fullRow = getFullRow(clusterLevel);

			addresses.sort(); //the holes are found between neighbouring addresses, so we need a sorted collection.
			
			// 0 is used to mean "no previous address" here. Because of that, an address of 0 never
			// opens a hole range.
			long lastAddress = 0;
			foreach (Long adr_Ref in addresses)
			{
				long adr = (long)adr_Ref;
				long delta = adr - lastAddress; 
				// Gaps of more than half a row are treated as a jump to another row and are left
				// unfilled. Only the addresses strictly between two neighbours are added.
				if ( (lastAddress != 0) && ( delta <= (fullRow/2) ) )
				{
					for (int i=1; i < delta;i++) 
					{
						retClosedHoles.add((Long)(lastAddress+i));
					}
				}
				lastAddress = adr;
			}
			
			return retClosedHoles;
		}//EM
		
		/// <summary> calculates all cluster addresses that are within a bounding box. </summary>
		/// <param name="clusterLevel">cluster level described by a boundingbox</param>
		/// <param name="latStart">latitude of the top left corner of the bounding box</param>
		/// <param name="latEnd">latitude of the bottom right corner of the bounding box</param>
		/// <param name="lonStart">leftmost longitude of the bounding box </param>
		/// <param name="lonEnd">rightmost longitude of the bounding box</param>
		/// <param name="ret_clusterAddresses">return object - must not be null.</param>
		public static void  calculateClusterAddressesForRange(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd, ClusterAddressSet ret_clusterAddresses)
		{						
			//Attention: moving origin of the addressspace to make calculations easier..
			//(clusteraddess of min lat / min lon is 0)
			latStart += 90;
			latEnd += 90;
			lonStart += 180;
			lonEnd += 180;
			
			double gradFactor = ClusterAddressDeltaGradFactors[clusterLevel];   
			long addressSpaceX = (long) (360 / gradFactor);				
		 
			long gridBottomRightY = (long) (latEnd / gradFactor);
			long gridTopLeftX = (long) (lonStart / gradFactor);
			long gridTopLeftY = (long) (latStart / gradFactor);
			
			// This is the column span end minus start, not the count of columns. One column gives
			// 0. If lonStart is greater than lonEnd, the value is negative.
			int addressRange = (int) (((long) (lonEnd / gradFactor)) - gridTopLeftX);
										
			// If latStart is greater than latEnd, the array length is zero or negative. A negative
			// length throws. Inverted boxes must go through the WithOverflow method.
			long[] addressStartValues = new long[ ((int)(gridBottomRightY - gridTopLeftY) + 1) ];

            int l = 0;
						
			for (long i = gridTopLeftY; i <= gridBottomRightY; i++)
			{				
				// Each entry is the first address of one row, in ascending rows. This keeps
				// mAddressStartValues sorted.
				addressStartValues[l] = addressSpaceX * i + gridTopLeftX;				
                l++;
			}
						
			ret_clusterAddresses.mAddressRange = addressRange;
			ret_clusterAddresses.mAddressStartValues = addressStartValues;
		}//EM
		
		
		/// <summary> calculates all cluster addresses that are within a bounding box. </summary>
		/// <param name="clusterLevel">cluster level described by a boundingbox</param>
		/// <param name="boundingBox">bounding box.</param>
		public static VectorNS<ClusterAddressSet> calculateClusterAddressesForRangeWithOverflow(int clusterLevel, BoundingBox boundingBox)
		{
			return calculateClusterAddressesForRangeWithOverflow(clusterLevel, boundingBox.getLatStart() , boundingBox.getLatEnd() , boundingBox.getLonStart() , boundingBox.getLonEnd());
		}//EM

		/// <summary> calculates all cluster addresses that are within a bounding box. </summary>
		/// <param name="clusterLevel">cluster level described by a boundingbox</param>
		/// <param name="latStart">latitude of the top left corner of the bounding box</param>
		/// <param name="latEnd">latitude of the bottom right corner of the bounding box</param>
		/// <param name="lonStart">leftmost longitude of the bounding box </param>
		/// <param name="lonEnd">rightmost longitude of the bounding box</param>
		public static VectorNS<ClusterAddressSet> calculateClusterAddressesForRangeWithOverflow(int clusterLevel, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			VectorNS<ClusterAddressSet> sets = new VectorNS<ClusterAddressSet>();

			// A start greater than end on an axis is read as wrapping. That axis is split at the
			// world edge, giving up to four ranges that do not wrap.
			if (latStart> latEnd) //a pole dance...
			{
				if (lonStart> lonEnd)
				{
					//-90 .. latEnd , -180..lon End
					sets.addElement(calculateClusterAddressesForRange(clusterLevel , -90.0 , latEnd , -180.0 , lonEnd ));

					//-90 .. latEnd,  Lon start .. 180
					sets.addElement( calculateClusterAddressesForRange(clusterLevel , -90.0 , latEnd , lonStart , 180.0) );

					//latStart .. 90 , -180 .. lonEnd
					sets.addElement( calculateClusterAddressesForRange(clusterLevel , latStart , 90.0 , -180.0 , lonEnd) );

					//latStart .. 90 , lonStart .. 180
					sets.addElement( calculateClusterAddressesForRange(clusterLevel , latStart , 90.0 , lonStart , 180.0) );
				}
				else
				{
					sets.addElement(calculateClusterAddressesForRange(clusterLevel , -90.0 , latEnd , lonStart , lonEnd));
					sets.addElement(calculateClusterAddressesForRange(clusterLevel , latStart , 90.0 , lonStart , lonEnd));
				}
			}
			else if (lonStart> lonEnd)
			{
				//latStart .. LatEnd , -180 .. lonEnd
				sets.addElement( calculateClusterAddressesForRange(clusterLevel , latStart , latEnd , -180.0 , lonEnd) );

				//latStart .. LatEnd , lonSTart .. 180
				sets.addElement( calculateClusterAddressesForRange(clusterLevel , latStart , latEnd , lonStart , 180.0) );
			}
			else
			{
				//latStart .. LatEnd , lonSTart .. lonEnd
				sets.addElement( calculateClusterAddressesForRange(clusterLevel , latStart , latEnd , lonStart , lonEnd) );
			}
			return sets;
		}//EM
		
		public static int getMaxClusterLevel()
		{
			return ClusterAddressDeltaGradFactors.Length - 1;
		}//EM
	}//EOC
	
	
	public class ClusterAddressSet : ObjectJava
	{
		/// <summary>
		/// Must be sorted in ascending order to make Array.binarySearch work as expected.
		/// </summary>
		public long[] mAddressStartValues;
		/// <summary>
		/// This is the column count minus 1 that follows each start value, as set by
		/// calculateClusterAddressesForRange.
		/// </summary>
		public int mAddressRange;
	}//EOC

}//OMS
