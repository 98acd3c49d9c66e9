/*
 * Supplier-style function that returns a reference-type value without input.
 */
namespace shared.valderen.util {
    public interface IFunction0<R> where R : class {

        R getValue();
    }
}
