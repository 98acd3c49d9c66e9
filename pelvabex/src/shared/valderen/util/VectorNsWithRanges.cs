/*
 * A read-only view over a VectorNS limited to a list of index ranges, walked in list order by
 * MyEnumerationTypeWithRanges with each range's end inclusive. The constructor settles the ranges
 * once. It optionally merges them with IndexRange.mergeRanges and clips them to the data's bounds.
 * When no ranges are given, it falls back to one range over all the data.
 */
using System.Collections.Generic;
using java.lang;
using shared.valderen.collection;
using java.util;

namespace shared.valderen.util
{
public class VectorNsWithRanges<T> : ObjectJava, Iterable<T>, IEnumerable<T> where T : class
{
    public VectorNS<T> data;
    public IVectorNsRead<IndexRange> ranges;
    public VectorNsWithRanges(VectorNS<T> data, VectorNS<IndexRange> rangesE, bool mergeRanges)
    {
        this.data = data;
        IVectorNsRead<IndexRange> realRanges = (mergeRanges && rangesE != null) ? IndexRange.mergeRanges(rangesE) : rangesE;
        if (realRanges == null || realRanges.size() == 0)
        {
            VectorNS<IndexRange> realRangesV = new VectorNS<IndexRange>();
            // On empty data this range is 0..-1, and the iterator yields nothing from it.
            realRangesV.add(new IndexRange(0, data.size() - 1));
            ranges = realRangesV;
            return ;
        }
        int dataMaxIdx = data.size() - 1;
        VectorNS<IndexRange> cutOffAtZeroRanges = new VectorNS<IndexRange>(1);
        foreach (IndexRange range in realRanges)
        {
            // Ranges wholly outside 0..dataMaxIdx are dropped, and those partly outside are
            // clipped by changing the IndexRange objects themselves. With 5 elements, -2..7
            // becomes 0..4 and 6..9 is dropped.
            if (range.startIdx <= dataMaxIdx && range.endIdx >= 0)
            {
                if (range.startIdx < 0)
                {
                    range.startIdx = 0;
                }
                if (range.endIdx > dataMaxIdx)
                {
                    range.endIdx = dataMaxIdx;
                }
                cutOffAtZeroRanges.add(range);
            }
        }
        ranges = cutOffAtZeroRanges;
    }

    public IEnumerator<T> GetEnumerator()
    {
        return new Iterator2Enumeration<T>(iterator());
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return new Iterator2Enumeration<T>(iterator());
    }

    public virtual Iterator<T> iterator()
    {
        return new MyEnumerationTypeWithRanges<T>(this);
    }
}
}
