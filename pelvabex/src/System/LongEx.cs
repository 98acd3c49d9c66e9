/*
 * Lets a long answer longValue by returning its own value.
 */
namespace System {
    public static class LongEx {
        public static long longValue(this long i) { return i; }
    }
}
