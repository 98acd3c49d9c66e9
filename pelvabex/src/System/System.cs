/*
 * Extension methods and small classes that give built-in .NET types the lowercase method names
 * used elsewhere in the program. They cover value accessors on double, float, int and bool,
 * stack-trace printing and message text on exceptions, and the raw offset of a time zone. The
 * double checks forward to Double.IsInfinity and Double.IsNaN. RuntimeJava hands out one shared
 * instance that is created lazily under a lock, and out2 and err print lines to the console.
 */
using System;


namespace System
{
    public static class DoubleEx
    {
        public static double doubleValue(this double val) { return val; }

        /// <summary>
        /// The cast truncates toward zero, so 2.9 gives 2 and -2.9 gives -2; NaN or values outside
        /// the int range give an unspecified result in an unchecked context.
        /// </summary>
        public static int intValue(this double val) { return (int)val; }

        public static bool isInfinite(this double val) { return Double.IsInfinity(val); }

        public static bool isNaN(this double val) { return Double.IsNaN(val); }

    }

    public static class FloatEx
    {
        public static float floatValue(this float fl) { return fl; }
    }

    public static class IntegerEx
    {
        public static int intValue(this int i) { return i; }
    }

    public static class BoolEx
    {
        public static bool booleanValue(this bool b) { return b; }
    }

    public static class ExceptionEx
    {
        public static void printStackTrace(this Exception e)
        {
            Console.WriteLine(e.ToString());
        }

        /// <summary>
        /// Replaces every occurrence of "java" in the message with "valderen".
        /// </summary>
        public static string getMessage(this Exception e) { return e.Message.Replace("java", "valderen"); }
    }

    public static class TimeZoneEx
    {
        public static Int32 getRawOffset(this TimeZone zone)
        {
            // Uses the offset at the current moment with any daylight saving shift removed, giving
            // the raw offset. For example, UTC+2 gives 7200000.
            DateTime now = DateTime.Now;
            TimeSpan offset = zone.GetUtcOffset(now);
            if (zone.IsDaylightSavingTime(now))
            {
                offset -= zone.GetDaylightChanges(now.Year).Delta;
            }
            return (int)offset.TotalMilliseconds;
        }
    }

    public class RuntimeJava
    {
        private static RuntimeJava current;

        public static RuntimeJava getRuntime()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each creating one.
            if (current == null)
            {

                lock (typeof(RuntimeJava))
                {

                    if (current == null)
                    {
                        current = new RuntimeJava();
                    }
                }
            }

            return current;
        }

        public long freeMemory() { return 0; }  // ME
        public long totalMemory() { return 0; } // ME
    }
}

namespace System
{
    /// <summary>
    /// err inherits the static println, so err.println(s) writes to standard output, the same as
    /// out2.println.
    /// </summary>
    public class err : out2
    {
    }

    public class out2
    {
        public static void println(String str)
        {
            Console.WriteLine(str);
        }
    }
}
