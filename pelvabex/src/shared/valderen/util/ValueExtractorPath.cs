/*
 * Wraps an extractor so further steps can be added one at a time. add returns a new path whose
 * extractor runs the current step and then the given one, and this path stays unchanged.
 * toPath(a).add(b).add(c) therefore runs a, b and c in that order.
 */
namespace shared.valderen.util
{
    public class ValueExtractorPath<T1, T2> : java.lang.ObjectJava, ValueExtractor<T1, T2> where T1 : class where T2 : class
    {
        public ValueExtractor<T1, T2> extractor;

        public ValueExtractorPath(ValueExtractor<T1, T2> extractor)
        {
            this.extractor = extractor;
        }

        public virtual ValueExtractorPath<T1, T3> add<T3>(ValueExtractor<T2, T3> valueExtractor) where T3 : class
        {
            return new ValueExtractorPath<T1, T3>(new ValueExtractorConcat<T1, T2, T3>(extractor,  valueExtractor));
        }

        public virtual T2 extractValue(T1 input)
        {
            return extractor.extractValue(input);
        }
    }
}
