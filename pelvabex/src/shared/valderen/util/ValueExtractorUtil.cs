/*
 * Offers toPath as the entry point for building extractor chains; the internal constructor keeps
 * instances from being created outside its assembly.
 */
namespace shared.valderen.util
{
    public class ValueExtractorUtil : java.lang.ObjectJava
    {
        internal ValueExtractorUtil()
        {
        }

        public static ValueExtractorPath<T1, T2> toPath<T1, T2>(ValueExtractor<T1, T2> extractor) where T1 : class where T2 : class
        {
            return new ValueExtractorPath<T1, T2>(extractor);
        }
    }
}
