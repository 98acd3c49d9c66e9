namespace
shared.valderen.util
{
	public class ObjectCheck : java.lang.ObjectJava {
		/// <summary>
		/// Throws NullPointerException with msg when obj is null.
		/// </summary>
		public static void requireNonNull(object obj, string msg) {
			if (obj == null) {
				throw new java.lang.NullPointerException(msg);
			}
		}
		
		public static void check(bool cond, string msg) {
			if (!cond) {
				throw new java.lang.RuntimeException(msg);
			}
		}
	}
}
