/*
 * Reads buf from pos up to count, an exclusive end that is clamped to the array. mark saves pos
 * and reset restores it; the mark starts at offset.
 */
using System;

namespace java.io {
	/// <summary>
	/// Reads the bytes of an array; mark and reset work.
	/// </summary>
	public class ByteArrayInputStream : InputStream {
		protected byte[] buf;
		protected int pos;
		protected int count;
		protected int markPos;

		public ByteArrayInputStream(byte[] buf) : this(buf, 0, buf.Length) {
		}

		public ByteArrayInputStream(byte[] buf, int offset, int length) {
			this.buf = buf;
			this.pos = offset;
			// For example, a 10-byte array with offset 8 and length 5 gives count 10.
			this.count = System.Math.Min(offset + length, buf.Length);
			this.markPos = offset;
		}

		public override int read() {
			// A byte widens to 0..255, so -1 cannot be mistaken for data.
			return pos < count ? buf[pos++] : -1;
		}

		public override int read(byte[] b, int off, int len) {
			// At the end, a zero-length read answers 0, not -1.
			if (pos >= count) return len == 0 ? 0 : -1;
			int n = System.Math.Min(len, count - pos);
			Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}

		public override long skip(long n) {
			// Taking the maximum with 0 keeps a negative n from moving pos backwards.
			long k = System.Math.Max(0, System.Math.Min(n, count - pos));
			pos += (int)k;
			return k;
		}

		public override int available() {
			return count - pos;
		}

		public override bool markSupported() {
			return true;
		}

		public override void mark(int readAheadLimit) {
			markPos = pos;
		}

		public override void reset() {
			pos = markPos;
		}

		public override void close() {
		}
	}
}
