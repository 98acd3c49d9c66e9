using System;
using System.Globalization;

namespace java.lang {
	/// <summary>
	/// The static side of Java's String: valueOf (numbers written the Java way, with a dot in
	/// every culture) and the String constructors as createString.
	/// </summary>
	public class StringJava {
		public static string valueOf(object obj) {
			if (obj == null) return "null";
			if (obj is double) return valueOf((double)obj);
			if (obj is float) return valueOf((float)obj);
			if (obj is bool) return valueOf((bool)obj);
			if (obj is char[]) return new string((char[])obj);
			return obj.ToString();
		}

		public static string valueOf(char[] chars) {
			return new string(chars);
		}

		public static string valueOf(char c) {
			return c.ToString();
		}

		public static string valueOf(int i) {
			return i.ToString(CultureInfo.InvariantCulture);
		}

		public static string valueOf(long l) {
			return l.ToString(CultureInfo.InvariantCulture);
		}

		public static string valueOf(bool b) {
			return b ? "true" : "false";
		}

		public static string valueOf(float f) {
			if (float.IsNaN(f) || float.IsInfinity(f) || f == 0) return valueOf((double)f);
			return javaNumber(f.ToString("R", CultureInfo.InvariantCulture), f);
		}

		/// <summary>
		/// Java's rules: at least one digit after the point ("2.0"), and from 10^7 up or below
		/// 10^-3 the computerized scientific form ("1.0E7", "1.5E-4").
		/// </summary>
		public static string valueOf(double d) {
			if (double.IsNaN(d)) return "NaN";
			if (double.IsPositiveInfinity(d)) return "Infinity";
			if (double.IsNegativeInfinity(d)) return "-Infinity";
			if (d == 0) return (1 / d < 0) ? "-0.0" : "0.0";
			return javaNumber(d.ToString("R", CultureInfo.InvariantCulture), d);
		}

		/// <summary>
		/// Rewrites the shortest round-trip text of a non-zero finite number in Java's form.
		/// </summary>
		private static string javaNumber(string r, double d) {
			bool negative = r.StartsWith("-");
			if (negative) r = r.Substring(1);
			int exp = 0;
			int e = r.IndexOfAny(new char[] { 'E', 'e' });
			if (e >= 0) {
				exp = int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture);
				r = r.Substring(0, e);
			}
			int dot = r.IndexOf('.');
			string digits = dot >= 0 ? r.Remove(dot, 1) : r;
			int pointPos = (dot >= 0 ? dot : r.Length) + exp;
			// strip leading zeros, keeping the point where it belongs
			int lead = 0;
			while (lead < digits.Length - 1 && digits[lead] == '0') { lead++; pointPos--; }
			digits = digits.Substring(lead).TrimEnd('0');
			if (digits.Length == 0) digits = "0";
			double abs = System.Math.Abs(d);
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			if (negative) sb.Append('-');
			if (abs >= 1e-3 && abs < 1e7) {
				if (pointPos <= 0) {
					sb.Append("0.").Append('0', -pointPos).Append(digits);
				} else if (pointPos >= digits.Length) {
					sb.Append(digits).Append('0', pointPos - digits.Length).Append(".0");
				} else {
					sb.Append(digits, 0, pointPos).Append('.').Append(digits, pointPos, digits.Length - pointPos);
				}
			} else {
				sb.Append(digits[0]).Append('.');
				sb.Append(digits.Length > 1 ? digits.Substring(1) : "0");
				sb.Append('E').Append((pointPos - 1).ToString(CultureInfo.InvariantCulture));
			}
			return sb.ToString();
		}

		/// <summary>
		/// new String(bytes): the bytes decoded with the default encoding (ISO-8859-1).
		/// </summary>
		public static string createString(byte[] bytes) {
			return System.impl.EncodingHelper.Default.GetString(bytes);
		}

		public static string createString(byte[] bytes, int offset, int length) {
			return System.impl.EncodingHelper.Default.GetString(bytes, offset, length);
		}

		public static string createString(byte[] bytes, string encoding) {
			return System.impl.EncodingHelper.javaToEncoding(encoding).GetString(bytes);
		}

		public static string createString(byte[] bytes, int offset, int length, string encoding) {
			return System.impl.EncodingHelper.javaToEncoding(encoding).GetString(bytes, offset, length);
		}

		public static string createString(char[] chars) {
			return new string(chars);
		}

		public static string createString(char[] chars, int offset, int count) {
			return new string(chars, offset, count);
		}

		public static string createString(string str) {
			return str;
		}

		public static string createString(StringBuffer sb) {
			return sb.ToString();
		}
	}
}
