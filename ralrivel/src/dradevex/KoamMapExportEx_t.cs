/*
 * Holds the maps offered for an export together with the selected area, both parsed from a
 * ParameterHash message. cleanupNotFittingMaps drops maps that miss the area or cover too little
 * of it, and sortMapsByScale orders what remains.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace dradevex
{
	internal class KoamMapExportEx_t
	{
		public List<KoamMapEntry_t> mMaps = new List<KoamMapEntry_t>();
		public KoamArea_t mArea;

		public KoamMapExportEx_t() {}
		public KoamMapExportEx_t( dradevex.ParameterHash msg )
		{
			String[] mapstrings = msg.GetArrayString("map");
			foreach( String map in mapstrings )
			{
				KoamMapEntry_t me = new KoamMapEntry_t(map);
				mMaps.Add(me);
			}

			// The area text needs at least four '@'-separated fields or the indexing throws. Each
			// Coordinate gets the second field of its pair before the first.
			String area = msg.GetStringThrow("area");
			String[] areaEntries = area.Split(new char[] { '@' });
			mArea = new KoamArea_t( 
				new Coordinate(areaEntries[1],areaEntries[0]),
				new Coordinate(areaEntries[3],areaEntries[2]));

		}

		public void sortMapsByScale()
		{
			// The order comes from KoamMapEntry_t's own comparison.
			mMaps.Sort();
		}

		/// <summary>
		/// Approximates the area as the top-edge distance times the right-edge distance, measured
		/// through a corner built from the top-left latitude and the bottom-right longitude.
		/// </summary>
		private static double calcTotalBoundingArea(KoamArea_t area)
		{
			Coordinate topright = new Coordinate(
				area.mTopLeft.getLatitude(),area.mBottomRight.getLongitude(), 0.0);

			double lat = area.mTopLeft.distance(topright);
			double lon = topright.distance(area.mBottomRight);

			return lat*lon;
		}

		/// <summary>
		/// Assumes latitude falls from top to bottom and longitude rises from left to right. An
		/// area spanning lat 48 to 47 and lon 11 to 12, with a map spanning lat 47.5 to 46 and lon
		/// 11.5 to 13, gives top-left (47.5, 11.5) and bottom-right (47, 12).
		/// </summary>
		private static KoamArea_t calcIntersection( KoamWorldRegion_t map_region, KoamArea_t selected_area )
		{
			Coordinate top_left = new Coordinate( 
				Math.Min(selected_area.mTopLeft.getLatitude(), map_region.mTopLeft.getLatitude()),
				Math.Max(selected_area.mTopLeft.getLongitude(), map_region.mTopLeft.getLongitude()),
				0.0
				);

			Coordinate bottom_right = new Coordinate( 
				Math.Max(selected_area.mBottomRight.getLatitude(), map_region.mBottomRight.getLatitude()),
				Math.Min(selected_area.mBottomRight.getLongitude(), map_region.mBottomRight.getLongitude()),
				0.0
				);

			return new KoamArea_t( top_left, bottom_right );
		}

		public static bool intersects( KoamWorldRegion_t map_region, KoamArea_t selected_area )
		{
			// A null area matches every map. The strict comparisons below let rectangles that only
			// touch along an edge count as intersecting.
			if( selected_area == null ) return true;

			// check if map links vom selektierten gebiet
			if( map_region.mBottomRight.getLongitude() < selected_area.mTopLeft.getLongitude() ) return false;
			// check if map rechts vom selektierten gebiet
			if( map_region.mTopLeft.getLongitude() > selected_area.mBottomRight.getLongitude() ) return false;
			// check if map oberhalb
			if( map_region.mBottomRight.getLatitude() > selected_area.mTopLeft.getLatitude() ) return false;
			// check if map unterhalb
			if( map_region.mTopLeft.getLatitude() < selected_area.mBottomRight.getLatitude() ) return false;

			return true;
		}
	
		public void cleanupNotFittingMaps()
		{
			ArrayList deleteMaps = new ArrayList();
			// calc bounding area
			double totalArea = calcTotalBoundingArea(mArea);
		
			foreach( KoamMapEntry_t mp in mMaps )
			{
				// Entries with exactly this scale value are always marked for removal.
				if( mp.mScale == 100000000L )
				{
					deleteMaps.Add(mp);
					continue;
				}


				// calculate the intersection between the map and the selected area
				if( !intersects( mp.mBounds, mArea ) )
				{
					deleteMaps.Add(mp);
				}
				else
				{
					KoamArea_t intersection = calcIntersection( mp.mBounds, mArea );
					// With a selected area of 100 square units, a map overlapping 40 is marked
					// while one overlapping 60 is kept.
					double intersectionArea = calcTotalBoundingArea(intersection);
				
					// if greater than 50% of possible bounding area, use it
					if( intersectionArea < (totalArea*0.50) )
					{
						deleteMaps.Add(mp);
					}
				}
			}

			// delete all only if at least one map intersects
			if( deleteMaps.Count < mMaps.Count )
			{
				foreach( KoamMapEntry_t dm in deleteMaps )
				{
					mMaps.Remove(dm);
				}
			}
		}

		
	}
	
}
