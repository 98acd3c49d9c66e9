/*
 * Its Message is always empty, whatever text was passed to the constructor.
 */
using System;

namespace java.lang {
	public class InterruptedException : Exception {
		public InterruptedException(string message) : base(message) { }
		public InterruptedException() : base() { }

		public override string Message {
			get {
				return "";
			}
		}
	}
}
