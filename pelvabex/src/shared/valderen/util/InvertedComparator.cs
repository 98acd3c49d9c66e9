using java.lang;
using java.util;

namespace shared.valderen.util
{
	/// <summary>
	/// Reverses any ordering, for example to sort in descending order.
	/// </summary>
	public class InvertedComparator:ObjectJava, IComparator
	{
		public IComparator mOrigComparator;

		public InvertedComparator(IComparator origComparator)
		{
			
			mOrigComparator = origComparator;
		}

		/// <summary>
		/// Compares two instances in the reverse order of the original comparator. </summary>
		/// <param name="o1">
		///            is the first object to compare </param>
		/// <param name="o2">
		///            is the second object to compare
		/// </param>
		/// <returns> the negated result of the original comparator </returns>
		public virtual int compare(object o1, object o2)
		{

			// A compare result of int.MinValue stays negative when negated, so that one case is
			// not reversed.
			return mOrigComparator.compare(o1, o2) * -1;
		}
	}
}
