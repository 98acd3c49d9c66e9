namespace java.lang {
	/// <summary>
	/// Unchecked error for a null reference.
	/// </summary>
	public class NullPointerException : RuntimeException {
		public NullPointerException(string p0) : base(p0) { }
		public NullPointerException() : base() { }
	}
}
