/*
 * Drives a SAX-style DefaultHandler from a .NET XmlTextReader. parse reads the input stream as
 * UTF-8 and calls startDocument. It then walks the nodes in order: text and CDATA become
 * characters calls, elements become startElement, and end tags become endElement. It finishes with
 * endDocument, and XML errors surface as SAXException. Namespaces are dropped: the reader subclass
 * reports an empty namespace URI, and the plain element name is passed for all three name
 * arguments.
 */
using System;
using org.xml.sax;
using System.IO;
using org.xml.sax.helpers;
using System.Xml;
using System.Text;
using java.lang;
using java.io;

namespace javax.xml.parsers {
    public abstract partial class SAXParser : ObjectJava {

        public abstract void parse (InputStream input, DefaultHandler handler);

        public XMLReader getXMLReader () {
            return new XMLReader ();
        }
    }

    class SAXParserImpl : SAXParser {
        public override void parse (InputStream input, DefaultHandler handler) {
            try {
                XmlTextReader reader = new XmlTextReaderNoNamespace (
                        new StreamReader (
                            input.getNetStream(), 
                            Encoding.UTF8));
                // With no resolver, external entities and DTDs are not fetched from outside the
                // stream.
                reader.XmlResolver = null;

                handler.startDocument ();
                while (reader.Read ()) {
                    if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA) {
                        var chars = StringEx.toCharArray(reader.Value);
                        handler.characters (chars, 0, chars.Length);
                    } else if (reader.NodeType == XmlNodeType.Element) {
                        var name = reader.Name;
                        // The flag is read here because a self-closing element such as <a/> yields
                        // no EndElement node, so its end must be reported straight after
                        // startElement.
                        var isEmpty = reader.IsEmptyElement;
                        handler.startElement (name, name, name, new AttributesImpl (reader));
                        if (isEmpty) {
                            handler.endElement (name, name, name);
                        }
                    } else if (reader.NodeType == XmlNodeType.EndElement) {
                        // Only end element nodes are reported as end elements; whitespace,
                        // comments and the XML declaration are skipped.
                        handler.endElement (reader.Name, reader.Name, reader.Name);
                    }
                }
                handler.endDocument ();

            } catch (XmlException e) {
                throw new SAXException(e.Message,e);
            }
        }
    }
    public class XMLReader {
        public void setFeature (string name, bool value) {
        }

    }

    public class XmlTextReaderNoNamespace : XmlTextReader {
        public XmlTextReaderNoNamespace (StreamReader rd) : base (rd) { }
        public override string NamespaceURI {
            get { return string.Empty; }
        }
    }
}
