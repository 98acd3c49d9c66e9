/*
 * Thrown for text that is not a valid number; IntegerJava.parseInt throws it.
 */
namespace java.lang {
	public class NumberFormatException : IllegalArgumentException {
		public NumberFormatException(string message) : base(message) { }
		public NumberFormatException() : base() { }
	}
}
