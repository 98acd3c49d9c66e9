using System;
using java.lang;

namespace java.io {
	/// <summary>
	/// Java's byte input. Built over a .NET stream it reads from that stream; subclasses without
	/// one override read(). read() answers 0..255, or -1 at the end; read(b, off, len) answers
	/// the count read, or -1 at the end.
	/// </summary>
	public class InputStream : ObjectJava {
		protected System.IO.Stream mStream;

		public InputStream() {
		}

		public InputStream(System.IO.Stream stream) {
			mStream = stream;
		}

		public virtual int read() {
			if (mStream == null) throw new IOException("no input");
			try {
				return mStream.ReadByte();
			} catch (System.IO.IOException e) {
				throw new IOException(e.Message, e);
			}
		}

		public virtual int read(byte[] b) {
			return read(b, 0, b.Length);
		}

		public virtual int read(byte[] b, int off, int len) {
			if (len == 0) return 0;
			if (mStream != null) {
				int n;
				try {
					n = mStream.Read(b, off, len);
				} catch (System.IO.IOException e) {
					throw new IOException(e.Message, e);
				}
				return n <= 0 ? -1 : n;
			}
			int c = read();
			if (c == -1) return -1;
			b[off] = (byte)c;
			int i = 1;
			for (; i < len; i++) {
				c = read();
				if (c == -1) break;
				b[off + i] = (byte)c;
			}
			return i;
		}

		/// <summary>
		/// Skips up to n bytes; answers how many were skipped (fewer at the end).
		/// </summary>
		public virtual long skip(long n) {
			if (n <= 0) return 0;
			if (mStream != null && mStream.CanSeek) {
				long left = mStream.Length - mStream.Position;
				long skip = System.Math.Min(n, System.Math.Max(0, left));
				mStream.Position += skip;
				return skip;
			}
			byte[] buf = new byte[(int)System.Math.Min(n, 4096)];
			long remaining = n;
			while (remaining > 0) {
				int r = read(buf, 0, (int)System.Math.Min(remaining, buf.Length));
				if (r < 0) break;
				remaining -= r;
			}
			return n - remaining;
		}

		/// <summary>
		/// The bytes that can be read without blocking: what is left of a seekable stream, else 0.
		/// </summary>
		public virtual int available() {
			if (mStream != null && mStream.CanSeek) {
				return (int)System.Math.Max(0, mStream.Length - mStream.Position);
			}
			return 0;
		}

		public virtual void close() {
			if (mStream != null) mStream.Close();
		}

		public virtual void mark(int readlimit) {
		}

		public virtual void reset() {
			throw new IOException("mark/reset not supported");
		}

		public virtual bool markSupported() {
			return false;
		}

		/// <summary>
		/// This input as a .NET stream: the wrapped one, or a read-only stream over read().
		/// </summary>
		public virtual System.IO.Stream getNetStream() {
			return mStream ?? new NetStream(this);
		}

		private class NetStream : System.IO.Stream {
			private readonly InputStream mIn;

			public NetStream(InputStream input) {
				mIn = input;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new NotSupportedException(); } }
			public override long Position {
				get { throw new NotSupportedException(); }
				set { throw new NotSupportedException(); }
			}

			public override int Read(byte[] buffer, int offset, int count) {
				if (count == 0) return 0;
				int n = mIn.read(buffer, offset, count);
				return n < 0 ? 0 : n;
			}

			public override void Close() {
				mIn.close();
				base.Close();
			}

			public override void Flush() { }
			public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new NotSupportedException(); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		}
	}
}
