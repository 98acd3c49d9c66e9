/*
 * Adds object extensions for type lookup, hashing and Monitor-based wait and notify, plus a text
 * form of the current call stack.
 */
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace System {
    public static class ObjectEx {
        public static Type getClass(this object o) { return o.GetType(); }

        /// <summary>
        /// Strings hash as h = 31 * h + c over each char, where c is the char cast to sbyte. For
        /// "ab" that is 31 * 97 + 98 = 3105, and overflow wraps. Any other object uses GetHashCode.
        /// </summary>
        public static int hashCode(this object o) {
            if (o is string) {
                string str = (string)o;
                int n = str.Length;
                int h = 0;
                for (int i = 0; i < n; i++) {
                    h = 31 * h + (sbyte)str[i];
                }
                return h;
            } else {
                return o.GetHashCode();
            }
        }

        public static string getStackTrace() {
            StringBuilder sb = new StringBuilder();
            var sf = new StackTrace().GetFrames();
            // Starts at 1 to skip this method's own frame. Callers are listed innermost first, and
            // a trailing " <= " follows the last one.
            for (int i = 1; i < sf.Length; i++) {
                StackFrame frame = sf[i];
                sb.Append(frame.GetMethod().DeclaringType.Name);
                sb.Append(".");
                sb.Append(frame.GetMethod().Name);
                sb.Append(" <= ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Monitor.Wait and Pulse need the caller to hold the lock on obj, or they throw
        /// SynchronizationLockException.
        /// </summary>
        public static void wait(this object obj, long timeout) {
            Monitor.Wait(obj, TimeSpan.FromMilliseconds(timeout));
        }

        public static void notify(this object obj) {
            Monitor.Pulse(obj);
        }

        public static void notifyAll(this object obj) {
            Monitor.PulseAll(obj);
        }
    }
}
