/*
 * A Java-style boxed short. Short stores a short, exposes it through the Number accessors, and
 * compares, hashes and tests equality by value. ShortJava parses text to a plain short. The static
 * decode and valueOf methods build an Integer, not a Short.
 */
using System;
using System.Runtime.CompilerServices;

namespace java.lang {
	public class Short : Number, Comparable {
		public const int MaxValue = short.MaxValue;
		public const int MinValue = short.MinValue;

		private short value;

		public Short(string intString) {
			// The text is parsed as an int and then cast, so out-of-range input wraps: "40000"
			// becomes -25536.
			this.value = (short)int.Parse(intString);
		}

		public Short(short val) {
			this.value = val;
		}

		public override int hashCode() {
			return this.GetHashCode();
		}

		public virtual int compareTo(ObjectJava other) {
			// A Short or an Integer argument is accepted; any other type throws ClassCastException.
			if (other is Short) return compareTo((Short)other);
			// An Integer is compared by widening this value to int, giving a negative, zero or
			// positive result.
			if (other is Integer) return ((int)this.value).CompareTo(((Number)other).intValue());
			throw new ClassCastException(other.getClass() + " is not compatible to Integer");
		}
		public virtual int compareTo(Short val) {
			// The result is this value minus val.
			return this.value - val.value;
		}
		public override bool equals(ObjectJava val) {
			return this.Equals(val);
		}

		public static implicit operator Short(short val) {
			return new Short(val);
		}

		public override int GetHashCode() {
			// The hash is the value itself, so Shorts that are Equals also hash alike.
			return this.value;
		}
		public override bool Equals(object val) {
			// An argument that is not a Short gives false.
			if (val is Short) return ((Short)val).value == this.value;
			return false;
		}
		public static string toHexString(int val) {
			return val.ToString("X");
		}
		public static string toString(int val) {
			return val.ToString();
		}
		public override string toString() {
			return this.value.ToString();
		}

		public static Integer decode(string val) {
			// Only plain decimal text is accepted, and the result is an Integer; int.Parse throws
			// FormatException for other text.
			return new Integer(int.Parse(val));
		}
		public static Integer valueOf(int val) {
			return new Integer(val);
		}
		public static Integer valueOf(string val) {
			return decode(val);
		}

		public override byte byteValue() {
			// The cast keeps the low eight bits, so -1 becomes 255.
			return (byte)this.value;
		}

		public override double doubleValue() {
			return this.value;
		}

		public override float floatValue() {
			return this.value;
		}

		public override int intValue() {
			return this.value;
		}

		public override long longValue() {
			return this.value;
		}

		public override short shortValue() {
			return this.value;
		}
		public override string ToString() {
			return this.value.ToString();
		}
	}
	public class ShortJava {
		public static short parseShort(string val) {
			// Convert.ToInt16 returns 0 for null and throws OverflowException beyond the short
			// range, for example for "40000".
			return Convert.ToInt16(val);
		}
		public static short valueOf(string val) {
			return parseShort(val);
		}
	}
}
