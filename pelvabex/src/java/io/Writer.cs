/*
 * Every write overload ends in the abstract write(char[], off, len), which subclasses supply with
 * flush and close; append returns the writer so calls chain.
 */
using java.lang;

namespace java.io {
	/// <summary>
	/// Java's character output; subclasses write char arrays, the rest comes down to that.
	/// </summary>
	public abstract class Writer : ObjectJava {
		public virtual void write(int c) {
			// The cast keeps only the low 16 bits of c.
			write(new char[] { (char)c }, 0, 1);
		}

		public virtual void write(char[] cbuf) {
			write(cbuf, 0, cbuf.Length);
		}

		public abstract void write(char[] cbuf, int off, int len);

		public virtual void write(string str) {
			write(str, 0, str.Length);
		}

		public virtual void write(string str, int off, int len) {
			// ToCharArray copies just the slice, hence offset 0.
			write(str.ToCharArray(off, len), 0, len);
		}

		public virtual Writer append(string str) {
			// A null string is written as the text "null".
			write(str ?? "null");
			return this;
		}

		public virtual Writer append(char c) {
			write(c);
			return this;
		}

		public abstract void flush();

		public abstract void close();
	}
}
