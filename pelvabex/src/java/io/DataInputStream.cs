/*
 * Wraps another InputStream. The stream members delegate to it, and the DataInput members build
 * big-endian values byte by byte through readOne, which turns end of stream into EOFException. The
 * static readUTF accepts any DataInput.
 */
using System;
using System.Text;

namespace java.io {
	/// <summary>
	/// Reads Java's binary values from another input: big-endian numbers and modified UTF-8
	/// strings (as DataOutputStream writes them). Running out of bytes inside a value throws
	/// EOFException.
	/// </summary>
	public class DataInputStream : InputStream, DataInput {
		protected InputStream @in;

		public DataInputStream(InputStream input) {
			this.@in = input;
		}

		public override int read() {
			return @in.read();
		}

		public override int read(byte[] b, int off, int len) {
			return @in.read(b, off, len);
		}

		public override long skip(long n) {
			return @in.skip(n);
		}

		public override int available() {
			return @in.available();
		}

		public override void close() {
			@in.close();
		}

		public override void mark(int readlimit) {
			@in.mark(readlimit);
		}

		public override void reset() {
			@in.reset();
		}

		public override bool markSupported() {
			return @in.markSupported();
		}

		public override System.IO.Stream getNetStream() {
			return @in.getNetStream();
		}

		public void readFully(byte[] b) {
			readFully(b, 0, b.Length);
		}

		/// <summary>
		/// A single read may return fewer bytes than asked, so reading loops. A negative count
		/// throws, leaving b partly filled.
		/// </summary>
		public void readFully(byte[] b, int off, int len) {
			int n = 0;
			while (n < len) {
				int count = @in.read(b, off + n, len - n);
				if (count < 0) throw new EOFException();
				n += count;
			}
		}

		public int skipBytes(int n) {
			int total = 0;
			int cur;
			// The loop stops when skip returns 0, so the total can be less than n.
			while (total < n && (cur = (int)@in.skip(n - total)) > 0) {
				total += cur;
			}
			return total;
		}

		private int readOne() {
			int c = @in.read();
			if (c < 0) throw new EOFException();
			return c;
		}

		public bool readBoolean() {
			return readOne() != 0;
		}

		public byte readByte() {
			return (byte)readOne();
		}

		public int readUnsignedByte() {
			return readOne();
		}

		public short readShort() {
			return (short)readUnsignedShort();
		}

		public int readUnsignedShort() {
			int c1 = readOne();
			int c2 = readOne();
			// Bytes 0x12, 0x34 give 0x1234. readShort casts this value, so 0xFF, 0xFE gives -2.
			return (c1 << 8) | c2;
		}

		public char readChar() {
			return (char)readUnsignedShort();
		}

		public int readInt() {
			int c1 = readOne();
			int c2 = readOne();
			int c3 = readOne();
			int c4 = readOne();
			return (c1 << 24) | (c2 << 16) | (c3 << 8) | c4;
		}

		public long readLong() {
			long hi = readInt();
			// Masking stops the sign bit of the low int from filling the high half when it is
			// widened to long.
			long lo = readInt() & 0xFFFFFFFFL;
			return (hi << 32) | lo;
		}

		public float readFloat() {
			// GetBytes and ToSingle use the same machine byte order, so the int's bits are
			// reinterpreted unchanged.
			return BitConverter.ToSingle(BitConverter.GetBytes(readInt()), 0);
		}

		public double readDouble() {
			return BitConverter.Int64BitsToDouble(readLong());
		}

		public string readUTF() {
			return readUTF(this);
		}

		/// <summary>
		/// A two-byte length, then that many bytes of modified UTF-8 (one to three bytes a char).
		/// </summary>
		public static string readUTF(DataInput input) {
			// The length is unsigned, from 0 to 65535; a length of 0 yields "".
			int utflen = input.readUnsignedShort();
			byte[] bytes = new byte[utflen];
			input.readFully(bytes, 0, utflen);
			StringBuilder sb = new StringBuilder(utflen);
			int i = 0;
			while (i < utflen) {
				int c = bytes[i];
				// A byte widens to 0..255, so the top nibble is 0..15. Nibbles 0–7 mark one byte,
				// 12–13 a two-byte char and 14 a three-byte char. Nibbles 8–11 (continuation
				// bytes) and 15 fall to default.
				switch (c >> 4) {
				case 0: case 1: case 2: case 3: case 4: case 5: case 6: case 7:
					i++;
					sb.Append((char)c);
					break;
				case 12: case 13: {
					// i is advanced first, so i > utflen means the second byte lies past the end.
					i += 2;
					if (i > utflen) throw new UTFDataFormatException("malformed input: partial character at end");
					int c2 = bytes[i - 1];
					if ((c2 & 0xC0) != 0x80) throw new UTFDataFormatException("malformed input around byte " + i);
					// For example, 0xC3 0xA9 gives (0x03 << 6) | 0x29 = 0xE9.
					sb.Append((char)(((c & 0x1F) << 6) | (c2 & 0x3F)));
					break;
				}
				case 14: {
					i += 3;
					if (i > utflen) throw new UTFDataFormatException("malformed input: partial character at end");
					int c2 = bytes[i - 2];
					int c3 = bytes[i - 1];
					if (((c2 & 0xC0) != 0x80) || ((c3 & 0xC0) != 0x80))
						throw new UTFDataFormatException("malformed input around byte " + (i - 1));
					sb.Append((char)(((c & 0x0F) << 12) | ((c2 & 0x3F) << 6) | (c3 & 0x3F)));
					break;
				}
				default:
					throw new UTFDataFormatException("malformed input around byte " + i);
				}
			}
			return sb.ToString();
		}
	}
}
