/*
 * Runtime exception with an optional message, for an index outside a valid range.
 */
namespace java.lang {
	public class IndexOutOfBoundsException : RuntimeException {
		public IndexOutOfBoundsException(string message) : base(message) { }
		public IndexOutOfBoundsException() : base() { }
	}
}
