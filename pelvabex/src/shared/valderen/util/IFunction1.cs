/*
 * Function that maps one reference-type input to a reference-type result.
 */
namespace shared.valderen.util {
    public interface IFunction1<T,R> where T : class where R : class {

        R getValue(T input);
    }
}
