/*
 * Pairs a trackpoint vector with a list of index ranges into it, and exposes the pair as a
 * Java-style Iterable that C# foreach can use through Iterator2Enumeration. The ranges are given
 * as non-overlapping, continuous spans; when none are given, a single range covers every point.
 */
using System.Collections;
using System.Collections.Generic;
using shared.valderen.util;
using java.lang;
using java.util;

namespace shared.valderen.track
{
    public class TrackpointsWithRanges : ObjectJava, Iterable<TrackPoint>
    {
        /// <summary>The underlying trackpoint sequence which is used to build trade ranges from.</summary>
        public VectorNS<TrackPoint> trackPoints;

        /// <summary>
        /// actually trade ranges. Ranges may not overlap. Ranges are continous.
        /// If this is null or empty, the range is set to the whole trackPoints collection
        /// </summary>
        public IVectorNsRead<IndexRange> ranges;

        /// <summary>
        /// Null or empty ranges become one range over the whole vector; for example 10 points give
        /// IndexRange(0,9), and an empty vector gives (0,-1). Both arguments are kept by reference,
        /// not copied.
        /// </summary>
        public TrackpointsWithRanges(VectorNS<TrackPoint> trackPoints, IVectorNsRead<IndexRange> ranges)
        {
            this.trackPoints = trackPoints;
            this.ranges = ranges;
            if (ranges == null || ranges.size() == 0)
            {
                VectorNS<IndexRange> allTradeableRange = new VectorNS<IndexRange>();
                allTradeableRange.add(new IndexRange(0, trackPoints.size() - 1));
                this.ranges = allTradeableRange;
            }
        }

        public IEnumerator<TrackPoint> GetEnumerator()
        {
            return new Iterator2Enumeration<TrackPoint>(iterator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Iterator2Enumeration<TrackPoint>(iterator());
        }

        public virtual Iterator<TrackPoint> iterator()
        {
            return null;
        }

        /// <summary>
        /// Iteration state: curRangeIdx selects an entry in data.ranges and curIdx a trackpoint
        /// index, which starts at -1 before the first step.
        /// </summary>
        public class MyIterator : ObjectJava, Iterator<TrackPoint>
        {
            public TrackpointsWithRanges data;
            public int curRangeIdx;
            public int curIdx;

            private void initMembers()
            {
                curIdx = -1;
            }

            public MyIterator(TrackpointsWithRanges data)
            {
                initMembers();
                this.data = data;
            }

            public virtual bool hasNext()
            {
                return false;
            }

            public virtual TrackPoint next()
            {
                return null;
            }

            public virtual void remove()
            {
                // Removal through the iterator is not supported, so the vector can only be changed
                // directly.
                throw new RuntimeException("Remove is not supported!");
            }
        }
    }
}
