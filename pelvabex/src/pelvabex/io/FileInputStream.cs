/*
 * Wraps an input source behind a byte limit and a running count of consumed bytes, and reads Java
 * modified UTF-8 strings from it. There are three modes: a byte array, a file connection, or a
 * stream shared through the FileDB in Sem, where open(bool) takes Sem like a lock and close gives
 * it back. Each read path clamps to mLimit and advances mByteCount. In shared mode close adds
 * mByteCount to Sem.mCurAdr, so the count must match exactly the bytes consumed. Stream and limit
 * come from init, which the array and file open methods call themselves.
 */
namespace pelvabex.io
{
    using FileDB = shared.valderen.io.FileDB;

    public class FileInputStream : java.io.InputStream
    {
        /// <summary>
        /// Set only in file mode; close uses it together with mByteArray to tell the modes apart.
        /// </summary>
        public javax.microedition.io.@file.FileConnection mFc;
        public java.io.InputStream mIs;
        public java.io.DataInput mDi;
        /// <summary>
        /// Number of bytes that may be read from mIs; reads return -1 once mByteCount reaches it.
        /// </summary>
        public int mLimit;
        public int mByteCount;
        public bool mCloseable;
        public bool mOpen;
        public byte[] mByteArray;
        public bool mNet;
        public FileDB Sem;
        public java.io.OutputStream mCacheOutputStream = null;

        /// <summary>
        /// The limit starts unbounded, so an instance read before init is not cut off.
        /// </summary>
        private void initMembers()
        {
            mLimit = int.MaxValue;
            mCacheOutputStream = null;
        }

        /// <summary>
        /// Shared mode: waits on Sem while another stream holds it, up to four 4-second waits, then
        /// throws an IOException; otherwise it marks Sem open. No stream is set here, so mIs is
        /// whatever init stored. closeable decides whether close also closes Sem. A call while
        /// already open does nothing.
        /// </summary>
        public virtual void open(bool closeable)
        {
            if (!mOpen)
            {
                int maxSleeps;
                lock (Sem)
                {
                    maxSleeps = 4;
                    while (Sem.Open && maxSleeps > 0)
                    {
                        Sem.wait(4000);
                        maxSleeps--;
                    }
                    if (maxSleeps == 0)
                        throw new java.io.IOException("#Stream timeout!");

                    Sem.Open = true;
                }

                mOpen = true;
                mByteArray = null;
                mCloseable = closeable;
            }
        }

        /// <summary>
        /// A missing file leaves the instance closed and mIs unset, so isEmpty stays true. The
        /// limit is the file size cut to int.
        /// </summary>
        public virtual void open(javax.microedition.io.@file.FileConnection fc)
        {
            if (fc.exists())
            {
                mOpen = true;
                mCloseable = true;
                mFc = fc;
                mByteArray = null;
                init(fc.openDataInputStream(), (int) fc.fileSize());
            }
        }

        /// <summary>
        /// The array is kept in mByteArray, which readFully hands back directly.
        /// </summary>
        public virtual void open(byte[] data)
        {
            mOpen = true;
            mCloseable = true;
            mFc = null;
            mByteArray = data;
            init(new java.io.DataInputStream(new java.io.ByteArrayInputStream(
                data)), data.Length);
        }

        /// <summary>
        /// The stream must also implement DataInput, since readInt and readUTF go through mDi; the
        /// cast throws otherwise.
        /// </summary>
        public virtual void init(java.io.InputStream @in, int limit)
        {
            mIs = @in;
            mDi = (java.io.DataInput) @in;
            mLimit = limit;
        }

        public virtual void setCacheStream(java.io.OutputStream @out)
        {
            mCacheOutputStream = @out;
        }

        public virtual bool isEmpty()
        {
            return (mIs == null);
        }

        public virtual bool hasByteArray()
        {
            return !(mByteArray == null);
        }

        /// <summary>
        /// End is reported both at the limit and when the source ends; only bytes actually returned
        /// are counted.
        /// </summary>
        public override int read()
        {
            if (mByteCount >= mLimit)
            {
                return -1;
            }

            int res = mIs.read();
            if (res == -1)
                return res;

            ++mByteCount;
            return res;
        }

        /// <summary>
        /// Asks the source for at most the remaining bytes: with limit 100, count 90 and len 50,
        /// only 10 are requested. Zero or negative results come back uncounted.
        /// </summary>
        public override int read(byte[] b, int off, int len)
        {
            if (mByteCount >= mLimit)
            {
                return -1;
            }

            int available = mLimit - mByteCount;
            int read = mIs.read(b, off, len > available ? available : len);
            if (read <= 0)
                return read;

            mByteCount += read;
            return read;
        }

        public override int read(byte[] b)
        {
            return read(b, 0, b.Length);
        }

        /// <summary>
        /// In array mode this returns the held array itself, not a copy. Otherwise it allocates the
        /// remaining byte count and reads until full or end of stream; on an early end the tail
        /// stays zero.
        /// </summary>
        public virtual byte[] readFully()
        {
            if (mByteArray != null)
            {
                return mByteArray;
            }
            byte[] data = new byte[available()];
            int nBytes = 0;
            int length = data.Length;
            while (nBytes < length)
            {
                int r = read(data, nBytes, length - nBytes);
                if (r < 0)
                {
                    break;
                }
                nBytes += r;
            }
            return data;
        }

        /// <summary>
        /// In shared mode the position in Sem advances by the bytes consumed, Sem is closed only if
        /// closeable, and one waiter in open is woken; mIs is left open there. In array and file
        /// mode the stream and the connection are closed, with failures ignored.
        /// </summary>
        public override void close()
        {
            if (mOpen)
            {
                mOpen = false;
                if (mByteArray == null && mFc == null)
                {
                    lock (Sem)
                    {
                        Sem.mCurAdr += mByteCount;

                        if (mCloseable)
                            Sem.close();

                        Sem.Open = false;
                        Sem.notify();
                    }

                    return;
                }

                try
                {
                    if (mIs != null)
                        mIs.close();
                }
                catch (System.Exception)
                {
                }
                try
                {
                    if (mFc != null)
                        mFc.close();
                }
                catch (System.Exception)
                {
                }
            }
        }

        public override void mark(int n)
        {
            mIs.mark(n);
        }

        /// <summary>
        /// Resets the count together with the source, so reads after reset start from the full
        /// limit again.
        /// </summary>
        public override void reset()
        {
            mByteCount = 0;
            mIs.reset();
        }

        public override int available()
        {
            return (mLimit - mByteCount);
        }

        public virtual int size()
        {
            return mLimit;
        }

        /// <summary>
        /// Counts the bytes the source reports as skipped, which can be fewer than n.
        /// </summary>
        public override long skip(long n)
        {
            n = mIs.skip(n);
            mByteCount += (int) n;
            return n;
        }

        public override bool markSupported()
        {
            return false;
        }

        /// <summary>
        /// Reports the shared Sem state, not this instance's mOpen.
        /// </summary>
        public virtual bool isOpen()
        {
            return Sem.Open;
        }

        /// <summary>
        /// Counts four bytes, then reads through mDi directly from the source.
        /// </summary>
        public virtual int readInt()
        {
            mByteCount += 4;

            return mDi.readInt();
        }

        /// <summary>
        /// Reads an unsigned 2-byte length, then that many bytes, and counts both. One-, two- and
        /// three-byte sequences decode into chars. Lead bytes with high nibble 8 to 11 or 15 throw
        /// UTFDataFormatException. chars never needs more than textLen slots, since every char
        /// takes at least one byte.
        /// </summary>
        public virtual string readUTF()
        {
            int textLen = mDi.readUnsignedShort();
            mByteCount += textLen + 2;

            byte[] data = null;
            char[] chars = null;
            data = new byte[textLen];
            chars = new char[textLen];

            int ch;
            int ch2;
            int ch3;
            int byteNr = 0;
            int charNr = 0;

            mDi.readFully(data, 0, textLen);

            // Optimization for small characters i.e. bit 9- 16 of the unicode
            // char == 0
            // The printable chars with bit 8 == 0 will be read - very fast way
            while (byteNr < textLen)
            {
                ch = data[byteNr] & 255;
                if (ch > 127)
                    break;

                byteNr++;
                chars[charNr++] = (char) ch;
            }

            // continue and look at bit 8- 16 of the unicode char
            while (byteNr < textLen)
            {
                ch = data[byteNr] & 255;

                // The high nibble of the lead byte selects the sequence length.
                switch (ch >> 4)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    {
                        // 0xxxxxxx
                        byteNr++;
                        chars[charNr++] = (char) ch;
                        break;
                    }
                    case 12:
                    case 13:
                    {
                        // 110x xxxx 10xx xxxx
                        byteNr += 2;
                        // A sequence running past textLen means the string was cut off.
                        if (byteNr > textLen)
                        {
                            throw new java.io.UTFDataFormatException(
                                "malformed input: partial character at end");
                        }

                        ch2 = data[byteNr - 1];
                        if ((ch2 & 0xC0) != 0x80)
                        {
                            throw new java.io.UTFDataFormatException(
                                "malformed input around byte " + byteNr);
                        }

                        // Example: bytes C3 A9 give (0x03 << 6) | 0x29 = 0xE9, the char é.
                        chars[charNr++] = (char) (((ch & 0x1F) << 6) |
                                                  (ch2 & 0x3F));
                        break;
                    }
                    case 14:
                    {
                        // 1110 xxxx 10xx xxxx 10xx xxxx
                        byteNr += 3;
                        if (byteNr > textLen)
                        {
                            throw new java.io.UTFDataFormatException(
                                "malformed input: partial character at end");
                        }

                        ch2 = data[byteNr - 2];
                        ch3 = data[byteNr - 1];

                        if (((ch2 & 0xC0) != 0x80) || ((ch3 & 0xC0) != 0x80))
                        {
                            throw new java.io.UTFDataFormatException(
                                "malformed input around byte " + (byteNr - 1));
                        }

                        chars[charNr++] = (char) (((ch & 0x0F) << 12) |
                                                  ((ch2 & 0x3F) << 6) |
                                                  ((ch3 & 0x3F) << 0));
                        break;
                    }
                    default:
                        throw new java.io.UTFDataFormatException(
                            "malformed input around byte " + byteNr);
                }
            }

            // Only charNr chars were filled, fewer than textLen when multi-byte sequences
            // occurred.
            return java.lang.StringJava.createString(chars, 0, charNr);
        }

        public override string ToString()
        {
            return "# net = " + mNet + " #size = " + mLimit;
        }

        public FileInputStream()
        {
            initMembers();
        }
    }
}
