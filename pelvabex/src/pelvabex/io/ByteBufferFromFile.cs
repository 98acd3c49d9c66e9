/*
 * Reads a file front to back through one input stream opened on a file connection, and counts the
 * bytes read or skipped so callers can ask the current position and whether the end is reached
 * without seeking. The stream and connection stay open until close.
 */
namespace pelvabex.io
{
using pelvabex.util;
using javax.microedition.io.file;
using java.io;
using javax.microedition.io;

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
     return (long)mFc.fileSize();
   }

   public virtual int readBytes(byte[] dst, int offset, int len)
   {
     int actRead = mIstr.read(dst, offset, len);
     // Only positive counts advance the position, so a -1 end-of-stream result leaves it
     // unchanged.
     if (actRead > 0)
       mPosition += actRead;
     return actRead;
   }

   public virtual void skip(long count)
   {
     mIstr.skip(count);
     mPosition += count;
   }

   public virtual long getPosition()
   {
     return mPosition;
   }

   public virtual bool isEndOfBuffer()
   {
     // Compares the counted position against the file size, read again on every call.
     return mPosition >= getLength();
   }

   public virtual void close()
   {
     // Closes the stream before its connection; any failure is logged and swallowed, so callers
     // never see it.
     try
     {
       mIstr.close();
       mFc.close();
     }
     catch(System.Exception)
     {
       Log.logErrorNoUi("Close failed!");
     }
   }
 }
}
