/*
 * Wraps a connection with its optional input and output streams so they can be released together;
 * callers read from the input stream, then call close.
 */
using System;

namespace pelvabex.io
{
    public class InputStreamContainerImpl : java.lang.ObjectJava, InputStreamContainer
    {
        public javax.microedition.io.Connection mConnection;
        public java.io.OutputStream mOutputStream;
        public java.io.InputStream mInputStream;

        public virtual java.io.InputStream getInputStream()
        {
            return mInputStream;
        }

        /// <summary>
        /// Closes output, then input, then connection; each has its own try so a failure closing
        /// one still lets the later ones close, and null fields are skipped.
        /// </summary>
        public virtual void close()
        {
            try
            {
                if (mOutputStream != null)
                {
                    mOutputStream.close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (mInputStream != null)
                {
                    mInputStream.close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                if (mConnection != null)
                {
                    mConnection.close();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
