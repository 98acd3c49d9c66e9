using java.util;
using java.lang;
using javax.microedition.lcdui;
using java.io;
using System.JavaEmul;

namespace pelvabex.util {
    /// <summary>
    /// Math routines built only on sqrt, floor and ceil, for platforms without full trigonometric,
    /// log and exp support.
    /// </summary>
    public class MathUtil : java.lang.ObjectJava {
        public const double sq2p1 = 2.414213562373095;
        public const double sq2m1 = 0.41421356237309503;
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
        public const int INSERTIONSORT_THRESHOLD = 7;

        /**  * Returns the arc tangent of an angle given in the range -pi/8 

        to pi/8. * @param arg the argument in the range -pi/8 to pi/8 * @return e.g. 
		 * mxatan( -0.2076 ) = -0.2005077
		 */
        public static double mxatan(double arg) {
            // Rational polynomial in arg squared. 896.7859740366387 is written out as both p0 and
            // q0, so the ratio tends to 1 and the result tends to arg as arg approaches 0.
            double a = arg * arg;
            double b = (((p4 * a + p3) * a + p2) * a + p1) * a + 896.7859740366387;
            b /= ((((a + q4) * a + q3) * a + q2) * a + q1) * a + 896.7859740366387;
            return b * arg;
        }

        /**  * Reduce the angle to a range where atan(x) can be calculated with 

		 * mxatan(x). - pi/8 >= arg > pi/8 : x = arg -pi/4 <= arg <= -pi/8: x = 
		 * ((arg - pi/4) / (arg + pi/4)) arg > pi/8 : x = ((arg - pi/4) / (arg + 
		 * pi/4)) */
        public static double msatan(double arg) {
            // sq2m1 is tan(pi/8) and sq2p1 is tan(3pi/8). Each branch maps arg into the small
            // range mxatan expects. Values above sq2p1 use atan(x) = pi/2 - atan(1/x), and middle
            // values use atan(x) = pi/4 + atan((x-1)/(x+1)). Callers must pass arg >= 0.
            if (arg < sq2m1) return mxatan(arg);
            else if (arg > sq2p1) return PIO2 - mxatan(1d / arg);
            else return 0.7853981633974483 + mxatan((arg - 1d) / (arg + 1d));
        }

        /*  * Returns the arc tangent of an angle given in the range -pi/2 to 
		 * pi/2. * @param arg the argument in the range -1 to 1. * @return 
		 * atan(arg) */
        public static double atan(double arg) {
            // Uses atan(-x) = -atan(x) so that msatan only ever receives a non-negative argument.
            if (arg > 0d) return msatan(arg);
            else return -msatan(-arg);
        }

        /*  * Returns the angle of a polar coordinate.  * This method computes 
		 * the phase theta by     * computing an arc tangent of y/x in the range 
		 * of -pi to pi. * @param arg1 the ordinate coordinate * @param arg2 the 
		 * abscissa coordinate * @return the phase interval -pi <= return <= pi  */
        public static double atan2(double arg1, double arg2) {
            // True when arg2 is zero or too small to change arg1 in double precision. The result
            // is then straight up or down, and the division by arg2 is never made.
            if (arg1 + arg2 == arg1) {
                if (arg1 >= 0d) return PIO2;
                else return -1.5707963267948966;
            } else {
                arg1 = atan(arg1 / arg2);
                // atan(y/x) only covers -pi/2..pi/2. For x < 0 the result is shifted by pi into
                // the left half-plane, keeping it within -pi..pi.
                if (arg2 < 0d) {
                    if (arg1 <= 0d) return arg1 + 3.141592653589793;
                    else return arg1 - 3.141592653589793;
                } else return arg1;
            }
        }

        /*  * Returns the arc sine of an angle, in the range of -pi/2 through 
		 * pi/2.  * @param arg	an angle, -1 <= arg <= 1 * @return the value of 
		 * the arc sine of the argument, that means the angle whose sine value is 
		 * arg in radians  */
        public static double asin(double arg) {
            double argSinus;
            int sign = 0;
            if (arg < 0d) {
                arg = -arg;
                sign++;
            }
            // Values outside -1..1 give NaN. Only the upper bound is tested, because the sign was
            // already folded away.
            if (arg > 1d) {
                return double.NaN;
            }
            argSinus = System.MathJava.sqrt(1d - arg * arg);
            // Near 1 the cosine term approaches 0, so the complementary form is used instead. At
            // arg = 1 this gives atan(0) and so exactly pi/2, with no division by zero.
            if (arg > 0.7) {
                argSinus = PIO2 - atan(argSinus / arg);
            }
            else {
                argSinus = atan(arg / argSinus);
            }
            if (sign > 0) {
                argSinus = -argSinus;
            }
            return argSinus;
        }

        /** * Returns the arc cosine of an angle, in the range of 0.0 through pi. 

   * This method computes the value of the arc cosine with the help 
	 * of the asin() method.  For arguments bigger than 1 or smaller 
	 * than -1 respectively NaN is returned.  
	 * * @param arg	an angle, -1 <= arg <= 1  * @return the arc cosine value of an angle 
	 
   */
        public static double acos(double arg) {
            if ((arg > 1d) || (arg < -1d))
                return double.NaN;
            else
                return PIO2 - asin(arg);
        }

        /** Rounds the float */
        public static int toInt(double v) {
            // Rounds halves upward. 2.5 gives 3, and -2.5 gives -2 because floor is -3 and the
            // remainder is 0.5.
            double fa = MathJava.floor(v);
            if (v - fa >= 0.5) {
                return (int)MathJava.ceil(v);
            } else
                return (int)fa;
        }

        public static int absInt(int v) {
            if (v < 0) {
                return (-1) * v;
            }
            return v;
        }

        public static double absDouble(double v) {
            if (v < 0) {
                return (-1.0) * v;
            }
            return v;
        }

        /** Doesnt square */
        public static int calcDis(int x1, int y1, int x2, int y2) {
            // Returns the squared distance, with no square root. It is capped at 2000000000 so the
            // int cast cannot overflow.
            long xyDis = x1 - x2;
            long yDis = y1 - y2;
            long xyDis2 = xyDis * xyDis + yDis * yDis;
            if (xyDis2 > 2000000000L) {
                return 2000000000;
            }
            return (int)xyDis2;
        }

        public static bool checkLowerDis(int x1, int y1, int x2, int y2,
                                                      int maxDis) {
            // Compares squares against each other, so no square root is needed. maxDis * maxDis is
            // computed in int.
            return (maxDis * maxDis) >= calcDis(x1, y1, x2, y2);
        }

        public static void transferEntries(VectorNS src, VectorNS dst) {
            int size = src.size();
            object[] o = src.getAllElements();
            for (int i = 0; i < size; i++) {
                dst.addElement(o[i]);
            }
        }

        /**
         * Parses a double value without rounding.
         */
        public static double parseDouble(string d) {
            // The sign is removed first, so the integer and fraction parts are both parsed as
            // non-negative and combined at the end.
            int sign = 1;
            if (StringEx.Length(d) > 0) {
                if (StringEx.charAt(d, 0) == '-') {
                    sign = -1;
                    d = StringEx.substring(d, 1);
                }
            }

            int pos = StringEx.indexOf(d, '.');
            if (pos < 0) {
                return sign * IntegerJava.parseInt(d);
            } else {
                int cnt = StringEx.Length(d) - pos;
                string iStr = StringEx.substring(d, 0, pos);
                double iPart = IntegerJava.parseInt(iStr);

                // At most 9 fraction digits are kept, so both the fraction and k = 10^cnt fit in
                // an int. Extra digits are cut off, not rounded. Example: "-12.05" gives iPart 12,
                // dPart 5, k 100, and so -12.05.
                if (cnt > 9) {
                    iStr = StringEx.substring(d, pos + 1, pos + 10);
                    cnt = 9;
                } else {
                    iStr = StringEx.substring(d, pos + 1);
                    cnt--;
                }
                double dPart = IntegerJava.parseInt(iStr);
                int k = 1;
                for (; cnt > 0; cnt--)
                    k *= 10;
                return sign * (iPart < 0 ? iPart - dPart / k : iPart + dPart / k);
            }
        }

        public static float parseFloat(string d) {
            int sign = 1;
            if (StringEx.Length(d) > 0) {
                if (StringEx.charAt(d, 0) == '-') {
                    sign = -1;
                    d = StringEx.substring(d, 1);
                }
            }

            int pos = StringEx.indexOf(d, '.');
            if (pos < 0) {
                // Same steps as parseDouble, but the arithmetic is done in float.
                return sign * IntegerJava.parseInt(d);
            } else {
                int cnt = StringEx.Length(d) - pos;
                string iStr = StringEx.substring(d, 0, pos);
                float iPart = IntegerJava.parseInt(iStr);

                if (cnt > 9) {
                    iStr = StringEx.substring(d, pos + 1, pos + 10);
                    cnt = 9;
                } else {
                    iStr = StringEx.substring(d, pos + 1);
                    cnt--;
                }
                float dPart = IntegerJava.parseInt(iStr);
                int k = 1;
                for (; cnt > 0; cnt--)
                    k *= 10;
                return sign * (iPart < 0 ? iPart - dPart / k : iPart + dPart / k);
            }
        }

        public static void mergeSort(object[] src, object[] dest, IComparator comparator) {
            // dest starts as a copy of src. The sorted result ends up in dest, and src is used as
            // scratch space.
            SystemJava.arraycopy(src, 0, dest, 0, src.Length);
            mergeSort(src, dest, 0, src.Length, 0, comparator);
        }

        public static void mergeSort(object[] src, object[] dest, int start, IComparator comparator) {
            SystemJava.arraycopy(src, 0, dest, 0, src.Length);
            // Only the range from start to the end is sorted. Elements before start keep their
            // original order.
            if (start >= src.Length) {
                start = src.Length - 1;
            }
            for (int i = 0; i < start; i++) {
                dest[i] = src[i];
            }
            mergeSort(src, dest, start, src.Length, 0, comparator);
        }

        /**  
	* Merge sort.
         * Src array is destroyed.  
	 */
        public static void mergeSort(object[] src, object[] dest, int low, int high, int off, IComparator comparator) {
            // Each recursion level swaps the roles of src and dest, so the sorted halves end up in
            // src, ready to be merged into dest. off shifts indices between the two arrays.
            int length = high - low;
            int i, p, q;

            // Runs shorter than 7 elements are insertion-sorted directly in dest.
            if (length < INSERTIONSORT_THRESHOLD) {
                for (i = low; i < high; i++) {
                    for (int j = i; j > low; j--) {
                        if (comparator.compare(dest[j - 1], dest[j]) > 0) {
                            swap(dest, j, j - 1);
                        } else {
                            break;
                        }
                    }
                }
                return;
            }

            int destLow = low;
            int destHigh = high;
            low += off;
            high += off;
            int mid = SystemJava.BitShiftRight(low + high, 1);
            mergeSort(dest, src, low, mid, -off, comparator);
            mergeSort(dest, src, mid, high, -off, comparator);

            for (
                i = destLow, p = low, q = mid; i < destHigh; ++i) {
                // When elements compare equal, <= takes the left one first, so the merge keeps
                // equal elements in their original order.
                if (q >= high || (p < mid && comparator.compare(src[p], src[q]) <= 0))
                    dest[i] = src[p++];
                else
                    dest[i] = src[q++];
            }
        }

        public static void swap(object[] x, int a, int b) {
            object t = x[a];
            x[a] = x[b];
            x[b] = t;
        }

        public static double log(double x) {
            // This constant is ln(2)/2; it is multiplied by 2*splits. x is split as 2^splits times
            // a value in 1..2. Example: log(8) gives splits 3, so 6*0.3466 = 2.079, plus logInt(1)
            // = 0.
            double ln2 = 0.346573590279973;
            int splits = findBiggestBitSet((long)x);
            long low = 1L << splits;
            return (2 * splits * ln2) + logInt(x / low);
        }

        public static int findBiggestBitSet(long x) {

            // Returns the index of the highest set bit: 0 for x of 0 or 1, and 3 for 8. The 64-bit
            // loop is only used for large values.
            int length = 32;
            if (x > 2000000000) length = 64;
            for (
                int i = 0; i < length; i++) {
                x = x >> 1;
                if (x == 0)
                    return i;
            }
            return 1;
        }

        public static double logInt(double x) {
            // Series for ln(x) = 2*atanh((x-1)/(x+1)), using 9 odd terms. It converges quickly for
            // x in 1..2.
            double dev = (x - 1) / (x + 1);

            double z = dev;
            double sum = dev * 2;
            for (
                int i = 0; i < 8; i++) {
                z *= (dev * dev);
                sum += (2.0 / ((2 * (i + 1) + 1))) * z;
            }
            return sum;
        }

        /**  Liefert den Wert der(begrenzten) e-Reihe fuer einen Parameter x.  */
        public static double exp(double x) {
            bool neg = false;
            if (x < 0) {
                x = (-1.0) * x;
                neg = true; // x<0
            }

            int glieder_count = 10;
            if (x > 1000) {
                glieder_count = 21;
            } else if (x > 100) {
                glieder_count = 18;
            } else if (x > 10) {
                glieder_count = 15;
            }

            double expE = 1;
            // e^x is split as e^(integer part) times e^(fraction). The integer part is built by
            // repeated multiplication, so the time taken grows with x.
            int y = (int)x;
            for (
                int i = 0; i < y; i++) {
                expE *= 2.718281828459045;
            }

            // Negative input uses e^-x = 1/e^x.
            if (neg)
                return 1.0 / (expE * expInt((x - y), glieder_count));
            else
                return expE * expInt(x - y, glieder_count);

        }

        /** Liefert den Wert der(begrenzten) e-Reihe fuer einen Parameter x. */
        public static double expInt(double x, int glieder_count) {
            double a = 1.0;
            double b = 1.0;
            double summe = 0.0;
            // Taylor series for e^x, running glieder_count*10 terms, with b holding i!.
            for (
                int i = 0; i < (glieder_count * 10); i++) {
                if (i != 0)
                    b = b * i;
                summe = summe + (a / b);
                a = a * x;
            }
            return summe;
        }

        /** rounds <code>value</code> */
        public static int round(double value) {
            // Rounds halves away from zero: 2.5 gives 3 and -2.5 gives -3.
            if (value > 0)
                return (int)(value + 0.5);
            else
                return (int)(value - 0.5);
        }
    }
}
