/*
 * Maps an input object to a result object, both of reference type.
 */
namespace shared.valderen.util {
    public interface ValueExtractor<InputType, ResultType> where InputType : class where ResultType : class {
        ResultType extractValue(InputType input);
    }
}
