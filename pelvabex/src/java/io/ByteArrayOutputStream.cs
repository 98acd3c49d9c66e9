using System;

namespace java.io {
	/// <summary>
	/// Collects the bytes written in memory; toByteArray hands out a copy. Closing has no effect.
	/// </summary>
	public class ByteArrayOutputStream : OutputStream {
		public ByteArrayOutputStream() : base(new System.IO.MemoryStream()) {
		}

		public ByteArrayOutputStream(int size) : base(new System.IO.MemoryStream(size)) {
		}

		private System.IO.MemoryStream memory {
			get { return (System.IO.MemoryStream)mStream; }
		}

		public virtual byte[] toByteArray() {
			return memory.ToArray();
		}

		public virtual int size() {
			return (int)memory.Length;
		}

		public virtual void reset() {
			memory.SetLength(0);
		}

		public virtual void writeTo(OutputStream output) {
			output.write(memory.GetBuffer(), 0, (int)memory.Length);
		}

		/// <summary>
		/// The bytes decoded with the default encoding (ISO-8859-1).
		/// </summary>
		public override string ToString() {
			return java.lang.StringJava.createString(toByteArray());
		}

		public override string toString() {
			return ToString();
		}

		public virtual string toString(string encoding) {
			return java.lang.StringJava.createString(toByteArray(), encoding);
		}

		public override void close() {
		}
	}
}
