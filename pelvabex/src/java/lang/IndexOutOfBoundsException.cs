namespace java.lang {
	/// <summary>
	/// Unchecked error for an index outside its range.
	/// </summary>
	public class IndexOutOfBoundsException : RuntimeException {
		public IndexOutOfBoundsException(string p0) : base(p0) { }
		public IndexOutOfBoundsException() : base() { }
	}
}
