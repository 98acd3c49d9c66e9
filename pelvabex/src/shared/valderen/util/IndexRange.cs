/*
 * Holds a span of integer indices that can grow to absorb nearby indices, and merges lists of such
 * spans. tryAdd and mergeRange both treat a gap of up to AUTO_CLOSE_DISTANCE (20) as close enough
 * to join. mergeRanges sorts the list by start, folds each range into the current one, nulls the
 * absorbed entries and compacts the list in place.
 */
using System;
using java.lang;
using java.util;



namespace shared.valderen.util
{
	
	public class IndexRange:ObjectJava
	{
		
		public const int AUTO_CLOSE_DISTANCE = 20;
		
		public int startIdx;
		public int endIdx;

		public IndexRange(int startIdx)
		{

			this.startIdx = startIdx;
			this.endIdx = startIdx;
		}
		
		public IndexRange(int startIdx, int endIdx)
		{

			this.startIdx = startIdx;
			this.endIdx = endIdx;
		}

		/// <summary>
		/// Extends the end when idx lies up to 20 past it, or the start when idx lies up to 20
		/// before it. Indices inside the span or farther away return false. For range 10-15, 30
		/// gives 10-30 and 36 is rejected.
		/// </summary>
		public virtual bool tryAdd(int idx)
		{
			if (idx > endIdx)
			{
				if (idx <= (endIdx + AUTO_CLOSE_DISTANCE))
				{
					endIdx = idx;
					return true;
				}
			}
			if (idx < startIdx)
			{
				if (idx >= (startIdx - AUTO_CLOSE_DISTANCE))
				{
					startIdx = idx;
					return true;
				}
			}
			return false;
		}
		
		public override string ToString()
		{

			return "Range(" + System.StringEx.toString(startIdx) + "-" + System.StringEx.toString(endIdx) + ") diff " + System.StringEx.toString(endIdx - startIdx);
		}
		
		/// <summary>
		/// Compares only r2's start with r1's end, so r2 must not start before r1, which sorting in
		/// mergeRanges ensures. dest may be r1 itself. 0-10 and 25-40 merge to 0-40; 0-10 and 31-40
		/// do not merge.
		/// </summary>
		public static bool mergeRange(IndexRange r1, IndexRange r2, IndexRange dest)
		{
			if (r2.startIdx <= (r1.endIdx + AUTO_CLOSE_DISTANCE))
			{
				int s = System.MathJava.min(r1.startIdx, r2.startIdx);
				
				int e = System.MathJava.max(r1.endIdx, r2.endIdx);
				
				dest.startIdx = s;
				dest.endIdx = e;
				
				return true;
			}
			return false;
		}

		public class StartComparator : IComparator
		{
			public StartComparator()
			{
			}

			public virtual int compare(object o1, object o2)
			{

				IndexRange ir1 = (IndexRange)o1;
				
				IndexRange ir2 = (IndexRange)o2;
				
				// Orders ranges ascending by startIdx.
				return ir1.startIdx - ir2.startIdx;
			}
		}
		
		public static VectorNS<IndexRange> mergeRanges(VectorNS<IndexRange> ranges)
		{
			
			// sort.., order by startIdx
			
			if (ranges.size() == 0)
			{
				return ranges;
			}
			else
			{
				
				// Sorts the caller's vector in place.
				ranges.sort(new IndexRange.StartComparator());
			}
			
			int numRanges = ranges.size();
			
			IndexRange r1 = ranges.elementAt(0);
			
			for (int i = 1; i < numRanges; i++)
			{
				
				IndexRange r2 = ranges.elementAt(i);
				
				// r1 is both source and destination, so it keeps growing as later ranges are
				// absorbed. Absorbed slots are set to null rather than removed, so index i stays
				// valid during the loop.
				if (mergeRange(r1, r2, r1))
				{
					
					ranges.setElementAt(null, i);
				}
				else
				{
					// old range completed, add to list..
					r1 = r2;
				}
			}
			
			// Compacts the vector and returns the same instance that was passed in.
			ranges.removeNullValues();
			
			return ranges;
		}
	}
}
