/*
 * valueOf returns true only for "true" in any letter case; null and any other text give false.
 */
namespace java.lang {
	public class BooleanJava {
		public const bool TRUE = true;
		public const bool FALSE = false;

		public static bool createBoolean(bool b) {
			return b;
		}

		public static bool valueOf(string val) {
			if (val == null) return false;
            return val.ToLower() == "true";
		}
	}
}
