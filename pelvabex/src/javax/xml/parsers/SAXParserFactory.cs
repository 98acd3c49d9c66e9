namespace javax.xml.parsers
{
    using java.lang;

    /// <summary>
    /// Each call to newInstance creates a new factory, and each factory hands out a new
    /// SAXParserImpl. Namespace awareness is ignored.
    /// </summary>
    public class SAXParserFactory : ObjectJava
    {


        private SAXParserFactory(){
        }

        public static SAXParserFactory newInstance()
        {
            return new SAXParserFactory();
        }

        public SAXParser newSAXParser() {
            return new SAXParserImpl();
        }

        public virtual void setNamespaceAware(bool awareness)
        {
        }

        /// <summary>
        /// The parsers resolve no external entity or DTD in any case (no XmlResolver), which is
        /// what the callers switch the external-entity features off for.
        /// </summary>
        public virtual void setFeature(string name, bool value)
        {
        }

    }
}
