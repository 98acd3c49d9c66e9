using System;

namespace java.lang {
	/// <summary>
	/// The common body of StringBuffer and StringBuilder, over a .NET StringBuilder. Every append,
	/// insert and delete returns the object itself, typed as the subclass, so calls chain. Numbers
	/// are written the way Java writes them (1.0, not 1; a dot in every culture).
	/// </summary>
	public abstract class AbstractStringBuilder<T> : ObjectJava where T : AbstractStringBuilder<T> {
		protected System.Text.StringBuilder mBuffer;

		protected AbstractStringBuilder() {
			mBuffer = new System.Text.StringBuilder();
		}

		protected AbstractStringBuilder(int capacity) {
			mBuffer = new System.Text.StringBuilder(capacity);
		}

		protected AbstractStringBuilder(string str) {
			mBuffer = new System.Text.StringBuilder(str);
		}

		private T self() {
			return (T)this;
		}

		public T append(string str) {
			mBuffer.Append(str ?? "null");
			return self();
		}

		public T append(string str, int start, int end) {
			mBuffer.Append(str ?? "null", start, end - start);
			return self();
		}

		public T append(object obj) {
			mBuffer.Append(StringJava.valueOf(obj));
			return self();
		}

		public T append(char c) {
			mBuffer.Append(c);
			return self();
		}

		public T append(char[] chars) {
			mBuffer.Append(chars);
			return self();
		}

		public T append(char[] chars, int offset, int len) {
			mBuffer.Append(chars, offset, len);
			return self();
		}

		public T append(int i) {
			mBuffer.Append(StringJava.valueOf(i));
			return self();
		}

		public T append(long l) {
			mBuffer.Append(StringJava.valueOf(l));
			return self();
		}

		public T append(float f) {
			mBuffer.Append(StringJava.valueOf(f));
			return self();
		}

		public T append(double d) {
			mBuffer.Append(StringJava.valueOf(d));
			return self();
		}

		public T append(bool b) {
			mBuffer.Append(StringJava.valueOf(b));
			return self();
		}

		public T insert(int offset, string str) {
			mBuffer.Insert(offset, str ?? "null");
			return self();
		}

		public T insert(int offset, char c) {
			mBuffer.Insert(offset, c);
			return self();
		}

		public T insert(int offset, char[] chars) {
			mBuffer.Insert(offset, chars);
			return self();
		}

		public T insert(int offset, object obj) {
			return insert(offset, StringJava.valueOf(obj));
		}

		public T insert(int offset, int i) {
			return insert(offset, StringJava.valueOf(i));
		}

		public T insert(int offset, long l) {
			return insert(offset, StringJava.valueOf(l));
		}

		public T insert(int offset, double d) {
			return insert(offset, StringJava.valueOf(d));
		}

		public T insert(int offset, bool b) {
			return insert(offset, StringJava.valueOf(b));
		}

		/// <summary>
		/// Removes the characters from start up to end (exclusive); an end past the length stops
		/// at the length.
		/// </summary>
		public T delete(int start, int end) {
			if (end > mBuffer.Length) end = mBuffer.Length;
			if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start);
			mBuffer.Remove(start, end - start);
			return self();
		}

		public T deleteCharAt(int index) {
			if (index < 0 || index >= mBuffer.Length) throw new StringIndexOutOfBoundsException(index);
			mBuffer.Remove(index, 1);
			return self();
		}

		/// <summary>
		/// Puts str in place of the characters from start up to end (exclusive, stopped at the
		/// length).
		/// </summary>
		public T replace(int start, int end, string str) {
			if (end > mBuffer.Length) end = mBuffer.Length;
			if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start);
			mBuffer.Remove(start, end - start);
			mBuffer.Insert(start, str);
			return self();
		}

		public T reverse() {
			char[] chars = mBuffer.ToString().ToCharArray();
			System.Array.Reverse(chars);
			mBuffer.Length = 0;
			mBuffer.Append(chars);
			return self();
		}

		public char charAt(int index) {
			if (index < 0 || index >= mBuffer.Length) throw new StringIndexOutOfBoundsException(index);
			return mBuffer[index];
		}

		public void setCharAt(int index, char c) {
			if (index < 0 || index >= mBuffer.Length) throw new StringIndexOutOfBoundsException(index);
			mBuffer[index] = c;
		}

		/// <summary>
		/// Cuts the text to the new length, or pads it with '\0' characters.
		/// </summary>
		public void setLength(int length) {
			mBuffer.Length = length;
		}

		public int Length() {
			return mBuffer.Length;
		}

		public int length() {
			return mBuffer.Length;
		}

		public int indexOf(string str) {
			return StringEx.indexOf(mBuffer.ToString(), str);
		}

		public int indexOf(string str, int fromIndex) {
			return StringEx.indexOf(mBuffer.ToString(), str, fromIndex);
		}

		public int lastIndexOf(string str) {
			return StringEx.lastIndexOf(mBuffer.ToString(), str);
		}

		public string substring(int start) {
			return StringEx.substring(mBuffer.ToString(), start);
		}

		public string substring(int start, int end) {
			return StringEx.substring(mBuffer.ToString(), start, end);
		}

		public void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin) {
			mBuffer.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
		}

		public override string toString() {
			return mBuffer.ToString();
		}

		public override string ToString() {
			return mBuffer.ToString();
		}
	}
}
