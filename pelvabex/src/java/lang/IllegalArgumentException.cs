/*
 * Runtime exception for a bad argument; NumberFormatException derives from it.
 */
namespace java.lang {
	public class IllegalArgumentException : RuntimeException {
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException() : base() { }
	}
}
