/*
 * Turns each print into one byte array with the stream's encoding and writes it in a single call,
 * so println(s) sends the text and "\n" together. With autoFlush, the output is flushed after
 * every array write. Every output call catches any exception and sets an error flag that
 * checkError reports; nothing here ever clears it. Value overloads first become Java text through
 * StringJava.valueOf.
 */
using System;
using System.Text;
using java.lang;

namespace java.io {
	/// <summary>
	/// Writes text to another output: print/println of strings and of values in Java's form,
	/// encoded with the given encoding (default ISO-8859-1), a line ending with "\n". Errors are
	/// not thrown but remembered for checkError().
	/// </summary>
	public class PrintStream : OutputStream {
		protected OutputStream @out;
		private readonly bool mAutoFlush;
		private readonly Encoding mEncoding;
		private bool mError;

		public PrintStream(OutputStream output) : this(output, false) {
		}

		public PrintStream(OutputStream output, bool autoFlush) {
			@out = output;
			mAutoFlush = autoFlush;
			mEncoding = System.impl.EncodingHelper.Default;
		}

		public PrintStream(OutputStream output, bool autoFlush, string encoding) {
			@out = output;
			mAutoFlush = autoFlush;
			try {
				mEncoding = System.impl.EncodingHelper.javaToEncoding(encoding);
			} catch (Exception) {
				throw new UnsupportedEncodingException(encoding);
			}
		}

		public override void write(int b) {
			try {
				@out.write(b);
			} catch (Exception) {
				// write(int) does not flush even with autoFlush; only the array write does.
				mError = true;
			}
		}

		public override void write(byte[] b, int off, int len) {
			try {
				@out.write(b, off, len);
				if (mAutoFlush) @out.flush();
			} catch (Exception) {
				mError = true;
			}
		}

		public override void flush() {
			try {
				// When @out is null, flush and close do nothing, while a write throws inside its
				// try and sets the error flag.
				if (@out != null) @out.flush();
			} catch (Exception) {
				mError = true;
			}
		}

		public override void close() {
			try {
				if (@out != null) @out.close();
			} catch (Exception) {
				mError = true;
			}
		}

		public virtual bool checkError() {
			// Flushing first means a failure that only shows up on flush is counted too.
			flush();
			return mError;
		}

		public virtual void print(string s) {
			// A null string prints as the four letters "null".
			byte[] b = mEncoding.GetBytes(s ?? "null");
			write(b, 0, b.Length);
		}

		public virtual void println() {
			print("\n");
		}

		public virtual void println(string s) {
			print((s ?? "null") + "\n");
		}

		public void print(object obj) { print(StringJava.valueOf(obj)); }
		public void print(char c) { print(c.ToString()); }
		public void print(char[] chars) { print(new string(chars)); }
		public void print(int i) { print(StringJava.valueOf(i)); }
		public void print(long l) { print(StringJava.valueOf(l)); }
		public void print(float f) { print(StringJava.valueOf(f)); }
		public void print(double d) { print(StringJava.valueOf(d)); }
		public void print(bool b) { print(StringJava.valueOf(b)); }

		public void println(object obj) { println(StringJava.valueOf(obj)); }
		public void println(char c) { println(c.ToString()); }
		public void println(char[] chars) { println(new string(chars)); }
		public void println(int i) { println(StringJava.valueOf(i)); }
		public void println(long l) { println(StringJava.valueOf(l)); }
		public void println(float f) { println(StringJava.valueOf(f)); }
		public void println(double d) { println(StringJava.valueOf(d)); }
		public void println(bool b) { println(StringJava.valueOf(b)); }

		public PrintStream append(string s) {
			print(s);
			return this;
		}

		/// <summary>
		/// The char is turned into a one-character string and goes through print(string), like
		/// every other overload.
		/// </summary>
		public PrintStream append(char c) {
			print(c);
			return this;
		}
	}
}
