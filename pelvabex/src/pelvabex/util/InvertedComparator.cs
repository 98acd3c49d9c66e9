namespace pelvabex.util{

	using java=java;

	/// <summary>
	/// A comparator that inverts the result of another (original) comparator
	/// </summary>
	public class InvertedComparator : java.lang.ObjectJava, IComparator
	{
		/// <summary>
		/// The orignal compartor
		/// </summary>
		
		public IComparator mOrigComparator;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="origComparator"> the used comparator</param>
		public InvertedComparator(IComparator origComparator)
		{
			mOrigComparator = origComparator;	
		}
		
        ///<summary> Compare two objects, inverts the result of another comparator </summary>
        ///<param name="o1"> the 1st object </param>
        ///<param name="o2"> the 2nd object </param>
        ///<returns> -1 if 1st object is smaller, 0 if they are equal, +1 else</returns>
		public virtual int compare(object o1, object o2)
            {
                // Negates the original result, so sorting with this comparator reverses the order.
                // Only the sign matters, e.g. 3 becomes -3.
                return mOrigComparator.compare(o1, o2) * - 1;
            }

	}


}
