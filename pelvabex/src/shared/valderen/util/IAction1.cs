/*
 * Action that takes one reference-type argument and returns nothing.
 */
namespace shared.valderen.util {
    public interface IAction1<T> where T : class {

       void apply(T p1);
    }
}
