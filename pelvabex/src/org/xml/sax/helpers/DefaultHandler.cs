using java.lang;

namespace org.xml.sax.helpers {
	/// <summary>
	/// A SAX handler that ignores every event; subclasses override the ones they need.
	/// </summary>
	public class DefaultHandler : ObjectJava {
		public virtual void startDocument() {
		}

		public virtual void endDocument() {
		}

		public virtual void startElement(string uri, string localName, string qName, Attributes attributes) {
		}

		public virtual void endElement(string uri, string localName, string qName) {
		}

		public virtual void characters(char[] ch, int start, int length) {
		}
	}
}
