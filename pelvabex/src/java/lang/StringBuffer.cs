namespace java.lang {
	/// <summary>
	/// A changeable string (Java API: append, insert, delete, setCharAt ...).
	/// </summary>
	public class StringBuffer : AbstractStringBuilder<StringBuffer> {
		public StringBuffer() { }
		public StringBuffer(int capacity) : base(capacity) { }
		public StringBuffer(string str) : base(str) { }
	}
}
