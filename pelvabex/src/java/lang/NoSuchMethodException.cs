/*
 * Runtime exception with an optional message for a method that cannot be found.
 */
namespace java.lang {
	public class NoSuchMethodException : RuntimeException {
		public NoSuchMethodException(string message) : base(message) { }
		public NoSuchMethodException() : base() { }
	}
}
