using pelvabex.util;
using shared.valderen.util;

namespace pelvabex.io
{
    public class StreamHelper : java.lang.ObjectJava
    {

        public static int findCharacterInList(char c, char[] char_list)
        {
            for (int i = 0; i < char_list.Length; ++i)
            {
                if (c == char_list[i])
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// reads characters until one of the characters from the list is found
        /// </summary>
        /// <param name="is2">input stream</param>
        /// <param name="characters">the characters to search for</param>
        /// <param name="max_len">reads up to max_len characters until this method returns</param>
        /// <returns>string, and index of found character, or -1 if EOF was reached</returns>
        public static StringAndIndex readUntilCharacterFound(java.io.InputStream is2, char[] characters, int max_len)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            int idx = -1;
            for (int i = 0; i < max_len; ++i)
            {
                // Bytes are read one at a time and cast straight to char, so multi-byte encodings
                // are not decoded.
                int c = is2.read();
                if (c < 0)
                {
                    break;
                }
                char cc = (char) c;
                // The matching character is consumed but not added to the result.
                idx = findCharacterInList(cc, characters);
                if (idx >= 0)
                {
                    break;
                }
                sb.append(cc);
            }
            return new StringAndIndex(sb.ToString(), idx);
        }
        /// <summary>
        /// reads bytes until a pattern is found
        /// </summary>
        /// <param name="is2">input stream</param>
        /// <param name="pattern">the pattern to search for</param>
        /// <param name="max_len">reads up to max_len bytes until this method returns</param>
        /// <param name="ret_data">
        /// if not null, the read bytes are appended, might read the whole
        /// stream however if set to null (not recommended)
        /// </param>
        /// <returns>number of characters read or -1 if EOF was reached</returns>
        public static int readUntilBytesFound(java.io.InputStream is2, byte[] pattern, int max_len,
            byte[] ret_data)
        {
            int i = 0;
            // The search is capped at the buffer size so ret_data[j] never goes out of range.
            if (ret_data != null && ret_data.Length < max_len)
            {
                max_len = ret_data.Length;
            }
            for (int j = 0; j < max_len; ++j)
            {
                int c = is2.read();
                if (c < 0)
                {
                    return -1;
                }
                byte b = (byte)c;
                if (ret_data != null)
                {
                    ret_data[j] = b;
                }
                // The match index is reset without retrying the current byte, so overlapping
                // patterns can be missed, e.g. "aab" in "aaab".
                if (b == pattern[i])
                {
                    ++i;
                    if (i >= pattern.Length)
                    {
                        // Returns the count of bytes consumed including the pattern, e.g. pattern
                        // "\r\n" found at bytes 4 and 5 gives 6.
                        return j + 1;
                    }
                }
                else
                {
                    i = 0;
                }
            }
            return -1;
        }
    }
}
