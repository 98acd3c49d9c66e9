using System;

namespace java.lang {
	public class InterruptedException : Exception {
		public InterruptedException(string p0) : base(p0) { }
		public InterruptedException() : base() { }

		public override string Message {
			// The message is always empty, whatever text the constructor received.
			get {
				return "";
			}
		}
	}
}
