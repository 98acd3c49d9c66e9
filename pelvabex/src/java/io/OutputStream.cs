/*
 * Connects Java-style byte output and .NET streams both ways. Built on a Stream, every write,
 * flush and close goes to that stream, and a System.IO.IOException from a write is thrown again as
 * the Java IOException. Built with none, a subclass supplies write(int), and the array write falls
 * back to it byte by byte. getNetStream gives the reverse view for .NET APIs that want a Stream.
 */
using System;
using java.lang;

namespace java.io {
	/// <summary>
	/// Java's byte output. Built over a .NET stream it writes to that stream; subclasses without
	/// one override write(int). write(int) writes the low 8 bits.
	/// </summary>
	public class OutputStream : ObjectJava {
		protected System.IO.Stream mStream;

		public OutputStream() {
		}

		public OutputStream(System.IO.Stream stream) {
			mStream = stream;
		}

		public virtual void write(int b) {
			if (mStream == null) throw new IOException("no output");
			try {
				// The cast keeps only the low 8 bits, so write(0x1FF) writes 0xFF.
				mStream.WriteByte((byte)b);
			} catch (System.IO.IOException e) {
				throw new IOException(e.Message, e);
			}
		}

		public virtual void write(byte[] b) {
			write(b, 0, b.Length);
		}

		public virtual void write(byte[] b, int off, int len) {
			if (mStream != null) {
				try {
					mStream.Write(b, off, len);
				} catch (System.IO.IOException e) {
					throw new IOException(e.Message, e);
				}
				// Returning here means the byte-by-byte loop below runs only when there is no
				// stream.
				return;
			}
			// Each byte goes through the overridable write(int); since C# bytes are unsigned, 0xFF
			// arrives as 255.
			for (int i = 0; i < len; i++) {
				write(b[off + i]);
			}
		}

		public virtual void flush() {
			// Unlike the writes, flush and close pass stream exceptions through without rewrapping
			// them.
			if (mStream != null) mStream.Flush();
		}

		public virtual void close() {
			if (mStream != null) mStream.Close();
		}

		/// <summary>
		/// This output as a .NET stream: the wrapped one, or a write-only stream over write().
		/// </summary>
		public virtual System.IO.Stream getNetStream() {
			// With no stream, each call makes a new adapter over this object.
			return mStream ?? new NetStream(this);
		}

		private class NetStream : System.IO.Stream {
			private readonly OutputStream mOut;

			public NetStream(OutputStream output) {
				mOut = output;
			}

			public override bool CanRead { get { return false; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return true; } }
			public override long Length { get { throw new NotSupportedException(); } }
			public override long Position {
				get { throw new NotSupportedException(); }
				set { throw new NotSupportedException(); }
			}

			public override void Write(byte[] buffer, int offset, int count) {
				mOut.write(buffer, offset, count);
			}

			public override void Flush() {
				mOut.flush();
			}

			/// <summary>
			/// Closing the adapter closes the wrapped OutputStream before the base Stream cleanup.
			/// </summary>
			public override void Close() {
				mOut.close();
				base.Close();
			}

			public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
			public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new NotSupportedException(); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
		}
	}
}
