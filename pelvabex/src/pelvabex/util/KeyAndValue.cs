/*
 * Holds a string key and value, with int and bool values stored as text, and copies non-null pairs
 * into a MyHashtable through toProperties.
 */
using System;

using shared.valderen.util;

namespace pelvabex.util
{
	public class KeyAndValue : java.lang.ObjectJava
	{
		public String key, value;
		
		public KeyAndValue(String key, String value)
		{
			this.key = key;
			this.value = value;
		}
		
		/// <summary>
		/// The int becomes its decimal text, e.g. 42 is stored as "42".
		/// </summary>
		public KeyAndValue(String key, int value):this(key, "" + value)
		{
		}
		
		public KeyAndValue(String key, bool value):this(key, value?"true":"false")
		{
		}
		
		public virtual String getKey()
		{
			return key;
		}
		
		public virtual String getValue()
		{
			return value;
		}
		
		/// <summary>
		/// Adds into the given table or a new one; null pairs and null values are skipped rather
		/// than stored.
		/// </summary>
		public static MyHashtable toProperties(MyHashtable hashtableE, params KeyAndValue[] pairs)
		{
			// A given table is filled in place and returned, so the caller's table gains the
			// entries.
			MyHashtable hashtable = (hashtableE != null)?hashtableE:new MyHashtable();
			
			foreach (KeyAndValue kv in pairs)
			{
				if (kv != null && kv.getValue() != null)
				{
					hashtable.put(kv.getKey(), kv.getValue());
				}
			}
			return hashtable;
		}
		
		public static MyHashtable toProperties(MyHashtable hashtableE, KeyAndValue pair)
		{
			// Wraps the single pair so the array overload does the work.
			return toProperties(hashtableE, new KeyAndValue[]{pair});
		}
	}
}
