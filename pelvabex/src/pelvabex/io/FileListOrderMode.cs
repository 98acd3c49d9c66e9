namespace pelvabex.io
{
	using System;
	using java.lang;
	using OrderMode = pelvabex.util.OrderMode;
	using StringTable = pelvabex.lang.StringTable;
	
	public class FileListOrderMode:java.lang.ObjectJava
	{
		
		/// <summary>
		/// Both modes are listed by getAllOrderModes. That order is the cycle order used by
		/// getNextOrderMode.
		/// </summary>
		public static pelvabex.util.OrderMode OrderByName = new OrderMode("#OrderByName", StringTable.mSortByName, new FileListOrderMode.NameComparator());
		public static pelvabex.util.OrderMode OrderByChangeDate = new OrderMode("#OrderByDate", StringTable.mSortByDate, new FileListOrderMode.ChangeDateComparator());
		public class NameComparator:pelvabex.util.IComparator
		{
			
			/// <summary>
			/// Case-insensitive, using each entry's ToString. Entries that differ only in case
			/// compare equal.
			/// </summary>
			public virtual int compare(object o1, object o2)
			{
				string s1 = o1.ToString().ToLower();
				string s2 = o2.ToString().ToLower();
				return System.StringEx.compareTo(s1, s2);
			}
		}
		public class ChangeDateComparator:pelvabex.util.IComparator
		{
			/// <summary> Compares its two arguments for order. Returns a negative integer, zero, or a positive integer as the first argument is less than, equal to, or greater than the second.
			/// 
			/// </summary>
			/// <param name="o1">the first object to be compared.
			/// </param>
			/// <param name="o2">the second object to be compared.
			/// </param>
			/// <returns> a negative integer, zero, or a positive integer as the first argument is less than, equal to, or greater than the second.
			/// </returns>
			public virtual int compare(object o1, object o2)
			{
				// Only FileList.FileListEntry objects are accepted; any other type throws on the
				// cast. Sorts ascending, oldest change date first.
				FileList.FileListEntry df1 = (FileList.FileListEntry) o1;
				FileList.FileListEntry df2 = (FileList.FileListEntry) o2;
				if (df1.mLastModified != df2.mLastModified)
				{
					if (df1.mLastModified >= df2.mLastModified)
					{
						return 1;
					}
					return - 1;
				}
				return 0;
			}
		}
		
		public FileListOrderMode()
		{
		}
		
		public static pelvabex.util.OrderMode[] getAllOrderModes()
		{
			return new pelvabex.util.OrderMode[]{OrderByName, OrderByChangeDate};
		}
		
		public static pelvabex.util.OrderMode getOrderModeFromSerializedString(string serializedOrderMode)
		{
			return OrderMode.getOrderModeFromSerializedString(getAllOrderModes(), serializedOrderMode);
		}
		
		/// <summary>
		/// Returns the mode after the current one, wrapping to the first. If the current id is not
		/// found, the loop leaves i at Length, so the first mode is returned.
		/// </summary>
		public static pelvabex.util.OrderMode getNextOrderMode(pelvabex.util.OrderMode currentOrderMode)
		{
			
			OrderMode[] om = getAllOrderModes();
			int i = 0;
			
			for (i = 0; i < om.Length; i++)
			{
				if (om[i].getComponentId().Equals(currentOrderMode.getComponentId()))
				{
					break;
				}
			}
			i++;
			if (i >= om.Length)
			{
				i = 0;
			}
			return om[i];
		}
	}
}
