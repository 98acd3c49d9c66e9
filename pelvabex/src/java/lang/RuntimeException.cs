/*
 * Derives from System.Exception directly; the cause-only constructor gives an empty message.
 */
using System;

namespace java.lang {
	public class RuntimeException : Exception {
		public RuntimeException(string message, Exception e) : base(message, e) { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException() : base() { }
		public RuntimeException(Exception e) : base("", e) { }
	}
}
