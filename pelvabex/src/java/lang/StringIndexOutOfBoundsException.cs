namespace java.lang {
	/// <summary>
	/// Unchecked error for a string index outside the text.
	/// </summary>
	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException {
		public StringIndexOutOfBoundsException(string message) : base(message) { }
		public StringIndexOutOfBoundsException(int index) : base("String index out of range: " + index) { }
		public StringIndexOutOfBoundsException() : base() { }
	}
}
