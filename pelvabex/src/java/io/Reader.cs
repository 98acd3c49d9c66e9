using java.lang;

namespace java.io {
	/// <summary>
	/// Java's character input; subclasses read into char arrays, read() and skip() come down to
	/// that. -1 marks the end.
	/// </summary>
	public abstract class Reader : ObjectJava {
		public virtual int read() {
			char[] cb = new char[1];
			return read(cb, 0, 1) == -1 ? -1 : cb[0];
		}

		public virtual int read(char[] cbuf) {
			return read(cbuf, 0, cbuf.Length);
		}

		public abstract int read(char[] cbuf, int off, int len);

		public virtual long skip(long n) {
			long skipped = 0;
			while (skipped < n && read() != -1) skipped++;
			return skipped;
		}

		public virtual bool ready() {
			return false;
		}

		public virtual bool markSupported() {
			return false;
		}

		public virtual void mark(int readAheadLimit) {
			throw new IOException("mark() not supported");
		}

		public virtual void reset() {
			throw new IOException("reset() not supported");
		}

		public abstract void close();
	}
}
