/*
 * Builds a grid index over a track so that points near a position can be found without scanning
 * the whole track. The constructor sets up 0.01-degree cells over 360 degrees. fill walks the
 * points once and records each point index in a TrackpointClusterSegment keyed by its cell
 * address, including cells that the straight line between consecutive points crosses.
 * getNearestRanges reads the 3x3 block of cells around a position, or around the nearest occupied
 * cell, and returns the merged index ranges found there.
 */
using System;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.geometry;
using java.lang;
using MathJava = System.MathJava;
using Point2d = valderen.clustering.Point2d;
namespace shared.valderen.track.cluster
{
    public class TrackpointCluster : ObjectJava
    {
        /// <summary>
        /// Maps a cell address to the segment holding the indexes of points in that cell; a key
        /// exists only for cells that received at least one index.
        /// </summary>
        public java.util.Hashtable<java.lang.Long, TrackpointClusterSegment> trackPointClusterSegments;
        public TrackpointClusterAddressCalculator clusterAddressCalculator;

        void initMembers()
        {
            trackPointClusterSegments = new java.util.Hashtable<java.lang.Long, TrackpointClusterSegment>();
        }

        public TrackpointCluster(VectorNS<TrackPoint> points)
        {
            initMembers();
            // 0.01-degree cells over 360 degrees give 36000 columns, so an address is 36000 * cell
            // row (from latitude) + cell column (from longitude).
            clusterAddressCalculator = new TrackpointClusterAddressCalculator(0.01, 360.0);

            this.fill(points);
        }

        public virtual VectorNS<IndexRange> getNearestRanges(double lat, double lon, VectorNS<IndexRange> rangesE)
        {
            // Longitude goes in x and latitude in y, the same order fill uses.
            Point2d p = new Point2d(lon, lat);
            long nearestClusterAddress = this.clusterAddressCalculator.calculateClusterAddress(p);
            ClusterAddressSet addressSet;
            // If the position's own cell holds points, the block is centred on it. With n = 3 the
            // calculator returns three row starts (centre - 36001, centre - 1 and centre + 35999),
            // each covering three consecutive addresses.
            if (trackPointClusterSegments.get(nearestClusterAddress) != null)
            {
                addressSet = clusterAddressCalculator.calculateClusterAddressesNxN(3, nearestClusterAddress);
            }
            else
            {
                // find nearest segment
                long nearestDist = Int64.MaxValue;
                // Otherwise the occupied cell with the smallest squared grid distance is chosen,
                // and on a tie the first one the iterator returns is kept. With no segments at
                // all, nearestAddress stays -1 and the block is built around -1.
                long nearestAddress = -1;
                {
                    java.util.Iterator<TrackpointClusterSegment> iter = trackPointClusterSegments.values().iterator();
                    while (iter.hasNext())
                    {
                        TrackpointClusterSegment s = iter.next();
                        long dist = clusterAddressCalculator.distance(nearestClusterAddress, s.getClusterAddress());
                        if (dist < nearestDist)
                        {
                            nearestDist = dist;
                            nearestAddress = s.getClusterAddress();
                        }
                    }
                }//for
                addressSet = clusterAddressCalculator.calculateClusterAddressesNxN(3, nearestAddress);
            }

            // When the caller passes rangesE, the found ranges are appended to that vector instead
            // of a new one.
            VectorNS<IndexRange> tranges = rangesE != null ? rangesE : new VectorNS<IndexRange>();
            {
                foreach (long startValue in addressSet.mAddressStartValues)
                {
                    for (long addr = 0; addr < addressSet.mAddressRange; addr++)
                    {
                        TrackpointClusterSegment seg = trackPointClusterSegments.get(startValue + addr);
                        if (seg != null)
                        {
                            tranges.addAll(seg.getRanges());
                        }
                    }
                }
            }//for
            // fill can put the same index into several cells, so ranges from the block are
            // gathered first and then passed to IndexRange.mergeRanges together.
            return IndexRange.mergeRanges(tranges);
        }

        public virtual java.util.Collection<TrackpointClusterSegment> dbgGetAllSegments()
        {
            return trackPointClusterSegments.values();
        }

        /// <summary>
        /// Expects points in track order, since gap filling uses the previous point. Calling it
        /// again adds to the existing table rather than replacing it.
        /// </summary>
        public virtual void fill(VectorNS<TrackPoint> points)
        {
            java.util.Hashtable<java.lang.Long, TrackpointClusterSegment> curClusterAddressHash = this.trackPointClusterSegments;

            long curClusterAddress = -1;
            double prevLat = 0;
            double prevLon = 0;

            int maxLen = points.size();
            Point2d pLatLonTemp = new Point2d();
            Point2d latLonTemp2 = new Point2d();
            for (int i = 0; i < maxLen; i++)
            {
                TrackPoint p = points.elementAt(i);
                double lat = p.getLatitude();
                double lon = p.getLongitude();
                pLatLonTemp.x = lon;
                pLatLonTemp.y = lat;

                long xyClusterAddress = this.clusterAddressCalculator.calculateClusterAddress(pLatLonTemp);
                double clusterSize = this.clusterAddressCalculator.getClusterSize();

                // Every point is added to its own cell, even when that is the same cell as the
                // previous point.
                addOverlayToCluster(curClusterAddressHash, xyClusterAddress, i);
                if (xyClusterAddress != curClusterAddress)
                {
                    curClusterAddress = xyClusterAddress;
                    if (i > 0)
                    {
                        // calculate deltas
                        double deltaLat = lat - prevLat;
                        double deltaLon = lon - prevLon;
                        // Length is in degrees, treating latitude and longitude as a flat plane,
                        // and is compared directly with the cell size.
                        double length = MathJava.sqrt(deltaLat * deltaLat + deltaLon * deltaLon);//use 2d here for speed

                        // if distance between point i and i-1 is more than one cluster, then we will jump over one or more clusters in between, 
                        // make sure these are also added.
                        if (length > clusterSize)
                        {
                            // length too long, fill the gaps
                            double deltaLatNorm = deltaLat / length;
                            double deltaLonNorm = deltaLon / length;
                            // Samples are taken every clusterSize from the previous point while
                            // below length - clusterSize. For length 0.035 they fall at 0.01 and
                            // 0.02; for length 0.015 there are none, since 0.01 is not below
                            // 0.005.
                            double cur = clusterSize;
                            double toAdd = length - clusterSize;
                            while (cur < toAdd)
                            {
                                double addLat = prevLat + deltaLatNorm * cur;
                                double addLon = prevLon + deltaLonNorm * cur;
                                latLonTemp2.x = addLon;
                                latLonTemp2.y = addLat;
                                xyClusterAddress = this.clusterAddressCalculator.calculateClusterAddress(latLonTemp2);
                                if (xyClusterAddress != curClusterAddress)
                                {
                                    // Cells reached only by sampling receive index i, the later
                                    // point of the pair, not i - 1.
                                    addOverlayToCluster(curClusterAddressHash, xyClusterAddress, i);
                                }
                                curClusterAddress = xyClusterAddress;
                                cur += clusterSize;
                            }
                        }
                    }
                }
                prevLat = lat;
                prevLon = lon;
            }
        }

        public static void addOverlayToCluster(java.util.Hashtable<java.lang.Long, TrackpointClusterSegment> curClusterAddressHash, long clusterAddress, int trackPointIdx)
        {
            TrackpointClusterSegment segment = curClusterAddressHash.get(clusterAddress);
            if (segment == null)
            {
                segment = new TrackpointClusterSegment(clusterAddress);
                curClusterAddressHash.put(clusterAddress, segment);
            }
            segment.addTrackPoint(trackPointIdx);
        }
    }
}
