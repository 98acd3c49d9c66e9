/*
 * Case-insensitive key comparison for the tree: matches returns 0 when the key starts with the
 * search key and otherwise orders the two by upper-cased compareTo. "MUNICH" matches "mun", while
 * "BERLIN" against "MUN" is negative.
 */
namespace pelvabex.db.bptree {
    using System;
    using java.lang;
    using shared.valderen.lang;

    public class Utils:ObjectJava {
        public static int matches(string key, string searchKey) {
            searchKey = toUpperCase(searchKey);
            int ret;
            if (toUpperCase(key).regionMatches(true, 0, searchKey, 0, searchKey.Length)) {
                ret = 0;
            } else {
                ret = compare(key, searchKey);
            }
            return ret;
        }

        #region Delegated methods

        public static string toUpperCase(string s) {
            return s.toUpperCase();
        }

        public static int compare(string s1, string s2) {
            return toUpperCase(s1).compareTo(toUpperCase(s2));
        }

        public static bool equalsIgnoreCase(string s1, string s2) {
            return (toUpperCase(s1) == toUpperCase(s2));
        }

        #endregion Delegated methods
    }
}
