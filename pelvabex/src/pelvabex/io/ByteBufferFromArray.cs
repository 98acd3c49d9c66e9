/*
 * Reads sequentially from an in-memory byte array through a single cursor, mPos, that readBytes
 * and skip advance and that isEndOfBuffer and getPosition report.
 */
namespace pelvabex.io
{
    public class ByteBufferFromArray : java.lang.ObjectJava, IByteBuffer
    {

        public byte[] mData;

        public long mPos;

        public ByteBufferFromArray(byte[] data)
        {
            mData = data;
        }

        public virtual long getLength()
        {
            return mData.Length;
        }


        public virtual int readBytes(byte[] dst, int offset, int len)
        {
            // A read running past the end is shortened to what remains, logged, and the shortened
            // count is returned; e.g. a 10-byte array with mPos 8 and len 5 copies 2 bytes and
            // returns 2.
            if (mPos + len > mData.Length)
            {
                len = (int) (mData.Length - mPos);
                System.SystemJava.out2.println("***** LEN: " + len);
            }
            for (int i = 0; i < len; ++i)
            {
                dst[offset + i] = mData[(int) (mPos + i)];
            }
            mPos += len;
            return len;
        }

        public virtual void skip(long count)
        {
            mPos += count;
            if (mPos > mData.Length)
            {
                mPos = mData.Length - 1;
            }
            // A negative count moves the cursor back, but never before the start.
            if (mPos < 0)
            {
                mPos = 0;
            }
        }

        public virtual bool isEndOfBuffer()
        {
            return mPos >= mData.Length;
        }

        public virtual long getPosition()
        {
            return mPos;
        }

        public virtual void close()
        {
        }
    }
}
