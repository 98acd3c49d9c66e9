/*
 * Streams a file opened through the file connection API. Unless the name ends in "trk", the file
 * is reopened from the start whenever its end is reached, so readers see an endless replay. The
 * three-argument read returns at most 160 bytes per call and then pauses 300 ms, which limits that
 * path to about 533 bytes per second.
 */
using javax.microedition.io.file;
using java.io;

namespace pelvabex.gps
{
    public class myInputStream : shared.valderen.io.InputStreamForwarder
    {
        public FileConnection mFc;
        public InputStream mIs;
        public string mFilename;
        public bool mLoop;
        private void initMembers() {
            mFc = null;
            mIs = null;
            mLoop = true;
        }
        
        public myInputStream(string file_name) {
            initMembers();
            // For example "log.nmea" loops, while "route.trk" reports end of stream normally.
            mLoop = !file_name.EndsWith("trk");
            setForwardTo(openFile(file_name));
        }

        public virtual InputStream openFile(string file_name) {
            // Closing the previous stream and connection first means each restart of the loop does
            // not keep the old file handle open.
            if (mIs != null) {
                mIs.close();
            }
            if (mFc != null) {
                mFc.close();
            }
			mFc = (FileConnection) javax.microedition.io.Connector.open(file_name, javax.microedition.io.Connector.READ);
            if (!mFc.exists()) {
                throw new java.io.IOException(shared.valderen.util.StringHelper.replaceVariables(shared.valderen.langjava.StringTable.mError_0021, new string[]{file_name}));
            }
            mIs = mFc.openInputStream();
            mFilename = file_name;
            return mIs;
        }

        public override int read() {
			int r = base.read();
			// At end of stream with looping on, the first byte of the reopened file is returned
			// instead of -1.
			if (r < 0 && mLoop) { /*reset at the end */
				setForwardTo(openFile(mFilename));
				return base.read();
			}
            return r;
        }

        public override int read(byte[] b) {
			int r = base.read(b);
			if (r < 0 && mLoop) { /*reset at the end */
				setForwardTo(openFile(mFilename));
				return base.read(b);
			}
            return r;
        }

        public override int read(byte[] b, int off, int len) {
			byte[] localBuf = new byte[160];

			// With len 1024 at most 160 bytes are copied to b at off; with len 50 at most 50.
			int realLen = len > 160 ? 160 : len;
			int r = base.read(localBuf, 0, realLen);
			if (r > 0) {
				System.SystemJava.arraycopy(localBuf, 0, b, off, r);
			}
            try {
                // The pause runs on every call, including the one that reaches end of stream.
                java.lang.Thread.sleep(300);
            }
            catch (System.Exception) {
            }
			// -1 comes back only when looping is off or the reopened file is empty.
			if (r < 0 && mLoop) { /*reset at the end */
				setForwardTo(openFile(mFilename));
                r = base.read(localBuf, 0, realLen);
				if (r > 0) {
					System.SystemJava.arraycopy(localBuf, 0, b, off, r);
				}
			}
			return r;
        }

        public override void close() {
            // Close failures are logged and not thrown.
            try {
                mInputStream.close();
                mFc.close();
            }
            catch (System.Exception ex) {
                shared.valderen.util.Log.logErrorNoUi("close failed!\nError: " + ex);
            }
        }
    }
}
