/*
 * Walks a string from a saved read position. Each read first steps over delimiters, unless
 * delimiters are returned, and then takes characters up to the next delimiter. hasMoreTokens and
 * countTokens run the same two steps on a copy of the position, so they leave it unchanged; only
 * nextToken moves it.
 */
namespace shared.valderen.util
{
    /// <summary>
    /// Splits a string at any of the delimiter characters, as java.util.StringTokenizer: empty
    /// tokens between adjacent delimiters are skipped; with returnDelims each delimiter is a token
    /// of its own.
    /// </summary>
    public class StringTokenizer : java.lang.ObjectJava
    {
        public string mStr;
        public string mDelims;
        public bool mReturnDelims;
        /// <summary>
        /// Index of the next unread character; it starts at 0 and only nextToken advances it.
        /// </summary>
        public int mPos;

        public StringTokenizer(string str, string delims, bool returnDelims)
        {
            mStr = str;
            mDelims = delims;
            mReturnDelims = returnDelims;
        }

        public StringTokenizer(string str, string delims) : this(str, delims, false)
        {
        }

        public StringTokenizer(string str) : this(str, " \t\n\r\f", false)
        {
        }

        int skipDelims(int pos)
        {
            if (!mReturnDelims)
            {
                while (pos < mStr.Length && mDelims.IndexOf(mStr[pos]) >= 0)
                    pos++;
            }
            return pos;
        }

        int scanToken(int pos)
        {
            int start = pos;
            while (pos < mStr.Length && mDelims.IndexOf(mStr[pos]) < 0)
                pos++;
            // With returnDelims, a token starting at a delimiter is that one character. For "a,,b"
            // with "," the tokens are "a", ",", ",", "b"; without returnDelims they are "a" and
            // "b".
            if (mReturnDelims && pos == start && pos < mStr.Length)
                pos++;
            return pos;
        }

        public virtual bool hasMoreTokens()
        {
            return skipDelims(mPos) < mStr.Length;
        }

        public virtual string nextToken()
        {
            mPos = skipDelims(mPos);
            // Reached when only delimiters remain, as in "a," after "a" was read.
            if (mPos >= mStr.Length)
                throw new java.util.NoSuchElementException();
            int start = mPos;
            mPos = scanToken(mPos);
            return mStr.Substring(start, mPos - start);
        }

        public virtual string nextToken(string delims)
        {
            // The new delimiters stay in force for all later calls.
            mDelims = delims;
            return nextToken();
        }

        public virtual int countTokens()
        {
            int count = 0;
            int pos = mPos;
            while (true)
            {
                pos = skipDelims(pos);
                if (pos >= mStr.Length)
                    return count;
                pos = scanToken(pos);
                count++;
            }
        }

        public virtual bool hasMoreElements()
        {
            return hasMoreTokens();
        }

        public virtual object nextElement()
        {
            return nextToken();
        }
    }
}
