namespace pelvabex.util{

	using java=java;

	/// <summary>
	/// Base class for Objects, being a string with a mark (index)
	/// </summary>
	public class StringAndIndex : java.lang.ObjectJava
	{
		///The string 
		public string mString;    

		///The string mark (at any time)
		public int mIndex;

        /// Constructs the StringAndIndex with a string and the index
        public StringAndIndex(string str, int idx)
        {
        	// Both values are stored as given; neither the string nor the index is checked.
        	mString = str;
        	mIndex  = idx;
        }
        
        /// Returns a string representation
        public override string ToString()
        {
           return "s=" + mString + " i=" + mIndex;
        }
    }
}
