/*
 * Builds a readable list of the differences between two MyHashtable instances.
 */
using System;
using java.lang;
using
System.Text;

namespace shared.valderen.util
{
	public class MyHashtableUtil : ObjectJava {
		internal MyHashtableUtil() {
		}

		/// <summary>
		/// Compares in both directions. Changed values are reported only in the first pass, so each
		/// shows up once, and keys found in just one table get a "1-only:" or "2-only:" prefix.
		/// </summary>
		public static VectorNS<string> dbgDiff(MyHashtable hash1, MyHashtable
			hash2)
		{
			VectorNS<string> dbgDiffs = new VectorNS<string>();
			dbgDiff(hash1, hash2, "1-", true, dbgDiffs);
			dbgDiff(hash2, hash1, "2-", false, dbgDiffs);
			return dbgDiffs;
		}

		public static void dbgDiff(MyHashtable hash1, MyHashtable hash2, string prefix, bool includeValueChanges, VectorNS<string> result)
		{
			java.util.Enumeration<object> keys = hash1.keys();
			while (keys.hasMoreElements()) {
				object key = keys.nextElement();

				object val1 = hash1.get(key);
				object val2 = hash2.get(key);

				if (val2 == null) {
					result.add(prefix + "only:" + key + "=" + val1);
				} else if (includeValueChanges && !val1.Equals(val2)) {
					result.add("changed:" + key + "=" + val1 + " => " + val2);
				}
			}
		}
	}
}
