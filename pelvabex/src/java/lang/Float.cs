/*
 * Wraps a float for Java-style code. Float adds implicit conversions to and from float on top of
 * FloatJava, which holds the value along with the static limits, tests and parsing helpers.
 * parseFloat removes one unit suffix before parsing with the invariant culture and returns 0 for
 * null.
 */
using System;
using System.Globalization;

namespace java.lang {
	public class Float : FloatJava {
		public Float(float v)
			: base(v) {
		}

		public static implicit operator Float(float d) {
			return new Float(d);
		}
		public static implicit operator float(Float d) {
			// A null Float converts to 0 rather than throwing.
			return d == null ? 0 : d.Value;
		}
	}
	public class FloatJava {
		protected float Value;

		public FloatJava(float v) {
			Value = v;
		}

		public float floatValue() {
			return Value;
		}

        public static float MinValue = float.MinValue;
		public static float MaxValue = float.MaxValue;
		public static float POSITIVE_INFINITY = float.PositiveInfinity;
        public static float NEGATIVE_INFINITY = float.NegativeInfinity;
		public static float NaN = float.NaN;

		public static bool isInfinite(float v) {
			// Only positive and negative infinity count as infinite here.
			return float.IsInfinity(v);
		}

		public static float valueOf(string val) {
			return parseFloat(val);
		}

		public static float parseFloat(string val) {
			if (val != null) {
				// One trailing suffix is cut before parsing, so "12px" gives 12 and "50%" gives
				// 50; only a single suffix is removed.
				if (val.endsWith("pt") || val.endsWith("px")) {
					val = val.Substring(0, val.Length - 2);
				} else if (val.endsWith("%")) {
					val = val.Substring(0, val.Length - 1);
				}
				// The invariant culture makes "1.5" parse as 1.5 on any machine locale; text that
				// is not a number throws FormatException.
				return (float)Convert.ToDouble(val, CultureInfo.InvariantCulture);
			}
			return 0.0F;
		}

		public static bool isNaN(float v) {
			return double.IsNaN(v);
		}

        public static string ToString(FloatJava v) {
			return Convert.ToString(v.Value, CultureInfo.InvariantCulture);
		}

		public static int compare(float f1, float f2) {
			return f1.CompareTo(f2);
		}
	}
}
