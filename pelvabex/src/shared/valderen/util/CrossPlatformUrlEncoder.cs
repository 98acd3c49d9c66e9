/*
 * Builds an encoded string by walking the input, copying chars that noEncodingNeeded accepts and
 * replacing every other char with a percent sign and the hex of one byte.
 */
using java.lang;
using shared.valderen.util;
using shared.valderen.util;

namespace shared.valderen.util {

    /// <summary>
    /// Percent-encodes text one char at a time; letters, digits and the characters "-_.*" pass
    /// through unchanged.
    /// </summary>
    public class CrossPlatformUrlEncoder:java.lang.ObjectJava {

        public static string encode(string data) {
            // One-byte buffer reused for each encoded char, because bytes2hex takes an array.
            byte[] ba = new byte[1];
            StringBuilder buf = new java.lang.StringBuilder();
            int len = System.StringEx.Length(data);
            for (int i = 0; i < len; i++) {
                char ch = System.StringEx.charAt(data, i);
                if (noEncodingNeeded(ch)) {
                    buf.append(ch);
                }
                else {
                    // The cast keeps only the char's low eight bits; a space (32) yields "%" plus
                    // the hex of 32, which is "20".
                    ba[0] = (byte)ch;
                    buf.append("%");
                    buf.append(StringHelper.bytes2hex(ba));
                }
            }
            return buf.ToString();
        }

        public static bool noEncodingNeeded(char ch) {
            if (ch >= 'a' && ch <= 'z')
                return true;
            if (ch >= 'A' && ch <= 'Z')
                return true;
            if (ch >= '0' && ch <= '9')
                return true;
            switch (ch) {
                // A space is not among these; it is written as "%20".
                case '-':
                case '_':
                case '.':
                case '*':
                    return true;
            }
            return false;
        }
    }
}
