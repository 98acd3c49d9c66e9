namespace java.lang {
	/// <summary>
	/// Derives from IllegalArgumentException, so catching that type also catches this one.
	/// </summary>
	public class NumberFormatException : IllegalArgumentException {
		public NumberFormatException(string p0) : base(p0) { }
		public NumberFormatException() : base() { }
	}
}
