/*
 * Filter hooks for a document processed with an XmlLineParser, covering document start and end,
 * each line, start tags with a Hashtable, end tags and text, all writing to a StringRenderTarget.
 */
using java.lang;
using java.util;

namespace  shared.valderen.tour {
    

  /** for unpacking and cutting down input html-files, which might be
   *  generated from direct XML display */
    public interface ITourUnpackerFilter {
        bool beginDocument(XmlLineParser saxParser, StringRenderTarget resultHtml);

        bool endDocument(XmlLineParser saxParser, StringRenderTarget resultHtml);

        bool filterLine(string line, XmlLineParser saxParser, StringRenderTarget resultHtml);

        bool filterStartTagBefore(string tagname, Hashtable tag, StringRenderTarget resultHtml);

        /// <summary>
        /// The only hook that returns void; all the others return a bool.
        /// </summary>
        void filterStartTagAfter(string tagname, Hashtable tag, StringRenderTarget resultHtml);

        bool filterEndTag(string tagname, StringRenderTarget resultHtml);

        bool filterTextFound(string txt, StringRenderTarget resultHtml);
    }
}
