namespace java.lang {
	/// <summary>
	/// The same as StringBuffer, under its other Java name.
	/// </summary>
	public class StringBuilder : AbstractStringBuilder<StringBuilder> {
		public StringBuilder() { }
		public StringBuilder(int capacity) : base(capacity) { }
		public StringBuilder(string str) : base(str) { }
	}
}
