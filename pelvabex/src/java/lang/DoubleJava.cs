/*
 * Holds one double for Number's conversions and supplies the static helpers. parseDouble trims,
 * drops one type suffix, matches Java's spelled-out special values, and otherwise parses with the
 * invariant culture, so "1.5" reads the same under any locale. Formatting goes through
 * StringJava.valueOf.
 */
using System;
using System.Globalization;

namespace java.lang {
	/// <summary>
	/// Java's Double: a boxed double, and the static parse (a dot in every culture) and format.
	/// </summary>
	public class DoubleJava : Number {
		public const double MAX_VALUE = double.MaxValue;
		/// <summary>
		/// The smallest positive double, not the most negative one.
		/// </summary>
		public const double MIN_VALUE = double.Epsilon;
		public const double NaN = double.NaN;
		public const double POSITIVE_INFINITY = double.PositiveInfinity;
		public const double NEGATIVE_INFINITY = double.NegativeInfinity;

		private readonly double value;

		public DoubleJava(double value) {
			this.value = value;
		}

		public override double doubleValue() { return value; }
		public override float floatValue() { return (float)value; }
		public override int intValue() { return (int)value; }
		public override long longValue() { return (long)value; }

		public override bool Equals(object obj) {
			// double.Equals counts NaN equal to NaN, so two boxes holding NaN compare equal.
			return obj is DoubleJava && ((DoubleJava)obj).value.Equals(value);
		}

		public override int GetHashCode() {
			return value.GetHashCode();
		}

		public override string ToString() {
			return StringJava.valueOf(value);
		}

		/// <summary>
		/// Java's parseDouble: surrounding blanks are ignored, a trailing d/D/f/F is allowed;
		/// null throws NullPointerException, other text NumberFormatException.
		/// </summary>
		public static double parseDouble(string s) {
			if (s == null) throw new NullPointerException();
			string t = s.Trim();
			// Only one suffix letter is removed, and only when something comes before it: "1.5d"
			// becomes "1.5", while "d" alone stays and fails below.
			if (t.Length > 1 && "dDfF".IndexOf(t[t.Length - 1]) >= 0) t = t.Substring(0, t.Length - 1);
			// These names are matched exactly and case-sensitively, after the suffix is dropped.
			if (t == "NaN") return double.NaN;
			if (t == "Infinity" || t == "+Infinity") return double.PositiveInfinity;
			if (t == "-Infinity") return double.NegativeInfinity;
			double d;
			// NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
			// separator, so "1,5" fails; the message quotes the untrimmed input.
			if (t.Length == 0 || !double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return d;
		}

		public static double valueOf(string s) {
			return parseDouble(s);
		}

		public static double valueOf(double d) {
			return d;
		}

		public static string ToString(double d) {
			return StringJava.valueOf(d);
		}

		public static bool isNaN(double d) {
			return double.IsNaN(d);
		}

		public static bool isInfinite(double d) {
			return double.IsInfinity(d);
		}

		public static int compare(double d1, double d2) {
			// double.CompareTo puts NaN below every other value, negative infinity included.
			return d1.CompareTo(d2);
		}

		public static double longBitsToDouble(long bits) {
			return BitConverter.Int64BitsToDouble(bits);
		}

		public static long doubleToLongBits(double d) {
			// Every NaN bit pattern is replaced by double.NaN first, so all NaNs give the same
			// long.
			return BitConverter.DoubleToInt64Bits(double.IsNaN(d) ? double.NaN : d);
		}
	}
}
