/*
 * Maps an input object to a long value.
 */
namespace shared.valderen.util {
    public interface LongValueExtractor<InputType> where InputType : class {
        long extractValue(InputType input);
    }
}
