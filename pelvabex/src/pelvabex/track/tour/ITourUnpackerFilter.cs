/*
 * Hooks into unpacking a tour document. The hooks are invoked at the beginning and end of the
 * document, for each line, before and after each start tag with its attribute table, for end tags
 * and for text found, and each hook writes to the result HTML target. All hooks except
 * filterStartTagAfter return bool.
 */
using pelvabex.util;

namespace pelvabex.track.tour {

	public interface ITourUnpackerFilter {


		bool beginDocument(XmlLineParser saxParser, StringRenderTarget resultHtml);

		bool endDocument(XmlLineParser saxParser, StringRenderTarget resultHtml);

		bool filterLine(string line, XmlLineParser saxParser, StringRenderTarget resultHtml);

		bool filterStartTagBefore(string tagname, java.util.Hashtable tag, StringRenderTarget resultHtml);

		void filterStartTagAfter(string tagname, java.util.Hashtable tag, StringRenderTarget resultHtml);

		bool filterEndTag(string tagname, StringRenderTarget resultHtml);

		bool filterTextFound(string txt, StringRenderTarget resultHtml);

	}

}
