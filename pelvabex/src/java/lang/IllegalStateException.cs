/*
 * Runtime exception with an optional message, for an object in an unsuitable state.
 */
namespace java.lang {
	public class IllegalStateException : RuntimeException {
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException() : base() { }
	}
}
