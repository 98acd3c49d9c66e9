using System;
using java.lang;

namespace org.xml.sax {
	/// <summary>
	/// XML that could not be parsed, or a handler that gave up.
	/// </summary>
	public class SAXException : ExceptionJava {
		public SAXException() { }
		public SAXException(string message) : base(message) { }
		public SAXException(string message, Exception cause) : base(message, cause) { }
	}
}
