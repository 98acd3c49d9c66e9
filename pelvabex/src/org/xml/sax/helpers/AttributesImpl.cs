using System.Collections.Generic;
using System.Xml;

namespace org.xml.sax.helpers {
	/// <summary>
	/// The attributes of the element an XmlReader stands on, copied at once, so they stay valid
	/// after the reader moves on.
	/// </summary>
	public class AttributesImpl : Attributes {
		private readonly List<string> mNames = new List<string>();
		private readonly List<string> mValues = new List<string>();

		public AttributesImpl(XmlReader reader) {
			if (reader.MoveToFirstAttribute()) {
				do {
					mNames.Add(reader.Name);
					mValues.Add(reader.Value);
				} while (reader.MoveToNextAttribute());
				reader.MoveToElement();
			}
		}

		public int getLength() {
			return mNames.Count;
		}

		public string getQName(int index) {
			return index >= 0 && index < mNames.Count ? mNames[index] : null;
		}

		public string getValue(int index) {
			return index >= 0 && index < mValues.Count ? mValues[index] : null;
		}

		public string getValue(string qName) {
			int i = mNames.IndexOf(qName);
			return i < 0 ? null : mValues[i];
		}
	}
}
