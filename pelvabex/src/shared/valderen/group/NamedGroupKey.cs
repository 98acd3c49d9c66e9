/*
 * Holds a key string plus a display name, so keys whose key strings match are equal even when
 * their names differ, while ToString shows the name. COMPARATOR is a shared instance of the nested
 * comparator.
 */
using System;
using shared.valderen.util;
using java.lang;
namespace shared.valderen.group
{
    
	public class NamedGroupKey : ObjectJava
	{
		public string key;
		public string name;
		public NamedGroupKey(string key, string name)
		{
			this.key = key;
			this.name = name;
		}
		
		public static IComparator COMPARATOR = new NamedGroupKeyComparator();
		

		public class NamedGroupKeyComparator : IComparator
		{
			/// <summary>
			/// Descending by key, like GroupKeyComparator.
			/// </summary>
			public virtual int compare(System.Object o1, System.Object o2)
			{
				NamedGroupKey first = (NamedGroupKey) o1;
				string secondKey = ((NamedGroupKey) o2).getKey();
				return System.StringEx.compareTo(secondKey, first.getKey());
			}
		}



		public virtual string getKey()
		{
			return key;
		}
		
		public virtual string getName()
		{
			return name;
		}
		/// <summary>
		/// Equality and hashing use key only; name is display text.
		/// </summary>
		public override int hashCode()
		{
			return System.ObjectEx.hashCode(key);
		}

		/// <summary>
		/// Routes .NET hashing through hashCode so that hash-based collections agree with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return hashCode();
		}

		public override bool Equals(System.Object o)
		{
			// A null argument and any other type are unequal, because the is test fails for them.
			if (!(o is NamedGroupKey))
			{
				return false;
			}
			return ((NamedGroupKey) o).key.Equals(key);
		}

		
		public override System.String ToString()
		{
			return name;
		}

	}
}
