/*
 * Static int helpers. Parsing goes through Long.parseLong and then checks the int range, while the
 * formatting helpers use .NET conversions.
 */
using System;

namespace java.lang {
	public class IntegerJava {
        public const int MaxValue = int.MaxValue;
        public const int MinValue = int.MinValue;

		public static Integer valueOf(string str) {
			return new Integer(parseInt(str));
		}
		public static Integer valueOf(int val) {
			return new Integer(val);
		}
		public static int parseInt(string str) {
			return parseInt(str, 10);
		}
		public static int parseInt(string str, int radix) {
			// Null, text that is no number of the radix, and values beyond the int range throw
			// NumberFormatException.
			long val = Long.parseLong(str, radix);
			// "2147483648" fits a long but exceeds MaxValue, so it is rejected here rather than
			// wrapping on the cast below.
			if (val < MinValue || val > MaxValue)
				throw new NumberFormatException("For input string: \"" + str + "\"");
			return (int)val;
		}
		public static int compare(int x, int y) {
			return x < y ? -1 : (x == y ? 0 : 1);
		}
		public static string toHexString(int i) {
			// Negative values print as two's-complement bits, so -1 gives "ffffffff".
			return i.ToString("x");
		}
		public static string toBinaryString(int i) {
			return Convert.ToString(i, 2);
		}
		public static string ToString(int i) {
			return i + "";
		}
		public static string ToString(int i, int radix) {
			return Convert.ToString(i, radix);
		}
		/// <summary>
		/// Counts set bits by summing 2-bit, then 4-bit, then byte fields in parallel; 0b1011 gives
		/// 6 after the first step and 3 after the second.
		/// </summary>
		public static int bitCount(int i) {
			i = i - ((i >> 1) & 0x55555555);
			i = (i & 0x33333333) + ((i >> 2) & 0x33333333);
			i = ((i >> 4) + i) & 0x0f0f0f0f;
			i = i + (i >> 8);
			i = i + (i >> 16);
			return i & 0x3f;
		}
	}
}
