namespace java.lang {
	/// <summary>
	/// Unchecked error for a bad argument.
	/// </summary>
	public class IllegalArgumentException : RuntimeException {
		public IllegalArgumentException(string p0) : base(p0) { }
		public IllegalArgumentException() : base() { }
	}
}
