using System;
using java.lang;

namespace java.io {
	/// <summary>
	/// A failed read, write, open or close.
	/// </summary>
	public class IOException : ExceptionJava {
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, Exception cause) : base(message, cause) { }
		public IOException(Exception cause) : base(cause == null ? null : cause.Message, cause) { }
	}
}
