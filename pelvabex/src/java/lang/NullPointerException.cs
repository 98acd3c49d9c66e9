/*
 * Runtime exception with an optional message for a use of a null reference.
 */
namespace java.lang {
	public class NullPointerException : RuntimeException {
		public NullPointerException(string message) : base(message) { }
		public NullPointerException() : base() { }
	}
}
