/*
 * A Throwable with an optional message and cause; given only a cause, its message is empty.
 */
namespace java.lang {
	public class Error : Throwable {
		public Error(string message) : base(message) { }
		public Error(string message, Throwable cause) : base(message, cause) { }
		public Error(Throwable cause) : base("", cause) { }
		public Error() : base() { }
	}
}
