using System;

namespace java.lang {
	public class IntegerJava {
        public const int MaxValue = 2147483647;
        public const int MinValue = -2147483648;

		public static Integer valueOf(string str) {
			// Convert.ToInt32 returns 0 for null and throws for non-numeric or out-of-range text.
			return new Integer(Convert.ToInt32(str));
		}
		public static Integer valueOf(int val) {
			return new Integer(val);
		}
		public static int parseInt(string str) {
			return Convert.ToInt32(str);
		}
		public static int parseInt(string str, int radix) {
			// radix must be 2, 8, 10 or 16, or Convert throws ArgumentException.
			return Convert.ToInt32(str, radix);
		}
		public static string toHexString(int str) {
			// Lowercase hex, and negatives show their two's complement, e.g. -1 gives "ffffffff".
			return str.ToString("x");
		}
		public static string toBinaryString(int str) {
			return Convert.ToString(str, 2);
		}
		public static string ToString(int i) {
			return i + "";
		}
		public static string ToString(int i, int radix) {
			return Convert.ToString(i, radix);
		}
		public static int bitCount(int i) {
			// Counts bits in parallel over pairs, nibbles and bytes, then sums them; 0x3f keeps a
			// total of 0 to 32. Example: 7 gives 3.
			i = i - ((i >> 1) & 0x55555555);
			i = (i & 0x33333333) + ((i >> 2) & 0x33333333);
			i = ((i >> 4) + i) & 0x0f0f0f0f;
			i = i + (i >> 8);
			i = i + (i >> 16);
			return i & 0x3f;
		}
	}
}
