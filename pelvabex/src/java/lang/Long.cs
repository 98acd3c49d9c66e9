using System;
using System.Globalization;

namespace java.lang {
	/// <summary>
	/// A boxed long, equal to and hashing like every other Long of the same value, so it serves as
	/// a Hashtable key; plus the static parse and format helpers.
	/// </summary>
	public class Long : Number, Comparable {
		public const long MAX_VALUE = long.MaxValue;
		public const long MIN_VALUE = long.MinValue;

		private readonly long value;

		public Long(long value) {
			this.value = value;
		}

		public static implicit operator Long(long value) {
			return new Long(value);
		}

		public static implicit operator long(Long l) {
			return l.value;
		}

		/// <summary>
		/// Java's parseLong: an optional sign and digits of the radix, nothing else; anything
		/// else, null, or a value beyond the long range throws NumberFormatException.
		/// </summary>
		public static long parseLong(string s, int radix) {
			if (s == null) throw new NumberFormatException("null");
			int len = s.Length;
			int i = 0;
			bool negative = false;
			if (len > 0 && (s[0] == '-' || s[0] == '+')) {
				negative = s[0] == '-';
				i++;
			}
			if (i >= len) throw new NumberFormatException("For input string: \"" + s + "\"");
			// accumulate negatively, so MIN_VALUE fits
			long limit = negative ? long.MinValue : -long.MaxValue;
			long result = 0;
			for (; i < len; i++) {
				int digit = digitOf(s[i], radix);
				if (digit < 0 || result < (limit + digit) / radix)
					throw new NumberFormatException("For input string: \"" + s + "\"");
				result = result * radix - digit;
			}
			return negative ? result : -result;
		}

		internal static int digitOf(char c, int radix) {
			int d;
			if (c >= '0' && c <= '9') d = c - '0';
			else if (c >= 'a' && c <= 'z') d = c - 'a' + 10;
			else if (c >= 'A' && c <= 'Z') d = c - 'A' + 10;
			else return -1;
			return d < radix ? d : -1;
		}

		public static long parseLong(string s) {
			return parseLong(s, 10);
		}

		public static long valueOf(string s) {
			return parseLong(s, 10);
		}

		public static long valueOf(long l) {
			return l;
		}

		public static string ToString(long l) {
			return l.ToString(CultureInfo.InvariantCulture);
		}

		public static string toHexString(long l) {
			return l.ToString("x");
		}

		public override double doubleValue() { return value; }
		public override float floatValue() { return value; }
		public override int intValue() { return (int)value; }
		public override long longValue() { return value; }

		public virtual int compareTo(ObjectJava other) {
			return compareTo((Long)other);
		}

		public virtual int compareTo(Long other) {
			return value < other.value ? -1 : (value == other.value ? 0 : 1);
		}

		public override bool Equals(object obj) {
			return obj is Long && ((Long)obj).value == value;
		}

		public override int GetHashCode() {
			return (int)(value ^ (long)((ulong)value >> 32));
		}

		public override int hashCode() {
			return GetHashCode();
		}

		public override string toString() {
			return ToString();
		}

		public override string ToString() {
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
