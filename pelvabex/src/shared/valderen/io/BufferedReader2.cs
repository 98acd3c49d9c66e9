namespace shared.valderen.io
{
    /// <summary>
    /// Line reader over a Reader (or an InputStream read as UTF-8). readLine gives a line without
    /// its "\n", "\r" or "\r\n" (as Java's readLine), null at the end; readProperty reads property
    /// and ini files line by line.
    /// </summary>
    public class BufferedReader2 : java.io.Reader
    {
        public java.io.Reader mReader;
        public java.io.InputStream mInputStream;
        public char[] mBuf;
        public int mPos;
        public int mCount;

        public BufferedReader2(java.io.Reader reader, java.io.InputStream inputStream, int bufferSize)
        {
            mReader = reader;
            mInputStream = inputStream;
            mBuf = new char[System.Math.Max(16, bufferSize)];
        }

        public BufferedReader2(java.io.Reader reader, int bufferSize) : this(reader, null, bufferSize)
        {
        }

        public BufferedReader2(java.io.Reader reader) : this(reader, null, 4096)
        {
        }

        public BufferedReader2(java.io.InputStream inputStream) : this(new java.io.InputStreamReader(inputStream, "UTF-8"), inputStream, 4096)
        {
        }

        bool fill()
        {
            if (mPos < mCount)
                return true;
            mPos = 0;
            mCount = mReader.read(mBuf, 0, mBuf.Length);
            if (mCount <= 0)
            {
                mCount = 0;
                return false;
            }
            return true;
        }

        public override int read()
        {
            return fill() ? mBuf[mPos++] : -1;
        }

        public override int read(char[] cbuf, int off, int len)
        {
            if (len == 0)
                return 0;
            if (!fill())
                return -1;
            int n = System.Math.Min(len, mCount - mPos);
            System.Array.Copy(mBuf, mPos, cbuf, off, n);
            mPos += n;
            return n;
        }

        public virtual string readLine()
        {
            if (!fill())
                return null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            while (fill())
            {
                char c = mBuf[mPos++];
                if (c == '\n')
                    break;
                if (c == '\r')
                {
                    if (fill() && mBuf[mPos] == '\n')
                        mPos++;
                    break;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The next entry of a property or ini file: { key, value } for "key=value" (both
        /// trimmed), { name } for a "[name]" section line, null at the end. Blank lines, lines
        /// starting with '#' or ';' and lines without '=' are skipped.
        /// </summary>
        public virtual string[] readProperty()
        {
            string line;
            while ((line = readLine()) != null)
            {
                string t = line.Trim();
                if (t.Length == 0 || t[0] == '#' || t[0] == ';')
                    continue;
                if (t[0] == '[' && t[t.Length - 1] == ']')
                    return new string[] { t.Substring(1, t.Length - 2).Trim() };
                int eq = t.IndexOf('=');
                if (eq < 0)
                    continue;
                return new string[] { t.Substring(0, eq).Trim(), t.Substring(eq + 1).Trim() };
            }
            return null;
        }

        public override void close()
        {
            mReader.close();
        }
    }
}
