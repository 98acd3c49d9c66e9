using System;

namespace java.io {
	/// <summary>
	/// Writes Java's binary values to another output: big-endian numbers and modified UTF-8
	/// strings (a two-byte length, then one to three bytes a char, '\0' as two bytes).
	/// </summary>
	public class DataOutputStream : OutputStream {
		protected OutputStream @out;
		protected int written;

		public DataOutputStream(OutputStream output) {
			this.@out = output;
		}

		public override void write(int b) {
			@out.write(b);
			written++;
		}

		public override void write(byte[] b, int off, int len) {
			@out.write(b, off, len);
			written += len;
		}

		public override void flush() {
			@out.flush();
		}

		public override void close() {
			try {
				flush();
			} finally {
				@out.close();
			}
		}

		public override System.IO.Stream getNetStream() {
			return @out.getNetStream();
		}

		/// <summary>
		/// The count of bytes written so far.
		/// </summary>
		public int size() {
			return written;
		}

		public void writeBoolean(bool v) {
			write(v ? 1 : 0);
		}

		public void writeByte(int v) {
			write(v);
		}

		public void writeShort(int v) {
			write(new byte[] { (byte)(v >> 8), (byte)v }, 0, 2);
		}

		public void writeChar(int v) {
			writeShort(v);
		}

		public void writeInt(int v) {
			write(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }, 0, 4);
		}

		public void writeLong(long v) {
			byte[] b = new byte[8];
			for (int i = 0; i < 8; i++) {
				b[i] = (byte)(v >> (56 - 8 * i));
			}
			write(b, 0, 8);
		}

		public void writeFloat(float v) {
			writeInt(BitConverter.ToInt32(BitConverter.GetBytes(v), 0));
		}

		public void writeDouble(double v) {
			writeLong(BitConverter.DoubleToInt64Bits(v));
		}

		/// <summary>
		/// The low byte of each char.
		/// </summary>
		public void writeBytes(string s) {
			byte[] b = new byte[s.Length];
			for (int i = 0; i < s.Length; i++) b[i] = (byte)s[i];
			write(b, 0, b.Length);
		}

		public void writeChars(string s) {
			foreach (char c in s) writeChar(c);
		}

		public void writeUTF(string str) {
			byte[] b = encodeUTF(str);
			write(b, 0, b.Length);
		}

		/// <summary>
		/// The bytes writeUTF writes: the length, then the modified UTF-8; a string over 65535
		/// bytes throws UTFDataFormatException.
		/// </summary>
		internal static byte[] encodeUTF(string str) {
			int utflen = 0;
			foreach (char c in str) {
				if (c >= 0x0001 && c <= 0x007F) utflen++;
				else if (c > 0x07FF) utflen += 3;
				else utflen += 2;
			}
			if (utflen > 65535) throw new UTFDataFormatException("encoded string too long: " + utflen + " bytes");
			byte[] bytes = new byte[utflen + 2];
			int n = 0;
			bytes[n++] = (byte)(utflen >> 8);
			bytes[n++] = (byte)utflen;
			foreach (char c in str) {
				if (c >= 0x0001 && c <= 0x007F) {
					bytes[n++] = (byte)c;
				} else if (c > 0x07FF) {
					bytes[n++] = (byte)(0xE0 | ((c >> 12) & 0x0F));
					bytes[n++] = (byte)(0x80 | ((c >> 6) & 0x3F));
					bytes[n++] = (byte)(0x80 | (c & 0x3F));
				} else {
					bytes[n++] = (byte)(0xC0 | ((c >> 6) & 0x1F));
					bytes[n++] = (byte)(0x80 | (c & 0x3F));
				}
			}
			return bytes;
		}
	}
}
