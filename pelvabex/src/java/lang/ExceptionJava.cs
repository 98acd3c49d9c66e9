/*
 * A Throwable that drops every "java." from its Message and prints itself as "class " plus its
 * type name.
 */
using System;
using java.io;

namespace java.lang {
	public class ExceptionJava : Throwable {
		public ExceptionJava(string message) : base(message) { }
		public ExceptionJava() { }
		public ExceptionJava(string message, Exception reason) : base(message, reason) { }

		public override string Message {
			get {
				return base.Message.Replace("java.", "");
			}
		}

		public override string ToString() {
			string name = this.GetType().Name.Replace("java.", "");
			return "class " + name;
		}
	}
}
