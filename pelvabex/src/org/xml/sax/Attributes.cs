namespace org.xml.sax {
	/// <summary>
	/// The attributes of an element as a SAX handler gets them.
	/// </summary>
	public interface Attributes {
		int getLength();
		string getQName(int index);
		string getValue(int index);
		/// <summary>
		/// The value of the attribute of that name, or null if the element has none.
		/// </summary>
		string getValue(string qName);
	}
}
