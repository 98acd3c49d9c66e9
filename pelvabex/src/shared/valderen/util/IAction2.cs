/*
 * Action that takes two reference-type arguments and returns nothing.
 */
namespace shared.valderen.util {
    public interface IAction2<T1, T2>  where T1 : class where T2 : class {

       void apply(T1 p1, T2 p2);
    }
}
