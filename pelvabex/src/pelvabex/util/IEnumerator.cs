
/*
 * A cursor over reference-type elements with Current, MoveNext, Reset and Dispose.
 */
namespace pelvabex.util {
    public interface IEnumerator<ElementType> where ElementType : class {
        ElementType Current { get; }

        bool MoveNext();

        void Reset();

        void Dispose();
    }
}
