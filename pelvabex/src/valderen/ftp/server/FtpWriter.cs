/*
 * Wraps a socket's output stream in a character writer that flushes after every write, so each
 * piece of text is pushed to the stream at once instead of waiting in the writer's buffer.
 */
using javax.microedition.io;
using java.io;

namespace valderen.ftp.server
{
    public class FtpWriter : java.io.Writer
    {
        public java.io.OutputStreamWriter mOriginalWriter;
        public FtpConfig mConfig;

        public FtpWriter(SocketConnection soc, FtpConfig config)
        {
            // No encoding is given, so the platform default character encoding is used for all
            // output.
            mOriginalWriter = new java.io.OutputStreamWriter(soc.openOutputStream());
            mConfig = config;
        }

        public override void write(char[] cbuf)
        {
            mOriginalWriter.write(cbuf);
            mOriginalWriter.flush();
        }

        public override void write(char[] cbuf, int off, int len)
        {
            mOriginalWriter.write(cbuf, off, len);
            mOriginalWriter.flush();
        }

        public override void write(int c)
        {
            mOriginalWriter.write(c);
            mOriginalWriter.flush();
        }

        public override void write(string str)
        {
            mOriginalWriter.write(str);
            mOriginalWriter.flush();
        }

        public override void write(string str, int off, int len)
        {
            mOriginalWriter.write(str, off, len);
            mOriginalWriter.flush();
        }

        public override void close()
        {
            // Closes only the wrapped writer; there is no separate close of the socket here.
            mOriginalWriter.close();
        }

        public override void flush()
        {
            mOriginalWriter.flush();
        }
    }
}
