/*
 * Encodes each written char array with one stateful Encoder and passes the bytes straight to the
 * output. The encoder can hold part of a surrogate pair between writes, and flush drains what it
 * holds before flushing the output.
 */
using System;
using System.Text;

namespace java.io {
	/// <summary>
	/// Encodes chars into the bytes of an output, with the given encoding (default ISO-8859-1,
	/// never a byte order mark).
	/// </summary>
	public class OutputStreamWriter : Writer {
		private readonly OutputStream mOut;
		private readonly Encoder mEncoder;
		private readonly Encoding mEncoding;

		public OutputStreamWriter(OutputStream output) : this(output, System.impl.EncodingHelper.Default) {
		}

		public OutputStreamWriter(OutputStream output, string encoding) : this(output, encodingFor(encoding)) {
		}

		private OutputStreamWriter(OutputStream output, Encoding encoding) {
			mOut = output;
			mEncoding = encoding;
			mEncoder = encoding.GetEncoder();
		}

		private static Encoding encodingFor(string encoding) {
			try {
				return System.impl.EncodingHelper.javaToEncoding(encoding);
			} catch (Exception) {
				throw new UnsupportedEncodingException(encoding);
			}
		}

		public override void write(char[] cbuf, int off, int len) {
			// GetMaxByteCount(len) bounds the encoded size; flush false lets a trailing high
			// surrogate stay inside the encoder for the next call.
			byte[] bytes = new byte[mEncoding.GetMaxByteCount(len)];
			int n = mEncoder.GetBytes(cbuf, off, len, bytes, 0, false);
			mOut.write(bytes, 0, n);
		}

		public override void flush() {
			// Room for whatever the encoder still holds when the call with flush true drains it.
			byte[] bytes = new byte[mEncoding.GetMaxByteCount(0) + 8];
			int n = mEncoder.GetBytes(new char[0], 0, 0, bytes, 0, true);
			if (n > 0) mOut.write(bytes, 0, n);
			mOut.flush();
		}

		public override void close() {
			// Flushing first makes held encoder state reach the output before it closes.
			flush();
			mOut.close();
		}

		public virtual string getEncoding() {
			return mEncoding.WebName;
		}
	}
}
