/*
 * Static guard helpers: requireNonNull and check throw a NullPointerException or a
 * RuntimeException carrying msg, and areEqual is a null-safe equality test.
 */
namespace
shared.valderen.util
{
	public class ObjectCheck : java.lang.ObjectJava {
		public static void requireNonNull(object obj, string msg) {
			if (obj == null) {
				throw new java.lang.NullPointerException(msg);
			}
		}
		
		/// <summary>
		/// Equal by equals, two nulls included.
		/// </summary>
		public static bool areEqual(object a, object b) {
			return a == null ? b == null : a.Equals(b);
		}

		public static void check(bool cond, string msg) {
			if (!cond) {
				throw new java.lang.RuntimeException(msg);
			}
		}
	}
}
