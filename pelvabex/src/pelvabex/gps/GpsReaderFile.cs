/*
 * Makes a file usable as a GPS reader. The file name is both the reader's text form and the source
 * of a myInputStream, so ToString and fromString turn the reader into text and back. Only a byte
 * input stream is offered: there is no output stream and no line reading, and callers must read
 * from getInputStream.
 */
using java.io;
using pelvabex.util;
using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.gps
{
    /// <summary> 
    /// 
    /// \ingroup GpsData
    /// \brief A simple gps reader reading from a file.
    /// 
    /// 
    /// </summary>
    public class GpsReaderFile : java.lang.ObjectJava, IGpsReader, IMySerialize {
        public string mFileName;
        public InputStream mInputStream;
        private void initMembers() {
            mFileName = null;
            mInputStream = null;
        }
        
        /// <summary>
        /// Leaves the stream unset, so fromString must run before getInputStream returns a stream
        /// or close is called.
        /// </summary>
        public GpsReaderFile() : base() {
            initMembers();
        }

		public GpsReaderFile(string file_name) {
            initMembers();
            mFileName = file_name;
            // fromString sets mFileName again and opens the stream, so the constructor throws if
            // the file cannot be opened.
            fromString(file_name);
        }

		public virtual InputStream getInputStream() {
            return mInputStream;
        }

        public virtual OutputStream getOutputStream() {
            return null;
        }

        public virtual string readLine() {
            return null;
        }
        public virtual bool supportLines() {
            return false;
        }

        public override string ToString() {
            return mFileName;
        }
        public virtual void fromString(string str) {
            mFileName = str;
            mInputStream = new myInputStream(str);
        }

        public virtual void close() {
            mInputStream.close();
        }

    }
}
