/*
 * A predicate telling whether an item of reference type T is taken.
 */
namespace pelvabex.util {
    public interface ICondition<T> where T : class {
        bool isTaken(T item);
    }
}
