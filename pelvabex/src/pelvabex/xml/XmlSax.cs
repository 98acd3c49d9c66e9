/*
 * Parses XML streams with one namespace-aware SAX parser. The parser is created on the first call
 * and kept in a shared static field for every later call, and the handler receives the parse
 * events.
 */
using javax.xml.parsers;
using valderen.util;
namespace pelvabex.xml
{
	/// <summary>
	/// Abstract superclass for pelvabex  Sax parser
	/// </summary>
	public abstract class XmlSax : java.lang.ObjectJava
	{
		public static SAXParser mParser;
		
		public static void parse(java.io.InputStream is2, org.xml.sax.helpers.DefaultHandler xmlObj)
		{
			if (mParser == null)
			{
				SAXParserFactory factory = SAXParserFactory.newInstance();
				factory.setNamespaceAware(true);
				mParser = factory.newSAXParser();
			}
			mParser.parse(is2, xmlObj);
		}
	}
}
