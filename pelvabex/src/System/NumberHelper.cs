/*
 * Narrows numbers by keeping their low bits: uint 4294967295 gives -1, and int 300 gives byte 44.
 */
namespace System {
    public class NumberHelper {
        public static int uint2int(uint value) {
            return (int)value;
        }

        public static byte castToByte(int val) {
            return (byte)val;
        }
    }
}
