/*
 * Signals a bad array index; passing 5 as the int gives the message "Index: 5".
 */
using System;

namespace java.lang {
	public class ArrayIndexOutOfBoundsException : Exception {
		public ArrayIndexOutOfBoundsException() {
		}

		public ArrayIndexOutOfBoundsException(int idx)
			: base("Index: " + idx) {
		}

		public ArrayIndexOutOfBoundsException(string msg)
			: base(msg) {
		}
	}
}
