/*
 * Builds an in-memory spatial index of overlays, with one hashtable per cluster level mapping
 * cluster address to OverlaySet. Each overlay read from the readers is registered under every
 * address its points touch, along with the segments between them and, for polygons, the enclosed
 * interior. The constructor reads everything once, optionally drops duplicates, and fills only the
 * levels the parameters allow. getOverlays then turns a lat/lon range into addresses via
 * ClusterAddressCalculator and collects the matching sets. The polygon address buffers are
 * instance fields reused for every overlay, so fills running at once on one instance would share
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using shared.valderen.location;
using shared.valderen.map.overlay.importexport;
using shared.valderen.util;

namespace shared.valderen.map.overlay
{
    public class InMemoryOverlaySource : java.lang.ObjectJava, IOverlaySource
    {
        /// <summary>
        /// Indexed by cluster level; a slot stays null until that level is filled or first queried.
        /// </summary>
        public java.util.Hashtable[] mOverlaysByClusterAddress;
        /// <summary>
        /// Everything loaded, after optional duplicate suppression; returned by dbgGetAllOverlays.
        /// </summary>
        public VectorNS<AOverlay> mAllOverlays;

        private void initMembers()
        {
            // One slot per entry of ClusterAddressDeltaGradFactors, so that table decides how many
            // levels exist.
            mOverlaysByClusterAddress = new java.util.Hashtable[ClusterAddressCalculator.ClusterAddressDeltaGradFactors.Length];
        }


        /// <summary>
        /// distinct removes duplicate overlays before clustering, and clusterRange limits which
        /// levels are built. A null Parameters or a null range builds every level.
        /// </summary>
        public class Parameters : java.lang.ObjectJava
        {
            public bool distinct;
            public ClusterRange clusterRange;
            
            public Parameters()
            {
            }

            public Parameters(bool distinct, ClusterRange clusterRange)
            {
                this.distinct = distinct;
                this.clusterRange = clusterRange;
            }

            public virtual bool isDistinct()
            {
                return distinct;
            }

            public virtual ClusterRange getClusterRange()
            {
                return clusterRange;
            }
        }

        public class ClusterRange : java.lang.ObjectJava
        {
            public int startClusterLevel;
            public int endClusterLevel;

            public ClusterRange(int startClusterLevel, int endClusterLevel)
            {
                this.startClusterLevel = startClusterLevel;
                this.endClusterLevel = endClusterLevel;
            }

            /// <summary>
            /// Both ends are inclusive: range (3, 3) accepts only 3, and (0, 2) accepts 0, 1 and 2.
            /// </summary>
            public virtual bool isLevelInRange(int clusterLevel)
            {
                return startClusterLevel <= clusterLevel && clusterLevel <= endClusterLevel;
            }

            public virtual int getStartClusterLevel()
            {
                return this.startClusterLevel;
            }
        }

        /// <summary>
        /// Scratch buffers for the polygon being processed: its outline addresses, and the interior
        /// addresses produced by closeHoles. Every call of calculateClusterAddressesForPoints
        /// reuses them.
        /// </summary>
        public VectorNS<java.lang.Long> addressesOfPolygon = new VectorNS<java.lang.Long>();
        public VectorNS<java.lang.Long> addressesOfPolygonHoles = new VectorNS<java.lang.Long>();

        public InMemoryOverlaySource(IOverlayReader[] readers, InMemoryOverlaySource.Parameters parameters)
        {
            initMembers();

            // All readers are merged into one vector; overlays repeated across readers stay unless
            // distinct is set.
            VectorNS<AOverlay> ret_overlays = OverlayReaderUtil.getAllOverlaysFromReader(readers, null);

            if (parameters != null && parameters.distinct)
            {
                ret_overlays = suppressDupplicates(ret_overlays);
            }

            long l1 = SystemJava.currentTimeMillis();
            // Levels outside the range keep a null slot, which getOverlays later replaces with an
            // empty table.
            for (int i = 0; i < mOverlaysByClusterAddress.Length; i++)
            {
                if (parameters == null ||
                    parameters.clusterRange == null ||
                    parameters.clusterRange.isLevelInRange(i))
                {
                    fillClusters(i, ret_overlays);
                }
            }
            long l2 = SystemJava.currentTimeMillis();
            mAllOverlays = ret_overlays;
        }


        /// <summary>
        /// Returns the OverlaySets of all addresses covering the range at the given level. The
        /// array is sized for the worst case and hits are packed at the front, so trailing entries
        /// are null and callers must skip them. clusterlevel must be a valid index into the
        /// per-level array.
        /// </summary>
        public virtual OverlaySet[] getOverlays(int clusterlevel, double latStart, double latEnd, double lonStart, double lonEnd)
        {
            java.util.Hashtable curHash = mOverlaysByClusterAddress[clusterlevel];

            // No Overlays are registered for this cluster range
            if (curHash == null)
            {
                // An unfilled level gets an empty table stored in place, so this and later queries
                // return only nulls instead of failing.
                curHash = new java.util.Hashtable();
                mOverlaysByClusterAddress[clusterlevel] = curHash;
            }

            // Calculate the set of cluster addresses for the given coordinates and level
            ClusterAddressSet cas = new ClusterAddressSet();
            ClusterAddressCalculator.calculateClusterAddressesForRange(clusterlevel, latStart, latEnd, lonStart, lonEnd, cas);

            int numberOfClusters = cas.mAddressStartValues.Length;
            // Each start value covers start through start+mAddressRange inclusive. For example, 2
            // start values with range 1 give 4 slots, for s0, s0+1, s1 and s1+1.
            OverlaySet[] retSets = new OverlaySet[numberOfClusters * (1 + cas.mAddressRange)];
            int addressCounter = 0;
            for (int i = 0; i < numberOfClusters; i++)
            {
                long start = cas.mAddressStartValues[i];
                long end = start + cas.mAddressRange;
                for (long curAddress = start; curAddress <= end; curAddress++)
                {
                    OverlaySet cas_i = (OverlaySet)curHash.get(curAddress);
                    if (cas_i != null)
                    {
                        retSets[addressCounter] = cas_i;
                        addressCounter++;
                    }
                }
            }
            return retSets;
        }

        /// <summary>
        /// Appends all loaded overlays to the given vector, or to a new one when it is null, and
        /// returns it.
        /// </summary>
        public virtual VectorNS<AOverlay> dbgGetAllOverlays(VectorNS<AOverlay> ret_overlays)
        {
            if (ret_overlays == null) ret_overlays = new VectorNS<AOverlay>();

            ret_overlays.insertElements(mAllOverlays);
            return ret_overlays;
        }

        /// <summary>
        /// Rebuilds the level from scratch: a fresh table replaces any earlier one before overlays
        /// are registered.
        /// </summary>
        public virtual void  fillClusters(int clusterlevel, VectorNS<AOverlay> overlays)
        {
            java.util.Hashtable curClusterAddressHash = new java.util.Hashtable();
            mOverlaysByClusterAddress[clusterlevel] = curClusterAddressHash;

            int size = overlays.size();
            object[] data = overlays.getAllElements();
            for (int i = 0; i < size; i++)
            {
                AOverlay ovl = (AOverlay)data[i];

                // If the overlays are too big, do not display text on small detail levels
                if (clusterlevel > 0 && ovl is TextOverlay) continue;

                OverlayCoordinate[] points = ovl.getPoints();
                // An overlay without a point array aborts the whole load with an exception.
                if (points == null)
                {
                    throw new System.Exception("No Points? " + ovl);
                }

                calculateClusterAddressesForPoints(curClusterAddressHash, clusterlevel, ovl, points);
            }
        }

        /// <summary>
        /// Works like the vector overload, except that text overlays are not skipped at any level.
        /// </summary>
        public virtual void  fillClusters(int clusterlevel, java.util.Enumeration<AOverlay> overlays)
        {
            java.util.Hashtable curClusterAddressHash = new java.util.Hashtable();
            mOverlaysByClusterAddress[clusterlevel] = curClusterAddressHash;

            while (overlays.hasMoreElements())
            {
                AOverlay ovl = overlays.nextElement();
                
                OverlayCoordinate[] points = ovl.getPoints();
                if (points == null)
                {
                    throw new System.Exception("No Points? " + ovl);
                }

                calculateClusterAddressesForPoints(curClusterAddressHash, clusterlevel, ovl, points);
            }
        }


        /// <summary>
        /// Registers ovl in every cluster it passes through. A vertex's address is recorded when it
        /// differs from the previous one. If the segment leading to it is longer than the level's
        /// step, points are sampled one step apart along it, so clusters crossed between vertices
        /// are recorded too. For polygons the outline addresses are then handed to closeHoles, and
        /// the overlay is added to every interior address it yields.
        /// </summary>
        public virtual void  calculateClusterAddressesForPoints(java.util.Hashtable curClusterAddressHash, int clusterlevel, AOverlay ovl, OverlayCoordinate[] points)
        {
            // Starting at -1 makes the first point register, unless its own address is -1.
            long lastAddressValue = -1;
            bool itsAPolygon = ovl is PolygonOverlay;
            if (itsAPolygon) addressesOfPolygon.clear();

            double lonDelta;
            double latDelta;
            // Step length for this level. The distances below are plain Euclidean lengths over the
            // raw lat/lon values, with no conversion to metres.
            double metresDelta = ClusterAddressCalculator.ClusterAddressDeltaGradFactors[clusterlevel];
            double latBefore = 0, lonBefore = 0;
            for (int i = 0; i < points.Length; i++)
            {
                OverlayCoordinate op = points[i];
                double lat = op.mWorldPos.getLatitude();
                double lon = op.mWorldPos.getLongitude();

                long curAddressValue = ClusterAddressCalculator.calculateClusterAddress(clusterlevel, lat, lon);

                if (curAddressValue != lastAddressValue)
                {
                    // Only the overlay's first registration may skip the contains check in
                    // addOverlayToCluster, because later points can revisit a cluster already
                    // holding it.
                    bool firstCallForOverlay = i == 0;
                    if (itsAPolygon) addressesOfPolygon.add((java.lang.Long)curAddressValue);
                    addOverlayToCluster(curClusterAddressHash, curAddressValue, ovl, firstCallForOverlay);
                    lastAddressValue = curAddressValue;

                    // Interpolation runs only when the address changed and a previous vertex
                    // exists.
                    if (i > 0)
                    {
                        latDelta = lat - latBefore;
                        lonDelta = lon - lonBefore;

                        double metresDistance = Math.Sqrt((lonDelta * lonDelta) + (latDelta * latDelta));
                        if (metresDistance > metresDelta)
                        {
                            double lonStep = (lonDelta) / metresDistance;
                            double latStep = (latDelta) / metresDistance;

                            double curDist = metresDelta;
                            // Sampling stops half a step before the end vertex, whose own address
                            // is already recorded. With step 1 and distance 3.2 the end is 2.7, so
                            // samples fall at 1 and 2.
                            double metresEnd = metresDistance - (metresDelta / 2);
                            while (curDist < metresEnd)
                            {
                                double curLat = latBefore + latStep * curDist;
                                double curLon = lonBefore + lonStep * curDist;

                                curAddressValue = ClusterAddressCalculator.calculateClusterAddress(clusterlevel, curLat, curLon);

                                if (curAddressValue != lastAddressValue)
                                {
                                    if (itsAPolygon) addressesOfPolygon.add((java.lang.Long)curAddressValue);
                                    addOverlayToCluster(curClusterAddressHash, curAddressValue, ovl, false);
                                }
                                // Updated after every sample, so each sample is compared with the
                                // last sample rather than with the vertex.
                                lastAddressValue = curAddressValue;
                                curDist += metresDelta;
                            }
                        }
                    }
                }

                // The previous vertex is tracked for every point, so each interpolation spans only
                // the latest segment.
                latBefore = lat;
                lonBefore = lon;
            }

            if (itsAPolygon)
            {
                // Interior addresses go through the contains check, so a cluster already holding
                // the overlay does not get it twice.
                ClusterAddressCalculator.closeHoles(addressesOfPolygon, clusterlevel, addressesOfPolygonHoles);
                for (java.util.Iterator<java.lang.Long> iter = addressesOfPolygonHoles.iterator(); iter.hasNext();)
                {
                    addOverlayToCluster(curClusterAddressHash, iter.next().longValue(), ovl, false);
                }
            }
        }

        /// <summary>
        /// Adds overlay to the OverlaySet at clusterAddress, creating and storing that set when the
        /// address is new. With isFirstCallForOverlay true, the linear contains check is skipped
        /// and the overlay is appended directly.
        /// </summary>
        public static void addOverlayToCluster(java.util.Hashtable curClusterAddressHash, long clusterAddress, AOverlay overlay, bool isFirstCallForOverlay)
        {
            OverlaySet cas_i = (OverlaySet)curClusterAddressHash.get(clusterAddress);
            if (cas_i == null)
            {
                cas_i = new OverlaySet();
                cas_i.mClusterAddress = clusterAddress;
                curClusterAddressHash.put(clusterAddress, cas_i);
                cas_i.mOverlays.addElement(overlay);
            }
            else
            {
                if (!isFirstCallForOverlay)
                {
                    if (!cas_i.mOverlays.contains(overlay))
                        cas_i.mOverlays.addElement(overlay);
                }
                else
                {
                    cas_i.mOverlays.addElement(overlay);
                }
            }
        }

        /// <summary>
        /// Drops repeated overlays by HashSet membership, so the set's equality decides what counts
        /// as a repeat. If nothing repeats, the same vector is returned untouched. Otherwise a new
        /// vector is filled from the set, in the set's iteration order, which need not match the
        /// input order.
        /// </summary>
        public static VectorNS<AOverlay> suppressDupplicates(VectorNS<AOverlay> source)
        {
            java.util.Set<AOverlay> set = new java.util.HashSet<AOverlay>();
            int contained = 0;
            for (java.util.Iterator<AOverlay> it=source.iterator();it.hasNext();) {
                AOverlay curOverlay = it.next();
                if (!set.contains(curOverlay)) set.add(curOverlay);
                else contained++;
            }
            if (contained == 0) return source;
            VectorNS<AOverlay> ret = new VectorNS<AOverlay>();
            ret.addAll(set);
            return ret;
        }
    }
}
