/*
 * Groups the overlays registered under one cluster address and offers static helpers over such
 * groups: point visiting through a callback, clipping to a lat/lon box, and bounds computation.
 * visitPoints walks sets, then overlays, then points in order, handing each point with its
 * successor to the visitor. The whole walk stops as soon as the visitor returns true. An optional
 * visited set makes overlays stored in several clusters get visited once. Clipped sets hold the
 * same overlay objects as the source set.
 */
using System.Collections.Generic;
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.map.overlay.style;

namespace shared.valderen.map.overlay
{
    public class OverlaySet : java.lang.ObjectJava
    {
        public long mClusterAddress;
        public VectorNS<AOverlay> mOverlays;

        private void initMembers()
        {
            // -1 marks a set not yet tied to a cluster; InMemoryOverlaySource assigns the real
            // address when it creates one.
            this.mClusterAddress = -1;
            this.mOverlays = new VectorNS<AOverlay>(4);
        }
        /// <summary>
        /// Callback for visitPoints. nextPt is the following point of the same overlay, or null for
        /// its last point, and returning true aborts the visit.
        /// </summary>
        public interface IOvlPointVisiter
        {
            bool onPointVisited(OverlaySet ovlSet, AOverlay ovl, int ptIdx, OverlayCoordinate pt, OverlayCoordinate nextPt);
        }

        /// <summary>
        /// Visits each set in order and returns true as soon as the visitor aborts inside any set.
        /// </summary>
        public static bool visitPoints(bool endPointsOnly, VectorNS<OverlaySet> ovlSets, OverlaySet.IOvlPointVisiter visiter, java.util.HashSet<AOverlay> alreadyVisitedOverlays)
        {
            for (int i = 0; i < ovlSets.size(); i++)
            {
                if (visitPoints(endPointsOnly, ovlSets.elementAt(i), visiter, alreadyVisitedOverlays))
                    return true;
            }
            return false;
        }
        
        


        public static bool visitPoints(bool endPointsOnly, OverlaySet ovlSet, OverlaySet.IOvlPointVisiter visiter, java.util.HashSet<AOverlay> alreadyVisitedOverlays)
        {
            for (int i = 0, Count = ovlSet.mOverlays.size(); i < Count; i++)
            {
                AOverlay curOverlay = ovlSet.mOverlays.elementAt(i);
                // An overlay is marked before its points are visited, so it stays marked even when
                // the visitor stops partway through it.
                if (alreadyVisitedOverlays != null)
                {
                    if (alreadyVisitedOverlays.contains(curOverlay)) continue;
                    alreadyVisitedOverlays.add(curOverlay);
                }

                OverlayCoordinate[] oPts = curOverlay.mPoints;
                // End-point mode: a single-point overlay is visited once with a null successor.
                // Longer overlays get index 0 with point 1 as successor, then the last index with
                // null. An empty point array visits nothing.
                if (endPointsOnly)
                {
                    int oPtsLen = oPts.Length;
                    if (oPtsLen == 1)
                    {
                        if (visiter.onPointVisited(ovlSet, curOverlay, 0, oPts[0], null))
                            return true;
                    }
                    else if (oPtsLen > 1)
                    {
                        if (visiter.onPointVisited(ovlSet, curOverlay, 0, oPts[0], oPts[1]))
                            return true;
                        if (visiter.onPointVisited(ovlSet, curOverlay, oPtsLen - 1, oPts[oPtsLen - 1], null))
                            return true;
                    }
                }
                else
                {
                    // Full mode: for 3 points this visits (0, p1), (1, p2), then (2, null). For an
                    // empty array lenMinusOne is -1, so nothing is visited.
                    int lenMinusOne = oPts.Length - 1;
                    for (int j = 0; j < lenMinusOne; j++)
                    {
                        if (visiter.onPointVisited(ovlSet, curOverlay, j, oPts[j], oPts[j + 1]))
                            return true;
                    }
                    // the last one
                    if (lenMinusOne >= 0 && visiter.onPointVisited(ovlSet, curOverlay, lenMinusOne, oPts[lenMinusOne], null))
                        return true;
                }
            }
            return false;
        }


        ////////////////////////////////////////////////////////////////////
        //// ** CLIP FUNCTIONS **
        
        public virtual OverlaySet clip(double latStart, double latEnd, double lonStart, double lonEnd)
        {
            // Keeps, in original order, the overlays with at least one vertex inside the inclusive
            // box, in a new set with the same cluster address.
            OverlaySet ret = new OverlaySet();
            ret.mClusterAddress = this.mClusterAddress;
            for (int i = 0, Count = mOverlays.size(); i < Count; i++)
            {
                AOverlay ovl = mOverlays.elementAt(i);
                if (OverlaySet.isWithinBoundries(ovl, latStart, latEnd, lonStart, lonEnd))
                    ret.mOverlays.addElement(ovl);
            }
            return ret;
        }

        /// <summary>
        /// Clips each set; the output array has the same length, and null inputs stay null at their
        /// index.
        /// </summary>
        public static OverlaySet[] clipMulti(OverlaySet[] overlaySets, double latStart, double latEnd, double lonStart, double lonEnd)
        {
            OverlaySet[] retOvlSets = new OverlaySet[overlaySets.Length];
            for (int i = 0; i < overlaySets.Length; i++)
            {
                if (overlaySets[i] != null)
                {
                    retOvlSets[i] = overlaySets[i].clip(latStart, latEnd, lonStart, lonEnd);
                }
            }
            return retOvlSets;
        }

        /// <summary>
        /// Returns latMin, latMax, lonMin and lonMax at the LatMinIdx to LonMaxIdx positions,
        /// scanned from getWorldLatOrY and getWorldLonOrX of every point. With no points at all,
        /// the minima stay at double.MaxValue and the maxima at double.MinValue.
        /// </summary>
        public static double[] getBoundries(pelvabex.util.VectorNS overlays)
        {
            double[] ret = new double[4];

            ret[LatMinIdx] = double.MaxValue;
            ret[LatMaxIdx] = double.MinValue;
            ret[LonMinIdx] = double.MaxValue;
            ret[LonMaxIdx] = double.MinValue;

            int size = overlays.size();
            object[] data = overlays.getAllElements();
            for (int i = 0; i < size; i++)
            {
                AOverlay ovl = (AOverlay)data[i];
                for (int j = 0; j < ovl.mPoints.Length; j++)
                {
                    OverlayCoordinate point = ovl.mPoints[j];
                    double lat = point.getWorldLatOrY();
                    double lon = point.getWorldLonOrX();
                    if (lat < ret[LatMinIdx]) ret[LatMinIdx] = lat;
                    if (lat > ret[LatMaxIdx]) ret[LatMaxIdx] = lat;
                    if (lon < ret[LonMinIdx]) ret[LonMinIdx] = lon;
                    if (lon > ret[LonMaxIdx]) ret[LonMaxIdx] = lon;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same scan as getBoundries, but it reads mWorldPos and grows a BoundingBox whose update
        /// takes longitude first.
        /// </summary>
        public static BoundingBox getBoundriesWorld(pelvabex.util.VectorNS overlays)
        {
            BoundingBox ret= BoundingBox.createMinimalBox();

            int size = overlays.size();
            object[] data = overlays.getAllElements();
            for (int i = 0; i < size; i++)
            {
                AOverlay ovl = (AOverlay)data[i];
                for (int j = 0; j < ovl.mPoints.Length; j++)
                {
                    OverlayCoordinate point = ovl.mPoints[j];
                    double lat = point.mWorldPos.getLatitude();
                    double lon = point.mWorldPos.getLongitude();
                    ret.update(lon, lat);
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests vertices only, inclusive on all four edges, and returns on the first vertex
        /// inside.
        /// </summary>
        public static bool isWithinBoundries(AOverlay ovl, double latStart, double latEnd, double lonStart, double lonEnd)
        {
            for (int i = 0; i < ovl.mPoints.Length; i++)
            {
                OverlayCoordinate op = ovl.mPoints[i];
                double lat = op.mWorldPos.getLatitude();
                double lon = op.mWorldPos.getLongitude();
                if (latStart <= lat && lat <= latEnd && lonStart <= lon && lon <= lonEnd)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Positions in the array returned by getBoundries.
        /// </summary>
        public const int LatMinIdx = 0;
        public const int LatMaxIdx = 1;
        public const int LonMinIdx = 2;
        public const int LonMaxIdx = 3;
        public OverlaySet()
        {
            initMembers();
        }


    }
    
}
