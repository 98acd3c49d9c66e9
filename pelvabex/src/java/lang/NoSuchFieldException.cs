/*
 * Runtime exception with an optional message for a field that cannot be found.
 */
namespace java.lang {
	public class NoSuchFieldException : RuntimeException {
		public NoSuchFieldException(string message) : base(message) { }
		public NoSuchFieldException() : base() { }
	}
}
