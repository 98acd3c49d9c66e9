/*
 * Wraps an int in a reference type that converts implicitly to and from int, compares and tests
 * equality by the stored value, and formats it with invariant culture. Text is turned into a value
 * through IntegerJava.parseInt, both by the string constructor and by valueOf.
 */
using System;
using System.Globalization;

namespace java.lang {
	/// <summary>
	/// A boxed int, equal to and hashing like every other Integer of the same value, so it serves
	/// as a Hashtable key. The static helpers live in IntegerJava.
	/// </summary>
	public class Integer : Number, Comparable {
		public const int MAX_VALUE = int.MaxValue;
		public const int MIN_VALUE = int.MinValue;

		private readonly int value;

		public Integer(int value) {
			this.value = value;
		}

		public Integer(string s) {
			this.value = IntegerJava.parseInt(s);
		}

		public static Integer valueOf(int value) {
			return new Integer(value);
		}

		public static Integer valueOf(string s) {
			return new Integer(IntegerJava.parseInt(s));
		}

		public static implicit operator Integer(int value) {
			return new Integer(value);
		}

		/// <summary>
		/// Converting a null Integer throws NullReferenceException, because value is read directly.
		/// </summary>
		public static implicit operator int(Integer i) {
			return i.value;
		}

		public override double doubleValue() { return value; }
		public override float floatValue() { return value; }
		public override int intValue() { return value; }
		public override long longValue() { return value; }

		/// <summary>
		/// A non-Integer argument fails the cast with InvalidCastException.
		/// </summary>
		public virtual int compareTo(ObjectJava other) {
			return compareTo((Integer)other);
		}

		/// <summary>
		/// Branches are used instead of subtraction, so comparing MIN_VALUE with 1 gives -1 instead
		/// of overflowing to a positive result.
		/// </summary>
		public virtual int compareTo(Integer other) {
			return value < other.value ? -1 : (value == other.value ? 0 : 1);
		}

		public override bool Equals(object obj) {
			return obj is Integer && ((Integer)obj).value == value;
		}

		public override int GetHashCode() {
			return value;
		}

		public override int hashCode() {
			return value;
		}

		public override bool equals(ObjectJava obj) {
			return Equals(obj);
		}

		public override string toString() {
			return ToString();
		}

		/// <summary>
		/// Invariant culture keeps the output free of locale-specific signs or digits, so -5 always
		/// gives "-5".
		/// </summary>
		public override string ToString() {
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
