using System;

namespace java.lang {
	public class RuntimeException : Exception {
		public RuntimeException(string p0, Exception e) : base(p0, e) { }
		public RuntimeException(string p0) : base(p0) { }
		public RuntimeException() : base() { }
		/// <summary>
		/// Wraps the cause with an empty message.
		/// </summary>
		public RuntimeException(Exception e) : base("", e) { }
	}
}
