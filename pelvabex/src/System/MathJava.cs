/*
 * Exposes lower-case static math helpers over System.Math. Most pass straight through. toRadians
 * and toDegrees do the conversion themselves, using the PI constant.
 */
using System;

namespace System {
    public static class MathJava {

        public const double PI = Math.PI;
        public const double E = Math.E;

        public static double pow(double x, double y) { return Math.Pow(x, y); }
        public static double asin(double val) { return Math.Asin(val); }
        public static double sinh(double v) { return Math.Sinh(v); }
        public static double cosh(double v) { return Math.Cosh(v); }
        public static double atan(double val) { return Math.Atan(val); }
        public static double atan2(double y, double x) { return Math.Atan2(y, x); }
        /// <summary>
        /// Math.Round with one argument rounds halves to the even neighbour, so 2.5 gives 2 and 3.5
        /// gives 4.
        /// </summary>
        public static double round(double v) { return Math.Round(v); }
        public static double min(double v1, double v2) { return Math.Min(v1, v2); }
        public static float min(float v1, float v2) { return Math.Min(v1, v2); }
        public static int min(int v1, int v2) { return Math.Min(v1, v2); }
        public static double max(double v1, double v2) { return Math.Max(v1, v2); }
        public static int max(int v1, int v2) { return Math.Max(v1, v2); }

        /// <summary>
        /// Multiplies before it divides, so 180 degrees becomes PI * 180 / 180 = PI, and 90 becomes
        /// PI / 2.
        /// </summary>
        public static double toRadians(double degrees) { return degrees * PI / 180.0; }
        public static double toDegrees(double rad) { return rad * 180.0 / PI; }

        public static double cos(double v) { return Math.Cos(v); }
        public static double sin(double v) { return Math.Sin(v); }
        public static double tan(double v) { return Math.Tan(v); }
        public static double abs(double v) { return Math.Abs(v); }
        public static float abs(float v) { return Math.Abs(v); }
        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue and long.MinValue, because their
        /// positive value is out of range.
        /// </summary>
        public static int abs(int v) { return Math.Abs(v); }
        public static long abs(long v) { return Math.Abs(v); }

        /// <summary>
        /// A negative argument gives NaN rather than an exception.
        /// </summary>
        public static double sqrt(double v) { return Math.Sqrt(v); }

        public static double floor(double v) { return Math.Floor(v); }
        public static double ceil(double v) { return Math.Ceiling(v); }
        /// <summary>
        /// Natural logarithm: 0 gives negative infinity and a negative argument gives NaN.
        /// </summary>
        public static double log(double p) { return Math.Log(p); }
        public static double log10(double p) { return Math.Log10(p); }
    }
}
