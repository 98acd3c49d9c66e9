using System;

namespace java.lang {
	/// <summary>
	/// Base of ExceptionJava and Error; a .NET exception, so it can be thrown and caught as one.
	/// </summary>
	public class Throwable : Exception {
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, Exception cause) : base(message, cause) { }
		public Throwable(Exception cause) : base(cause == null ? null : cause.Message, cause) { }

		public virtual Exception getCause() {
			return InnerException;
		}
	}
}
