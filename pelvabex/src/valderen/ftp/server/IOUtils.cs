using System;
using java.util;

using javax.microedition.io;
using javax.microedition.io.file;
using java.lang;
using shared.valderen.io;

namespace valderen.ftp.server
{
    public class IoUtils : ObjectJava
	{
		public static RandomJava RANDOM_GEN=new RandomJava(SystemJava.currentTimeMillis());

		public static BufferedReader2 getBufferedReader2(java.io.Reader rd)
        {
			BufferedReader2 bis = null;
            if (rd is BufferedReader2)
            {
				bis = (BufferedReader2) rd;
            }
            else
            {
				bis = new BufferedReader2(rd);
            }
			return bis;
        }

		public static FileConnection getUniqueFile(FileConnection oldFile)
        {
            while (true)
            {
				// Appends a random non-negative number to the path and retries until the name is
				// free. The old connection is closed only on success.
				String fname = oldFile.getPath() + '.' + MathJava.abs(RANDOM_GEN.nextLong());
				FileConnection fc = ((FileConnection)Connector.open(fname));
                if (!fc.exists())
                {
                    // The caller gets back a new open connection and must close it.
                    oldFile.close();
					return fc;
                }
                else
                {
                    fc.close();
                }
            }
        }

        /**
                 * Unconditionally close an <code>InputStream</code>.
                 * <p/>
                 * Equivalent to {@link InputStream#close()}, except any exceptions will be ignored.
                 *
                 * @param input A (possibly null) InputStream,
                 */
        public static void close(java.io.InputStream input)
        {
            if (input != null)
            {
                try
                {
                    input.close();
                }
                catch (Exception ioe)
                {
                }
            }
        }

        /**
         * Unconditionally close an <code>OutputStream</code>.
         * <p/>
         * Equivalent to {@link OutputStream#close()}, except any exceptions will be ignored.
         * This is typically used in finally blocks. </p>
         *
         * @param output A (possibly null) OutputStream,
         */
        public static void close(java.io.OutputStream output)
        {
            if (output != null)
            {
                try
                {
                    // Flushes first so buffered data is written even if close then fails; each
                    // failure is ignored on its own.
                    output.flush();
                }
                catch (Exception ioe)
                {
                }
                try
                {
                    output.close();
                }
                catch (Exception ioe)
                {
                }
            }
        }

        /**
         * Unconditionally close a <code>Reader</code>.
         * <p/>
         * Equivalent to {@link Reader#close()}, except any exceptions will be ignored.
         *
         * @param input A (possibly null) Reader,
         */
        public static void close(java.io.Reader input)
        {
            if (input != null)
            {
                try
                {
                    input.close();
                }
                catch (Exception ioe)
                {
                }
            }
        }

        /**
         * Unconditionally close a <code>Writer</code>.
         * <p/>
         * Equivalent to {@link Writer#close()}, except any exceptions will be ignored.
         *
         * @param output A (possibly null) Writer
         */
        public static void close(java.io.Writer output)
        {
            if (output != null)
            {
                try
                {
                    output.close();
                }
                catch (Exception ioe)
                {
                }
            }
        }

        /**
         * Copy characters from a <code>Reader</code> to a <code>Writer</code> using a specified buffer size.
         *
         * @param input      A Reader to read from.
         * @param output     A Writer to write to.
         * @param bufferSize The size to use to create the char[] buffer.
         * @throws java.io.IOException In case of an I/O problem
         */
        public static void copy(java.io.Reader input, java.io.Writer output, int bufferSize)
        {

            char[] buf = new char[bufferSize];
            int n = 0;
            // Reads until end of stream; neither stream is closed or flushed here.
            while ((n = input.read(buf)) != -1)
            {
                output.write(buf, 0, n);
            }


        }
        public static void copy(java.io.InputStream input, java.io.OutputStream output, int bufferSize)
        {

            byte[] buf = new byte[bufferSize];
            int n = 0;
            while ((n = input.read(buf)) != -1)
            {
                output.write(buf, 0, n);
            }
        }

        /**
                 * Get the contents of a <code>Reader</code> as a String.
                 *
                 * @param input    the <code>Reader</code> to read from
                 * @return the requested String
                 * @throws NullPointerException if the input is null
                 * @throws IOException          In case of an I/O problem
                 */
        public static String readFully(java.io.Reader reader)
        {
            java.io.ByteArrayOutputStream sw = new java.io.ByteArrayOutputStream();
            java.io.OutputStreamWriter owriter = new java.io.OutputStreamWriter(sw);
            copy(reader, owriter, 1024);


            // Flushing the writer is left to the caller of copy, and nothing here flushes it, so
            // characters still buffered in the writer may not reach the byte array. Both readFully
            // methods use the platform default encoding in each direction.
            return StringJava.createString(sw.toByteArray());
        }

        public static String readFully(java.io.InputStream input)
        {
            java.io.ByteArrayOutputStream sw = new java.io.ByteArrayOutputStream();
            java.io.OutputStreamWriter owriter = new java.io.OutputStreamWriter(sw);

            java.io.InputStreamReader reader = new java.io.InputStreamReader(input);
            copy(reader, owriter, 1024);

            return StringJava.createString(sw.toByteArray());
        }
	}
}
