/*
 * Converts a TimeSpan to whole milliseconds by truncating toward zero, so 1.9 ms gives 1.
 */
using System;

namespace valderen.util {
    public static class TimeSpanExtentions {
        public static long toMillis(this TimeSpan timeSpan) {
            return (long)timeSpan.TotalMilliseconds;
        }
    }
}
