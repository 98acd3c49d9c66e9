/*
 * Chains two extractors into one: the input goes through extractor1, and that result goes through
 * extractor2.
 */
namespace shared.valderen.util
{
    public class ValueExtractorConcat<T1, T2, T3> : java.lang.ObjectJava, ValueExtractor<T1, T3> where T1 : class where T2 : class where T3 : class
    {
        public ValueExtractor<T1, T2> extractor1;
        public ValueExtractor<T2, T3> extractor2;

        public ValueExtractorConcat(ValueExtractor<T1, T2> extractor1, ValueExtractor<T2, T3> extractor2)
        {
            this.extractor1 = extractor1;
            this.extractor2 = extractor2;
        }

        public virtual T3 extractValue(T1 input)
        {
            // Nothing checks the value between the steps, so extractor2 receives whatever
            // extractor1 returns, null included.
            return extractor2.extractValue(extractor1.extractValue(input));
        }
    }
}
