/*
 * Reads bytes from the input in blocks of 1024, runs them through one stateful Decoder into a char
 * buffer, and hands chars out of that buffer. fill decodes a new block only when every decoded
 * char has been used, and reports the end once the decoder has been flushed.
 */
using System;
using System.Text;

namespace java.io {
	/// <summary>
	/// Decodes the bytes of an input into chars, with the given encoding (default ISO-8859-1).
	/// </summary>
	public class InputStreamReader : Reader {
		private readonly InputStream mIn;
		private readonly Decoder mDecoder;
		private readonly byte[] mBytes = new byte[1024];
		private readonly char[] mChars;
		private int mCharPos;
		private int mCharCount;
		private bool mEof;

		public InputStreamReader(InputStream input) : this(input, System.impl.EncodingHelper.Default) {
		}

		public InputStreamReader(InputStream input, string encoding) : this(input, encodingFor(encoding)) {
		}

		private InputStreamReader(InputStream input, Encoding encoding) {
			mIn = input;
			mDecoder = encoding.GetDecoder();
			// Sized for the most chars that 1024 bytes can decode to, so one GetChars call always
			// fits.
			mChars = new char[encoding.GetMaxCharCount(mBytes.Length)];
		}

		private static Encoding encodingFor(string encoding) {
			try {
				return System.impl.EncodingHelper.javaToEncoding(encoding);
			} catch (Exception) {
				throw new UnsupportedEncodingException(encoding);
			}
		}

		/// <summary>
		/// Decodes the next bytes; false at the end of the input.
		/// </summary>
		private bool fill() {
			// This loops because a block can decode to no chars, for example when it ends inside a
			// multi-byte sequence that the decoder holds for the next block.
			while (mCharPos >= mCharCount) {
				if (mEof) return false;
				int n = mIn.read(mBytes, 0, mBytes.Length);
				if (n < 0) {
					mEof = true;
					// The final call with flush true gives out any bytes the decoder still holds;
					// the loop then stops on mEof unless that produced chars.
					mCharCount = mDecoder.GetChars(mBytes, 0, 0, mChars, 0, true);
				} else {
					mCharCount = mDecoder.GetChars(mBytes, 0, n, mChars, 0, false);
				}
				mCharPos = 0;
			}
			return true;
		}

		public override int read() {
			return fill() ? mChars[mCharPos++] : -1;
		}

		public override int read(char[] cbuf, int off, int len) {
			if (len == 0) return 0;
			if (!fill()) return -1;
			// Only chars already decoded are returned, so fewer than len can come back before the
			// end.
			int n = System.Math.Min(len, mCharCount - mCharPos);
			Array.Copy(mChars, mCharPos, cbuf, off, n);
			mCharPos += n;
			return n;
		}

		public override bool ready() {
			return mCharPos < mCharCount || mIn.available() > 0;
		}

		public override void close() {
			mIn.close();
		}
	}
}
