/*
 * Serves reads from an in-memory byte array through IByteBuffer, with one cursor, mPos, that
 * readBytes and skip move and that getPosition and isEndOfBuffer report.
 */
namespace shared.valderen.io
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
            // A request past the end is cut to the bytes left: with 10 bytes, mPos 8 and len 5,
            // two bytes are copied and 2 is returned, leaving mPos at 10.
            if (mPos + len > mData.Length)
            {
                len = (int)(mData.Length - mPos);
                System.SystemJava.out2.println("***** LEN: " + len);
            }
            for (int i = 0; i < len; i++)
            {
                dst[offset + i] = mData[mPos + i];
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
            // A negative count that would move before the start stops the cursor at zero.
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
