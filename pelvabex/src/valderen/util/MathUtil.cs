using System;

namespace valderen.util
{
using System;

/// <summary>
/// Convenient class providing some math and util functions.
/// </summary>
public class MathUtil : java.lang.ObjectJava {

//  for fast and exact double-computation of various kinds
// comes from fdlibm and its modificatios for java1.2

//  Constants:
	/// <summary>
	/// defines maximum float difference (used in isGreaterByEpsilon() and isLowerByEpsilon()).
	/// </summary>
	public const double EPSILON_DOUBLE = 0.000001;
	/// <summary>
	/// sq2p1 is 1 + sqrt(2) and sq2m1 is sqrt(2) - 1; msatan uses them as the bounds of its three
	/// argument ranges.
	/// </summary>
	public const double sq2p1 = 2.414213562373095;
	public const double sq2m1 = 0.41421356237309503;
	/// <summary>
	/// Numerator and denominator coefficients of the rational approximation that mxatan evaluates;
	/// p0 equals q0, so the result tends to arg as arg approaches 0.
	/// </summary>
	public const double p4 = 16.15364129822302;
	public const double p3 = 268.42548195503974;
	public const double p2 = 1153.029351540485;
	public const double p1 = 1780.406316433197;
	public const double p0 = 896.7859740366387;
	public const double q4 = 58.95697050844462;
	public const double q3 = 536.2653740312153;
	public const double q2 = 1666.7838148816338;
	public const double q1 = 2079.33497444541;
	public const double q0 = 896.7859740366387;
	public const double PIO2 = 1.5707963267948966;
	public const double nan = double.NaN;

	/// <summary>
	/// Exchanges the bit groups selected by mask with the groups shift bits above them. The
	/// &gt;&gt; is arithmetic, but masking after the shift drops the copied sign bits.
	/// </summary>
	public static long swapblock(long a, long mask, int shift)
	{
		long b = (a & mask);
		long c = (a ^ b);
		return (b << shift) | ((c >> shift) & mask);
	}

	/// <summary>
	/// Reverses the byte order of a long in three passes: 32-bit halves, then 16-bit quarters, then
	/// single bytes.
	/// </summary>
	public static long endianswap(long a)
	{
		a = swapblock(a, 0x00000000ffffffffL, 32);
		a = swapblock(a, 0x0000ffff0000ffffL, 16);
		a = swapblock(a, 0x00ff00ff00ff00ffL, 8);
		return a;
	}

//  mxatan and satan are necessary components for atan and atan2
	public static double mxatan(double arg) {
		double argsq;
		double value;
		argsq = arg * arg;
		value = ((((p4 * argsq + p3) * argsq + p2) * argsq + p1) * argsq + p0);
		value = value / (((((argsq + q4) * argsq + q3) * argsq + q2) * argsq + q1) * argsq + q0);
		return value * arg;
	}

	/// <summary>
	/// Expects a non-negative arg. Each branch reduces it so that mxatan only sees values of at
	/// most about 0.414. For example, arg = 1 takes the middle branch and gives PIO2/2 + mxatan(0),
	/// which is pi/4.
	/// </summary>
	public static double msatan(double arg) {
		if (arg < sq2m1)
		return MathUtil.mxatan(arg);
		else if (arg > sq2p1)
			return PIO2 - mxatan(1 / arg);
		else
			return PIO2 / 2 + mxatan((arg - 1) / (arg + 1));
	}

	/// <summary>
	/// Uses atan(-x) = -atan(x), so msatan always gets a non-negative value.
	/// </summary>
	public static double atan(double arg) {
		if (arg > 0)
			return msatan(arg);
		return -msatan(-arg);
	}

	public static double atan2(double arg1, double arg2) {
		// True when arg2 is zero or negligible next to arg1, where the ratio would overflow or be
		// meaningless. This returns +-pi/2 even when both arguments are 0.
		if ((arg1 + arg2) == arg1) {
			if (arg1 >= 0)
				return PIO2;
			else
				return -PIO2;
		}

		arg1 = atan(arg1 / arg2);

		// Moves the principal atan value into the left half-plane. For example, atan2(1, -1) gives
		// -pi/4 + pi = 3pi/4.
		if (arg2 < 0) {
			if (arg1 <= 0)
				return arg1 + Math.PI;
			else
				return arg1 - Math.PI;
		}
		return arg1;
	}

//  asin and acos are also necessary
	public static double asin(double arg) {
		int sign;
		double temp;

		sign = 0;
		if (arg < 0) {
			arg = -arg;
			sign++;
		}
		if (arg > 1)
			return MathUtil.nan;

		// Above 0.7, temp/arg is used instead of arg/temp so the ratio stays bounded as arg
		// approaches 1, where temp approaches 0.
		temp = (System.MathJava.sqrt(1 - arg * arg));
		if (arg > 0.7)
			temp = PIO2 - atan(temp / arg);
		else
			temp = atan(arg / temp);

		if (sign > 0)
			temp = -temp;
		return temp;
	}

	public static double acos(double arg) {
		if (arg > 1 || arg < -1)
			return MathUtil.nan;

		return (PIO2 - asin(arg));
	}
//==========================================================

	public static int toInt(double v) {
		// Rounds half up. For example, 2.5 gives 3 and -2.5 gives -2, because -2.5 - (-3) = 0.5
		// triggers ceil.
		double floorV = System.MathJava.floor(v);
		if (v - floorV >= 0.5)
			return (int) System.MathJava.ceil(v);
		return (int) floorV;
	}


	public static int absInt(int v) {
		if (v < 0)
			return -1 * v;
		return v;
	}

	public static double absDouble(double v) {
		if (v < 0)
			return -1 * v;
		return v;
	}

//  is the squared distance
	public static int calcDis(int x1, int y1, int x2, int y2) {
		// Differences are computed in int and only then widened, so coordinates far enough apart
		// can overflow before the long is formed.
		long dX = x1 - x2;
		long dY = y1 - y2;
		long squared = dX * dX + dY * dY;
		// Clamps to 2,000,000,000 so the squared distance still fits in an int.
		if (squared > 2000000000L)
			return 2000000000;
		return (int) squared;
	}

	public static int max(int v1, int v2) {
		if (v1 > v2)
			return v1;
		return v2;
	}

	public static int max(int v1, int v2, int v3) {
		if (v1 >= v2 && v1 >= v3)
			return v1;
		else if (v2 >= v1 && v2 >= v3)
			return v2;
		return v3;
	}

/// <summary>
/// checks for the distance (internal version: checks with temp*temp >= dis).
/// </summary>
	public static bool checkLowerDis(int x1, int y1, int x2, int y2, int maxDis) {
		// maxDis * maxDis is an int product and overflows for maxDis above 46340.
		return maxDis * maxDis >= MathUtil.calcDis(x1, y1, x2, y2);
	}

	public static void transferEntries(pelvabex.util.VectorNS src, pelvabex.util.VectorNS dst) {
		int srcSize = src.size();
		object[] srcE = src.getAllElements();
		for (int i=0; i < srcSize; i++) {
			dst.addElement(srcE[i]);
		}
	}

	/// <summary>
	/// Parses a plain decimal without an exponent. Only the first 9 fraction digits are kept, so
	/// the fraction fits int.Parse. For example, "-1.25" gives signum -1, before 1, after 25,
	/// divider 100, and the result -1.25.
	/// </summary>
	public static double parseDouble(string d) {
		int signum = 1;

		//check negative
		if (StringEx.Length(d) > 0 && StringEx.charAt(d, 0) == '-') {
			signum = -1;
			d = StringEx.substring(d, 1);
		}

		int point = StringEx.indexOf(d, '.');
		if (point < 0)
			return signum * java.lang.IntegerJava.parseInt(d);

		  // This is the fraction length + 1, counting the dot. The else branch subtracts the dot;
		  // the > 9 branch sets the count to 9 directly.
		  int lenAfterDot = StringEx.Length(d) - point;
		  string strDigits = StringEx.substring(d, 0, point);
		  double before = java.lang.IntegerJava.parseInt(strDigits);
		  if (lenAfterDot > 9) {
		strDigits = StringEx.substring(d, point + 1, point + 1 + 9);
		lenAfterDot = 9;
		  } else {
		strDigits = StringEx.substring(d, point + 1);
		 lenAfterDot--;
		  }

		  double after = java.lang.IntegerJava.parseInt(strDigits);

		  int divider = 1;
		  for (; lenAfterDot > 0; lenAfterDot--)
		divider *= 10;

		return signum * (before < 0 ? before - after / divider : before + after / divider);
	}

	/// <summary>
	/// Same algorithm as parseDouble, but the arithmetic is in float.
	/// </summary>
	public static float parseFloat(string d) {
		int signum = 1;

		//check negative
		if (StringEx.Length(d) > 0 && StringEx.charAt(d, 0) == '-') {
			signum = -1;
			d = StringEx.substring(d, 1);
		}

		int point = StringEx.indexOf(d, '.');
		if (point < 0)
			return signum * java.lang.IntegerJava.parseInt(d);

		int lenAfterDot = StringEx.Length(d) - point;
		string strDigits = StringEx.substring(d, 0, point);
		float before = java.lang.IntegerJava.parseInt(strDigits);
		if (lenAfterDot > 9) {
			strDigits = StringEx.substring(d, point + 1, point + 1 + 9);
			lenAfterDot = 9;
		} else {
			strDigits = StringEx.substring(d, point + 1);
			lenAfterDot--;
		}

		float after = java.lang.IntegerJava.parseInt(strDigits);

		int divider = 1;
		for (; lenAfterDot > 0; lenAfterDot--)
			divider *= 10;

		return signum * (before < 0 ? before - after / divider : before + after / divider);
	}

	/// <summary>
	/// dest is filled from src first because the recursive sort reads its input from dest. Sorting
	/// is stable, since ties take the left element.
	/// </summary>
	public static void mergeSort(object[] src, object[] dest, pelvabex.util.IComparator comparator) {
		SystemJava.arraycopy(src, 0, dest, 0, src.Length);
		MathUtil.mergeSort(src, dest, 0, src.Length, 0, comparator);
	}

	public static void mergeSort(object[] src, object[] dest, int start, pelvabex.util.IComparator comparator) {
		SystemJava.arraycopy(src, 0, dest, 0, src.Length);
		// An empty array makes start equal -1. Elements before start are copied unchanged, and
		// only [start, length) gets sorted.
		if (start >= src.Length)
			start = src.Length - 1;
		for (int i = 0; i < start; i++)
			dest[i] = src[i];
		MathUtil.mergeSort(src, dest, start, src.Length, 0, comparator);
	}

	/// <summary> Src is the source array that starts at index 0.
	/// Dest is the (possibly larger) array destination with a possible offset.
	/// low is the index in dest to start sorting.
	/// high is the end index in dest to end sorting.
	/// off is the offset to generate corresponding low, high in src. </summary>

	public static void mergeSort(object[] src,
			object[] dest,
			int low,
			int high,
			int off,
			pelvabex.util.IComparator comparator) {
		int length = high - low;

		// Insertion sort on smallest arrays.
		if (length < INSERTIONSORT_THRESHOLD) {
			for (int i = low; i < high; i++)
		for (int j = i; j > low && comparator.compare(dest[j - 1], dest[j]) > 0; j--)
			MathUtil.swap(dest, j, j - 1);
			return;
		}

		// Recursively sort halves of dest into src.
		int destLow = low;
		int destHigh = high;
		low += off;
		high += off;
		int mid = SystemJava.BitShiftRight(low + high, 1);
		// src and dest swap roles at each level. That is why both arrays must start with the same
		// contents.
		MathUtil.mergeSort(dest, src, low, mid, -off, comparator);
		MathUtil.mergeSort(dest, src, mid, high, -off, comparator);

		// Merge sorted halves (now in src) into dest
		for (int i = destLow, p = low, q = mid; i < destHigh; i++) {
			if (q >= high || (p < mid && comparator.compare(src[p], src[q]) <= 0))
		dest[i] = src[p++];
			else
				dest[i] = src[q++];
		}
	}

	/// <summary> Swaps x[a] with x[b].</summary>
	public static void swap(object[] x, int a, int b) {
		object t = x[a];
		x[a] = x[b];
		x[b] = t;
	}

//  log natural
	/// <summary>
	/// Make use of the constant-time early termination clause.
	/// </summary>
	public static double log(double x) {
		// This constant is ln(2)/2, which is why it is doubled below. For example, x = 8 gives bit
		// 3, so 2*3*0.3466 + ln(1), about 2.079.
		double ln2 = 0.346573590279973;
		// 2x doesn't make any sense
		int biggestBitSet = findBiggestBitSet((long) x);
		long maxRepFactor = 1L << biggestBitSet;
		return 2 * biggestBitSet * ln2 + logInt(x / maxRepFactor);
	}

	/// <summary>
	/// Very fast (constant-time) function for finding the biggest bit/bool set in a given long.
	/// </summary>
	public static int findBiggestBitSet(long x) {
		int maxbit = 32;
		if (x > 2000000000L)
			maxbit = 64;
		// Returns the index of the highest set bit of a positive value. Values that need more than
		// maxbit shifts, including negative values, fall through to 1.
		for (int i = 0; i < maxbit; i++) {
			x = x >> 1;
			if (x == 0)
				return i;
		}
		return 1;
	}

//  log (internal use log())
	public static double logInt(double x) {
		// Uses the series ln(x) = 2 * sum of y^(2k+1)/(2k+1) with y = (x-1)/(x+1), cut off at 9
		// terms. It converges fastest for x near 1, which log() arranges by scaling x into [1, 2).
		double oldence = (x - 1) / (x + 1);
		double erg;
		double yArgument = oldence;
		erg = oldence * 2;
		for (int i = 0; i < 8; i++) {
			oldence *= yArgument * yArgument;
			erg += 2.0 / (2.0 * (i + 1) + 1.0) * oldence;
		}
		return erg;
	}
//  exp (approx.)
//  x<0 -> 1/exp(-x)
	public static double exp(double x) {
		bool smallerNull = false;
		double erg;

		if (x < 0) {
			x *= -1;
			smallerNull = true;
		}
		int sumX = 10;
		if (x > 1000)
			sumX = 21;
		else if (x > 100)
			sumX = 18;
		else if (x > 10)
			sumX = 15;

		erg = 1;
		// The integer part is formed by repeated multiplication by e, so the cost grows linearly
		// with x. The fraction is handled by the expInt series.
		int mulCount = (int) x;
		for (int i = 0; i < mulCount; i++)
			erg *= Math.E;

		if (smallerNull)
			return 1 / (erg * MathUtil.expInt(x - (int) x, sumX));

		return erg * MathUtil.expInt(x - (int) x, sumX);
	}
//  exp (internal). exp without x^2.
	/// <summary>
	/// exp (approx.) called from exp() to make calculations for fixpoint numbers much easier.
	/// </summary>
	public static double expInt(double x, int glieder_count) {
		double temp = 1.0;
		double temp2 = 1.0;
		double erg = 0;
		// Runs glieder_count * 10 terms, so 100 to 210 of them. The factorial in temp2 can
		// overflow to infinity, which drives the remaining terms to 0.
		for (int i = 0; i < (glieder_count * 10); i += 1) {
			if (i != 0)
				temp2 *= i;
			erg += temp / temp2;
			temp *= x;
		}
		return erg;
	}
//  round
	public static int round(double value) {
		if (value > 0) {
			// Rounds half away from zero. For example, 2.5 gives 3 and -2.5 gives -3.
			return (int) (value + 0.5);
		}
		else {
			return (int) (value - 0.5);
		}
	}


/// <summary>
/// <p>Compares the given double values <code>d1</code> and <code>d2</code> with respect 
/// to the maximum float difference <code>epsilon</code>.</p>
/// 
/// <p>That means, when d1=10, d2=11 and epsilon=1.0, this method returns <code>true</code>.</p>
/// 
/// <p>Note: when comparing 10.0999999 with 10.10000001 and epsilon=0.1, the method may return
/// <code>false</code> due to the floating-point arithmetic +inaccuracy.
/// </summary>
	public static bool equalsRelative(double d1, double d2, double relativeEpsilon) {
		// The tolerance scales with the smaller magnitude. Identical values are always equal.
		return d1 == d2 || MathUtil.Equals(d1, d2, System.MathJava.min(absDouble(d1), absDouble(d2)) * relativeEpsilon);
	}


/// <summary>
/// <p>Compares the given double values <code>d1</code> and <code>d2</code> with respect
/// to the maximum float difference <code>epsilon</code>.
/// </summary>
	public static bool Equals(double d1, double d2, double epsilon) {
		double diff = d2 - d1;
		if (diff < 0) {
			diff *= -1;
		}
		// A strict comparison, so a difference exactly equal to epsilon counts as not equal.
		return diff < epsilon;
	}

/// <summary>
/// Returns true if the given value is between -EPSILON_DOUBLE and EPSILON_DOUBLE.
/// </summary>
	public static bool withinEpsilon(double val) {
		return (-1 * EPSILON_DOUBLE <= val && val <= EPSILON_DOUBLE);
	}

//--------------------------------------------------------------------------------------
// merge sort
//--------------------------------------------------------------------------------------

	public const int INSERTIONSORT_THRESHOLD = 7;
}
}
