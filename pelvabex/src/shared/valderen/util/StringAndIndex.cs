/*
 * Pairs a string with an integer index; ToString prints them as, e.g., "s=abc i=3".
 */
using System;

namespace shared.valderen.util
{

	public class StringAndIndex : java.lang.ObjectJava
	{

		public String mString;
		public int mIndex;

		public StringAndIndex(String str, int idx)
		{
			mString = str;
			mIndex = idx;
		}

		public override string ToString()
		{
			return "s=" + mString + " i=" + mIndex;
		}

	}

}
