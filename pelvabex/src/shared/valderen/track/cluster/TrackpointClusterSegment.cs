/*
 * Holds the point indexes that fall in one grid cell as a short list of IndexRange objects.
 * addTrackPoint offers an index to the existing ranges, starting with the one that accepted the
 * last index, and opens a new range only when none accepts it.
 */
using System;
using shared.valderen.util;
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.geometry;
using java.lang;
using StringBuilder = java.lang.StringBuilder;
namespace shared.valderen.track.cluster
{
    public class TrackpointClusterSegment : ObjectJava
    {
        public long clusterAddress;
        public VectorNS<IndexRange> ranges;
        public int lastUsedRange;

        void initMembers()
        {
            ranges = new VectorNS<IndexRange>(2);
            lastUsedRange = 0;
        }

        public TrackpointClusterSegment(long clusterAddress)
        {
            initMembers();
            this.clusterAddress = clusterAddress;
        }

        public virtual void addTrackPoint(int idx)
        {
            int s = ranges.size();
            for (int i = 0; i < s; i++)
            {
                // The search wraps around: with three ranges and lastUsedRange 2, the order tried
                // is 2, 0, 1.
                int j = (lastUsedRange + i)%s;
                if (ranges.elementAt(j).tryAdd(idx))
                {
                    lastUsedRange = j;
                    return;
                }
            }
            // A new range does not become lastUsedRange, so the next search still starts at the
            // previously used range.
            ranges.add(new IndexRange(idx));//nicht vorhanden also nen neuer bereich.
        }

        public virtual long getClusterAddress()
        { return this.clusterAddress; }

        public virtual VectorNS<IndexRange> getRanges()
        { return ranges; }

        public override System.String ToString()
        {
            StringBuilder b = new StringBuilder();
            foreach (IndexRange r in ranges)
            {
                if (b.Length() > 0) b.append(" ");
                b.append(r);
            }
            return "Seg(" + this.clusterAddress + ") " + b;
        }
    }
}
