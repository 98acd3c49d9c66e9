using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace System {
    public static class SystemJava {
        /// <summary>
        /// Each writer is a separate ConsoleJava, and both print through Console, so err output
        /// also lands on standard output.
        /// </summary>
        public static ConsoleJava out2 { get { return _out2; } }
        static ConsoleJava _out2 = new ConsoleJava();
        public static ConsoleJava err { get { return _err; } }
        static ConsoleJava _err = new ConsoleJava();

        /// <summary>
        /// Only microedition.platform is known; every other name yields null.
        /// </summary>
        public static string getProperty(string propname) {
            if (propname == "microedition.platform")
                return "iPhone";
            return null;
        }

        public static long currentTimeMillis() {
            // Milliseconds since the Java epoch (UTC).
            return (DateTime.UtcNow - java.util.Date.JavaEpoch).Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Converting to UTC first makes a local and a UTC DateTime for the same instant give the
        /// same count. The division drops any partial millisecond.
        /// </summary>
        public static long toJaveTime(DateTime dt) {
            return (dt.ToUniversalTime() - java.util.Date.JavaEpoch).Ticks / TimeSpan.TicksPerMillisecond;
        }

        public static void gc() {
        }

        /// <summary>
        /// Array.Copy behaves as if through a temporary copy when source and destination overlap.
        /// Non-array arguments fail the casts.
        /// </summary>
        public static void arraycopy(object src, int srcPos, object dest, int destPos, int length) {
            Array srcArray = (Array)src;
            Array destArray = (Array)dest;
            Array.Copy(srcArray, srcPos, destArray, destPos, length);
        }

        /// <summary>
        /// Returns null, not an empty array, when size1 is zero or less. Every row stays null when
        /// size2 is zero or less. ArrayInit&lt;int&gt;(2, 3) gives two rows of three zeros.
        /// </summary>
        public static ArrayType[][] ArrayInit<ArrayType>(int size1, int size2) {
            if (size1 <= 0)
                return null;
            ArrayType[][] ret = new ArrayType[size1][];
            if (size2 > 0) {
                for (int i = 0; i < size1; i++) {
                    ret[i] = new ArrayType[size2];
                }
            }
            return ret;
        }

        /// <summary>
        /// Shifting the unsigned form fills with zeros, so -8 shifted by 1 gives 2147483644.
        /// </summary>
        public static int BitShiftRight(int value, int digits) {
            return (int)((uint)value >> digits);
        }

        public static long BitShiftRight(long value, int digits) {
            return (long)((ulong)value >> digits);
        }

        class WatchEntry {
            public long StartTimeStamp = 0;
            public string Name;
            public long Duration;
            /// <summary>
            /// Sums only direct children.
            /// </summary>
            public long DurationChilds {
                get {
                    long ret = 0;
                    Watches.ForEach(w => ret += w.Duration);
                    return ret;
                }
            }
            public List<WatchEntry> Watches = new List<WatchEntry>();

            public override string ToString() {
                string childInfo = "";
                if (Watches.Count > 0)
                    childInfo = " / " + toFormatedMillis(DurationChilds);
                return Name + ": " + toFormatedMillis(Duration) + childInfo;
            }

            /// <summary>
            /// Reads the input as 100 ns ticks, so 25000 becomes 2.5 ms and prints as 2.5000.
            /// </summary>
            public static string toFormatedMillis(long ticks) {
                return String.Format("{0:0.0000}", toMillis(ticks));
            }

            static double toMillis(long ticks) {
                return ticks / 10000.0;
            }
        }

        static WatchEntry RootWatch = new WatchEntry() { Name = "Root" };
        static WatchEntry CurrentWatch;

        public static object MeasureBegin(string name) {
            var stopWatch = new Stopwatch();
            var prevCurrent = CurrentWatch;
            var watch = new WatchEntry() { Name = name };
            watch.StartTimeStamp = DateTime.Now.Ticks;
            CurrentWatch.Watches.Add(watch);
            CurrentWatch = watch;
            stopWatch.Start();
            Action ret = delegate() {
                stopWatch.Stop();
                // Elapsed.Ticks counts in 100 ns ticks, matching toMillis, which divides by
                // 10000.
                watch.Duration = stopWatch.Elapsed.Ticks;
                CurrentWatch = prevCurrent;
            };
            return ret;
        }

        public static void MeastureEnd(object o) {
            ((Action)o).Invoke();
        }

        /// <summary>
        /// Runs the action without timing it, so no entry is recorded.
        /// </summary>
        public static void Measure(string name, Action action) {
            action();
        }

        public static void MeasureReset() {
            CurrentWatch = RootWatch;
            CurrentWatch.Watches.Clear();
        }

        static void showWatch(string indent, WatchEntry we) {
            // StartTimeStamp holds DateTime.Now ticks, so this column is wall-clock time; Root
            // shows 0.
            Console.WriteLine(WatchEntry.toFormatedMillis(we.StartTimeStamp) + indent + "- " + we.ToString());
            we.Watches.ForEach(w => showWatch(indent + "  ", w));
        }

        public static void MeasureReport() {
            showWatch("", RootWatch);
        }
    }

}
