/*
 * Numeric helpers built from plain arithmetic: approximations for atan, asin, acos, log and exp,
 * rounding and decimal parsing, squared-distance checks, byte-order reversal and a stable merge
 * sort driven by an IComparator. The inverse trigonometric functions all end in mxatan after
 * msatan has reduced the argument, and log and exp split their input so that the series in logInt
 * and expInt only see small values. The class keeps no state, only constants and static methods.
 */
using System;
using java.lang;
using shared.valderen.json;
using
javax.microedition.lcdui;
using
System.Text;

using VectorNS = pelvabex.util.VectorNS;
namespace shared.valderen.util
{
	public class MathUtil : ObjectJava
	{
		public const double EPSILON_DOUBLE = 0.000001D;
		/// <summary>
		/// Range limits for msatan: arguments below sq2m1 go straight to mxatan, and those above
		/// sq2p1 go through the reciprocal.
		/// </summary>
		public const double sq2p1 = 2.414213562373095D;
		public const double sq2m1 = 0.41421356237309503D;
		/// <summary>
		/// Numerator (p) and denominator (q) coefficients of the rational function in mxatan,
		/// highest power first.
		/// </summary>
		public const double p4 = 16.15364129822302D;
		public const double p3 = 268.42548195503974D;
		public const double p2 = 1153.029351540485D;
		public const double p1 = 1780.406316433197D;
		public const double p0 = 896.7859740366387D;
		public const double q4 = 58.95697050844462D;
		public const double q3 = 536.2653740312153D;
		public const double q2 = 1666.7838148816338D;
		public const double q1 = 2079.33497444541D;
		public const double q0 = 896.7859740366387D;
		public const double PIO2 = 1.5707963267948966D;
		public const double nan = System.Double.NaN;
		public const int INSERTIONSORT_THRESHOLD = 7;
		
		public static int compare(int x, int y) {
			return x < y ? -1 : (x == y ? 0 : 1);
		}
		
		/// <summary>
		/// Swaps the masked low bits with the bits shift places above them; the final &amp; mask
		/// clears the bits that the sign-keeping &gt;&gt; copies in from a negative value.
		/// </summary>
		public static long swapblock(long a, long mask, int shift) {
			long tmp = a & mask;
			long ha = a ^ tmp;
			return tmp << shift | ha >> shift & mask;
		}
		
		/// <summary>
		/// Reverses the byte order by swapping ever smaller blocks: the 32-bit halves, then the
		/// 16-bit halves of each, then the bytes of each 16-bit pair.
		/// </summary>
		public static long endianswap(long a) {
			a = swapblock(a, 4294967295L, 32);
			a = swapblock(a, 281470681808895L, 16);
			a = swapblock(a, 71777214294589695L, 8);
			return a;
		}
		
		/// <summary>
		/// Evaluates arg * P(arg²) / Q(arg²) by Horner's scheme; msatan keeps the argument it
		/// passes here within ±sq2m1.
		/// </summary>
		public static double mxatan(double arg) {
			double argsq = arg * arg;
			double value = (((p4 * argsq + p3) * argsq + p2) * argsq
				+ p1) * argsq + p0;
      value /= ((((argsq + q4) * argsq + q3) * argsq + q2) * argsq + q1) * argsq + q0;
			return value * arg;
		}
		
		/// <summary>
		/// Expects arg &gt;= 0. Above sq2p1 it uses atan(x) = π/2 − atan(1/x), and between the
		/// limits atan(x) = π/4 + atan((x−1)/(x+1)); arg = 1 gives π/4 + mxatan(0) = π/4.
		/// </summary>
		public static double msatan(double arg) {
			if (arg < sq2m1) {
				return mxatan(arg);
			}
			if (arg > sq2p1) {
				return PIO2 - mxatan(1.0D / arg);
			}
			return 0.7853981633974483D + mxatan((arg - 1.0D) / (arg + 1.0D));
		}
		
		public static double atan(double arg) {
			return arg > 0.0D ? msatan(arg) : -msatan(-arg);
		}
		
		/// <summary>
		/// Angle of the point whose vertical component is arg1 and horizontal component is arg2.
		/// </summary>
		public static double atan2(double arg1, double arg2) {
	    // True when arg2 is zero or too small to change arg1, so the point lies on the vertical
	    // axis; two zeros also land here and give π/2.
	    if (arg1 + arg2 == arg1) {
	      return arg1 >= 0.0D ? PIO2 : -PIO2;
	    }
	    arg1 = atan(arg1 / arg2);
	    // A negative horizontal part moves the result by π into the left half-plane: arg1 = 1,
	    // arg2 = −1 gives −π/4 + π = 3π/4.
	    return arg2 < 0.0D ? arg1 - (
	      arg1 <= 0.0D ? -3.141592653589793D : 3.141592653589793D) : arg1;
	  }

	  public static double asin(double arg) {
	    int i = 0;
	    if (arg < 0.0D) {
	      arg = -arg;
	      i++;
	    }
	    if (arg > 1.0D) {
	      return nan;
	    }
	    double x_0_ = MathJava.sqrt(1.0D - arg * arg);
	    // Near 1 the term x_0_ tends to zero, so above 0.7 the complement form divides by arg
	    // instead; arg = 1 gives π/2 − atan(0) = π/2.
	    x_0_ = arg > 0.7D ? PIO2 - atan(x_0_ / arg) : atan(arg / x_0_);
	    return i > 0 ? -x_0_ : x_0_;
	  }

	  public static double acos(double arg) {
	    if ((arg > 1.0D) || (arg < -1.0D)) {
	      return nan;
	    }
	    return PIO2 - asin(arg);
	  }

	  /// <summary>
	  /// Rounds halves toward positive infinity: 2.5 gives 3, and −2.5 gives −2 (floor −3, fraction
	  /// 0.5, so ceil is taken).
	  /// </summary>
	  public static int toInt(double v) {
	    double v2 = MathJava.floor(v);
	    return (int) (v - v2 >= 0.5D ? MathJava.ceil(v) : v2);
	  }

	  public static int absInt(int v) {
	    return v < 0 ? -1 * v : v;
	  }

	  public static double absDouble(double v) {
	    return v < 0.0D ? -1.0D * v : v;
	  }

	  /// <summary>
	  /// Returns the squared distance, capped at 2,000,000,000 so it fits an int; (0,0) to (3,4)
	  /// gives 25.
	  /// </summary>
	  public static int calcDis(int x1, int y1, int x2, int y2) {
	    long v1 = x1 - x2;
	    long v2 = y1 - y2;
	    long v3 = v1 * v1 + v2 * v2;
	    return v3 > 2000000000L ? 2000000000 : (int) v3;
	  }

	  public static int max(int v1, int v2)
	  {
	    if (v1 > v2) {
	      return v1;
	    }
	    return v2;
	  }

	  /// <summary>
	  /// When the largest value appears more than once, the earliest of those arguments is returned.
	  /// </summary>
	  public static int max(int v1, int v2, int v3)
	  {
	    if ((v1 >= v2) && (v1 >= v3)) {
	      return v1;
	    }
	    if ((v2 > v1) && (v2 > v3)) {
	      return v2;
	    }
	    return v3;
	  }

	  public static int min(int v1, int v2) {
	    return v1 < v2 ? v1 : v2;
	  }

	  /// <summary>
	  /// Compares squares to avoid a square root, and the bound is inclusive: maxDis 5 accepts
	  /// (0,0) to (3,4).
	  /// </summary>
	  public static bool checkLowerDis(int x1, int y1, int x2, int y2, int maxDis) {
	    return maxDis * maxDis >= calcDis(x1, y1, x2, y2);
	  }

	  public static void transferEntries(VectorNS src, VectorNS dst)
	  {
	    int count = src.size();
	    object[] elem = src.getAllElements();
	    for (int i = 0; i < count; i++) {
	      dst.addElement(elem[i]);
	    }
	  }

	  /// <summary>
	  /// Reads an optional '-', an integer part with parseInt and at most nine fractional digits;
	  /// later digits are dropped, not rounded, which keeps digits and divisor within int range.
	  /// For "-3.25" count starts at 3 and becomes 2 for "25", so 3 + 25/100 is negated to −3.25.
	  /// The count also keeps leading zeros: "1.05" gives 5/100.
	  /// </summary>
	  public static double parseDouble(string d)
	  {
	    int vorzeichen = 1;
	    if ((StringEx.Length(d) > 0) && (StringEx.charAt(d, 0) == '-'))
	    {
	      vorzeichen = -1;
	      d = StringEx.substring(d, 1);
	    }
	    int valPoint = StringEx.indexOf(d, '.');
	    if (valPoint < 0) {
	      return vorzeichen * IntegerJava.parseInt(d);
	    }
	    int count = StringEx.Length(d) - valPoint;
	    string part = StringEx.substring(d, 0, valPoint);
	    double val = IntegerJava.parseInt(part);
	    if (count > 9) {
	      part = StringEx.substring(d, valPoint + 1, valPoint + 10);
	      count = 9;
	    }
	    else
	    {
	      part = StringEx.substring(d, valPoint + 1);
	      count--;
	    }
	    double sd = IntegerJava.parseInt(part);
	    int sdp = 1;
	    for (; count > 0; count--) {
	      sdp *= 10;
	    }
	    double str = val +  (val < 0.0D ? -sd / sdp : sd / sdp);
	    return vorzeichen * str;
	  }

	  public static float parseFloat(string d) {
	    int vorzeichen = 1;
	    if ((StringEx.Length(d) > 0) && (StringEx.charAt(d, 0) == '-'))
	    {
	      vorzeichen = -1;
	      d = StringEx.substring(d, 1);
	    }
	    int valPoint = StringEx.indexOf(d, '.');
	    if (valPoint < 0) {
	      return vorzeichen * IntegerJava.parseInt(d);
	    }
	    int count = StringEx.Length(d) - valPoint;
	    string part = StringEx.substring(d, 0, valPoint);
	    float val = IntegerJava.parseInt(part);
	    if (count > 9) {
	      part = StringEx.substring(d, valPoint + 1, valPoint + 10);
	      count = 9;
	    }
	    else {
	      part = StringEx.substring(d, valPoint + 1);
	      count--;
	    }
	    if ("0E25".Equals(part)) {
	    	return 0.0f;
	    }
	    float sd = IntegerJava.parseInt(part);
	    int sdp = 1;
	    for (; count > 0; count--) {
	      sdp *= 10;
	    }
	    float str = val +  (val < 0.0F ? -sd / sdp : sd / sdp);
	    return vorzeichen * str;
	  }

	  /// <summary>
	  /// The copy gives dest the same elements as src, which the recursive merge needs; afterwards
	  /// dest holds the stable result and src has served as scratch space.
	  /// </summary>
	  public static void mergeSort(object[] src, object[] dest, IComparator comparator)
	  {
	    SystemJava.arraycopy(src, 0, dest, 0, src.Length);
	    mergeSort(src, dest, 0, src.Length, 0, comparator);
	  }

	  /// <summary>
	  /// Sorts only from start to the end and leaves the prefix in place; start is clamped to the
	  /// last index. With start = 2 on five elements, positions 2 to 4 are sorted.
	  /// </summary>
	  public static void mergeSort(object[] src, object[] dest, int start, IComparator comparator)
	  {
	    SystemJava.arraycopy(src, 0, dest, 0, src.Length);
	    if (start >= src.Length) {
	      start = src.Length - 1;
	    }
	    for (int j = 0; j < start; j++) {
	      dest[j] = src[j];
	    }
	    mergeSort(src, dest, start, src.Length, 0, comparator);
	  }

	  /// <summary>
	  /// Sorts dest[low, high) with src as scratch, and src must hold the same elements there,
	  /// shifted by off. Each level swaps the roles of the two arrays: the halves are sorted into
	  /// src, then merged back into dest.
	  /// </summary>
	  public static void mergeSort(object[] src, object[] dest, int low, int high, int off, IComparator comparator)
	  {
	    // Short ranges are sorted in dest by insertion sort; the strict > 0 never moves equal
	    // elements past each other.
	    if (high - low < INSERTIONSORT_THRESHOLD)
	    {
	      for (int j = low; j < high; j++) {
	        for (int m = j; (m > low) && 
	          (comparator.compare(dest[(m - 1)], dest[m]) > 0); m--) {
	          swap(dest, m, m - 1);
	        }
	      }
	      return;
	    }
	    int start = low;
	    int i1 = high;
	    
	    // From here low, mid and high index src, while start and i1 keep the bounds in dest.
	    low += off;
	    high += off;
	    int mid = SystemJava.BitShiftRight(low + high, 1);
	    
	    mergeSort(dest, src, low, mid, -off, comparator);
	    mergeSort(dest, src, mid, high, -off, comparator);
	    
	    int k = start;
	    for (int i = low, j = mid; k < i1; k++) {
	      // On ties (<= 0) the left half wins, so equal elements keep their order; once one half
	      // runs out, the other supplies the rest.
	      if ((j >= high) || ((i < mid) && 
	        (comparator.compare(src[i], src[j]) <= 0))) {
	        dest[k] = src[(i++)];
	      } else {
	        dest[k] = src[(j++)];
	      }
	    }
	  }

	  public static void swap(object[] x, int a, int b)
	  {
	    object t = x[a];
	    x[a] = x[b];
	    x[b] = t;
	  }

	  /// <summary>
	  /// Splits x into 2^i · m with m in [1, 2) using the highest set bit of its integer part, adds
	  /// 2 · i · ln2 for the power and uses the series for m. For x = 10: i = 3, z = 8, and logInt
	  /// gets 1.25. Below 1 the integer part is 0, so the series gets x alone.
	  /// </summary>
	  public static double log(double x)
	  {
	    double ln2 = 0.346573590279973D;
	    int i = findBiggestBitSet((long)x);
	    long z = (1L << i);
	    return 2 * i * ln2 + logInt(x / z);
	  }

	  /// <summary>
	  /// Counts right shifts until x is zero, which for positive x is the index of its highest set
	  /// bit: 8 goes 4, 2, 1, 0 and returns 3. Zero and one return 0; if x stays nonzero after len
	  /// shifts, as a negative x does under &gt;&gt;, the result is 1.
	  /// </summary>
	  public static int findBiggestBitSet(long x)
	  {
	    int len = 32;
	    if (x > 2000000000L) {
	      len = 64;
	    }
	    for (int i = 0; i < len; i++)
	    {
	      x >>= 1;
	      if (x == 0L) {
	        return i;
	      }
	    }
	    return 1;
	  }

	  /// <summary>
	  /// Sums 2(y + y³/3 + … + y¹⁷/17) with y = (x−1)/(x+1), nine terms; for m in [1, 2) from log,
	  /// y stays below 1/3.
	  /// </summary>
	  public static double logInt(double x)
	  {
	    double y = (x - 1.0D) / (x + 1.0D);
	    double x_pow = y; double erg = y * 2.0D;
	    for (int i = 0; i < 8; i++)
	    {
	      x_pow *= y * y;
	      erg += 2.0D / (2.0D * (i + 1) + 1.0D) * x_pow;
	    }
	    return erg;
	  }

	  /// <summary>
	  /// Negative input is inverted at the end. The integer part is built by repeated
	  /// multiplication with E and the fraction goes to expInt, with more terms for larger input;
	  /// −2.5 gives 1 / (e² · exp(0.5)).
	  /// </summary>
	  public static double exp(double x)
	  {
	    int glieder_count = 10;
	    bool negative = false;
	    if (x < 0.0D)
	    {
	      x = -1.0D * x;
	      negative = true;
	    }
	    if (x > 1000.0D) {
	      glieder_count = 21;
	    } else if (x > 100.0D) {
	      glieder_count = 18;
	    } else if (x > 10.0D) {
	      glieder_count = 15;
	    }
	    double val = 1.0;
	    int i_x = (int)x;
	    double x_teil = x - i_x;
	    for (int i = 0; i < i_x; i++) {
	      val *= Math.E;
	    }
	    if (negative) {
	      return 1.0D / (val * expInt(x_teil, glieder_count));
	    }
	    
	    return val * expInt(x_teil, glieder_count);
	  }

	  /// <summary>
	  /// Taylor sum of xⁱ/i! over glieder_count × 10 terms, 100 by default, with power and
	  /// factorial built step by step.
	  /// </summary>
	  public static double expInt(double x, int glieder_count)
	  {
	    double mul = 1.0D;
	    double factorial = 1.0D;
	    double erg = 0.0;
	    for (int i = 0; i < glieder_count * 10; i++)
	    {
	      if (i != 0) {
	        factorial *= i;
	      }
	      erg += mul / factorial;
	      mul *= x;
	    }
	    return erg;
	  }

	  /// <summary>
	  /// Rounds halves away from zero by shifting before the truncating cast: 2.5 gives 3, −2.5
	  /// gives −3, −2.4 gives −2.
	  /// </summary>
	  public static int round(double value)
	  {
	    if (value > 0.0D) {
	      return (int)(value + 0.5D);
	    }
	    return (int)(value - 0.5D);
	  }

	  /// <summary>
	  /// A zero on either side makes the tolerance zero, so only identical values match; 100
	  /// against 100.05 with 0.001 gives a tolerance of 0.1 and matches.
	  /// </summary>
	  public static bool equalsRelative(double d1, double d2, double relativeEpsilon)
	  {
	    // The tolerance scales with the smaller magnitude. Identical values are always equal.
	    return d1 == d2 || Equals(d1, d2, MathJava.min(absDouble(d1), absDouble(d2)) * relativeEpsilon);
	  }
	  
	  /// <summary>
	  /// The difference must be strictly below epsilon, so an epsilon of 0 matches nothing, not
	  /// even equal values.
	  /// </summary>
	  public static bool Equals(double d1, double d2, double epsilon) {
	    d2 -= d1;
	    if (d2 < 0.0D) {
	      d2 = -1.0D * d2;
	    }
	    return d2 < epsilon;
	  }

	  public static bool withinEpsilon(double val)
	  {
	    return (-EPSILON_DOUBLE <= val) && (val <= EPSILON_DOUBLE);
	  }
	}
}
