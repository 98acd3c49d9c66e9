/*
 * Streams bytes from a file opened through Connector, keeping its own running position because
 * reads and skips go straight to the input stream. The constructor opens the connection and then
 * its stream; close shuts them in that order. End of buffer is judged by comparing that position
 * with the file size, which is queried on each call.
 */
using System;
using java.io;
using javax.microedition.io.file;
using javax.microedition.io;
using shared.valderen.log;

namespace shared.valderen.io
{
    public class ByteBufferFromFile : java.lang.ObjectJava, IByteBuffer
    {

        public FileConnection mFc;
        public InputStream mIstr;
        public long mPosition;

        public ByteBufferFromFile(string fileName)
        {
            mFc = (FileConnection)Connector.open(fileName);
            mIstr = mFc.openInputStream();
        }

        public virtual long getLength()
        {
            return mFc.fileSize();
        }

        public virtual int readBytes(byte[] dst, int offset, int len)
        {
            int ret = mIstr.read(dst, offset, len);
            // Only positive counts move the position, so a negative end-of-stream result leaves it
            // unchanged.
            if (ret > 0)
            {
                mPosition += ret;
            }
            return ret;
        }

        public virtual void skip(long count)
        {
            // The position grows by the requested count; the value returned by the stream's skip
            // is not used.
            mIstr.skip(count);
            mPosition += count;
        }

        public virtual long getPosition()
        {
            return mPosition;
        }

        public virtual bool isEndOfBuffer()
        {
            return mPosition >= getLength();
        }

        public virtual void close()
        {
            try
            {
                mIstr.close();
                mFc.close();
            }
            catch (Exception)
            {
                ValderenLogger.error("Close failed!");
            }
        }
    }
}
