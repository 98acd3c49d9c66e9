using pelvabex.util;
using java.lang;
using java.util;

namespace pelvabex.map.overlay
{
	/// <summary>
	/// A set of all overlays that cross one cluster
	/// </summary>
	public class OverlaySet : ObjectJava
	{
		/// <summary>
		/// Indexes into the array returned by getBoundries.
		/// </summary>
		public const int LatMinIdx = 0;
		public const int LatMaxIdx = 1;
		public const int LonMinIdx = 2;
		public const int LonMaxIdx = 3;




		public long mClusterAddress; // address of the cluster
		public VectorNS<AOverlay> mOverlays; // vector of overlays




		public interface IOvlPointVisiter
		{
			/// <summary>
			/// Visitor function for a point
			/// </summary>
			/// <param name="ovlSet">the overlaySet</param>
			/// <param name="ovl">overlay</param>
			/// <param name="ptIdx">index of the point in the overlay</param>
			/// <param name="pt">the current overlay point</param>
			/// <param name="nextPt">the next overlay point, may be null</param>
			void onPointVisited(OverlaySet ovlSet, AOverlay ovl, int ptIdx, OverlayCoordinate pt, OverlayCoordinate nextPt);
		}


		public OverlaySet()
		{
			initMembers();
		}


		private void initMembers()
		{
			mClusterAddress = -1;
			// Starts with room for 4 overlays and grows as they are added.
			mOverlays = new VectorNS<AOverlay>(4);
		}




		public static void visitPoints(bool endPointsOnly, VectorNS<OverlaySet> ovlSets, OverlaySet.IOvlPointVisiter visiter, HashSet<AOverlay> alreadyVisitedOverlays)
		{
			for (int i = 0; i < ovlSets.size(); i++)
			{
				visitPoints(endPointsOnly, ovlSets.elementAt(i), visiter, alreadyVisitedOverlays);
			}
		}
		public static void visitPoints(bool endPointsOnly, OverlaySet ovlSet, OverlaySet.IOvlPointVisiter visiter, HashSet<AOverlay> alreadyVisitedOverlays)
		{
			for (int i = 0, end = ovlSet.mOverlays.size(); i < end; i++)
			{
				AOverlay ovl = ovlSet.mOverlays.elementAt(i);
				// A shared set makes an overlay that crosses several clusters visited only once
				// across all of them. A null set visits every occurrence.
				if (alreadyVisitedOverlays != null)
				{
					if (alreadyVisitedOverlays.contains(ovl))
						continue; // already visited ovl
					// The overlay is marked before its points are visited, so a visitor that walks
					// the same sets again skips it.
					alreadyVisitedOverlays.add(ovl); // mark as visited
				}
				OverlayCoordinate[] ovlPts = ovl.mPoints;

				//  If endPointsOnly, then we only add the 1st and last points for overlays with greater than 2 points.
				//  If overlay only has 2 points, then we call point visiter for both.
				//  If overlay has 1 point, then we call it once for the 1 point.
				if (endPointsOnly)
				{
					// An overlay with no points is skipped here without any call.
					int ptLen = ovlPts.Length;

					if (ptLen == 1) // only one point in the ovl
					{
						visiter.onPointVisited(ovlSet, ovl, 0, ovlPts[0], null);
					}
					else if (ptLen > 1)
					{
						// The start point is passed with its real successor, while the end point
						// always gets null, even on a two-point overlay.
						visiter.onPointVisited(ovlSet, ovl, 0, ovlPts[0], ovlPts[1]); // start point of overlay
						visiter.onPointVisited(ovlSet, ovl, ptLen - 1, ovlPts[ptLen - 1], null); // end point of overlay
					}
				}
				else // all points in the overlays, to be used for editing.
				{
					// Every point except the last gets its successor as nextPt. The last one is
					// visited separately with null.
					int lastIdx = ovlPts.Length - 1; // index of last point in ovl, stored this way to avoid repeated evaluation below
					for (int j = 0; j < lastIdx; j++)
					{
						visiter.onPointVisited(ovlSet, ovl, j, ovlPts[j], ovlPts[j + 1]);
					}
					if (lastIdx >= 0)
						visiter.onPointVisited(ovlSet, ovl, lastIdx, ovlPts[lastIdx], null); // visit last one
				}
			}
		}



		/// <summary>
		/// Clips a cluster into a specified area, keeping the overlays
		/// that have at least one point inside the area.
		/// </summary>
		public virtual OverlaySet clip(double latStart, double latEnd, double lonStart, double lonEnd)
		{
			OverlaySet clusterClip = new OverlaySet();
			// The clip keeps the cluster address and shares the same overlay objects rather than
			// copies.
			clusterClip.mClusterAddress = this.mClusterAddress;

			for (int end = mOverlays.size(), i = 0; i < end; i++)
			{
				AOverlay ovl = mOverlays.elementAt(i);
				if (isWithinBoundries(ovl, latStart, latEnd, lonStart, lonEnd))
				{
					clusterClip.mOverlays.addElement(ovl);
				}
			}
			return clusterClip;
		}



		public static OverlaySet[] clipMulti(OverlaySet[] overlaySets, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			OverlaySet[] result = new OverlaySet[overlaySets.Length];
			for (int i = 0; i < overlaySets.Length; i++)
			{
				// Null entries stay null in the result at the same index.
				if (overlaySets[i] != null)
				{
					result[i] = overlaySets[i].clip(latStart, latEnd, lonStart, lonEnd);
				}
			}
			return result;
		}



		public static double[] getBoundries(VectorNS overlays)
		{
			// latMin, latMax, lonMin, lonMax
			double[] currentExtent = new double[4];
			// Min starts high and max starts low, so the first point sets all four values. Empty
			// input returns them unchanged, with min greater than max, and callers must check for
			// this.
			currentExtent[LatMinIdx] = double.MaxValue;
			currentExtent[LatMaxIdx] = double.MinValue;
			currentExtent[LonMinIdx] = double.MaxValue;
			currentExtent[LonMaxIdx] = double.MinValue;
			int end = overlays.size();
			object[] objs = overlays.getAllElements();
			for (int i = 0; i < end; i++)
			{
				AOverlay ovl = (AOverlay)objs[i];
				for (int j = 0; j < ovl.mPoints.Length; j++)
				{
					OverlayCoordinate pt = ovl.mPoints[j];
					double ptLat = pt.getWorldLatOrY();
					double ptLon = pt.getWorldLonOrX();
					if (ptLat < currentExtent[LatMinIdx])
						currentExtent[LatMinIdx] = ptLat;
					if (ptLat > currentExtent[LatMaxIdx])
						currentExtent[LatMaxIdx] = ptLat;
					if (ptLon < currentExtent[LonMinIdx])
						currentExtent[LonMinIdx] = ptLon;
					if (ptLon > currentExtent[LonMaxIdx])
						currentExtent[LonMaxIdx] = ptLon;
				}
			}
			return currentExtent;
		}



		public static bool isWithinBoundries(AOverlay ovl, double latStart, double latEnd, double lonStart, double lonEnd)
		{
			for (int i = 0; i < ovl.mPoints.Length; i++)
			{
				OverlayCoordinate pt = ovl.mPoints[i];
				double lat = pt.mWorldPos.getLatitude();
				double lon = pt.mWorldPos.getLongitude();
				// Bounds are inclusive, and only the points are tested. An overlay whose segment
				// crosses the area with no point inside it is not kept.
				if (latStart <= lat && lat <= latEnd && lonStart <= lon && lon <= lonEnd)
				{
					return true;
				}
			}

			return false;
		}



	}
}
