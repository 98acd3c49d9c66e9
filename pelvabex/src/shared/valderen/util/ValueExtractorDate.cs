/*
 * Reads a date from any input by casting it to WithDate and calling getDate; an input that does
 * not implement WithDate makes the cast throw.
 */
using java.util;

namespace shared.valderen.util
{
    public class ValueExtractorDate<InputType> : java.lang.ObjectJava, ValueExtractor<InputType, java.util.Date> where InputType : class
    {
        public virtual Date extractValue(InputType input)
        {
            return ((WithDate) input).getDate();
        }
    }
}
