namespace java.lang {
	/// <summary>
	/// Unchecked error for a method that cannot be found.
	/// </summary>
	public class NoSuchMethodException : RuntimeException {
		public NoSuchMethodException(string p0) : base(p0) { }
		public NoSuchMethodException() : base() { }
	}
}
