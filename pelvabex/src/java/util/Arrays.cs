using System;

namespace java.util
{
	/**
	 * Static utility class to manipulare arrays
	 */
	public class Arrays
	{
		
		/**
		 * Sort an array of comparable items
		 */
		public static void sort<T>(T[] array)
		{
			// Elements must implement IComparable, or the sort throws InvalidOperationException.
			System.Array.Sort(array);
		}
	}
}
