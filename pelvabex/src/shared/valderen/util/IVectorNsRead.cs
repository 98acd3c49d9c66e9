/*
 * Declares read access to a vector of reference-type elements: size, indexed lookup, forward and
 * backward searches, enumeration, typed conversion and sorted copies. It is iterable both through
 * java.lang.Iterable and IEnumerable, so the same object works with either kind of iteration.
 */
using System.Collections.Generic;

namespace shared.valderen.util {
    public interface IVectorNsRead<ElementType> : java.lang.Iterable<ElementType>, IEnumerable<ElementType> where ElementType : class {
        int size();

        bool isEmpty();

        ElementType elementAt(int index);

        ElementType get(int index);

        java.util.Enumeration<ElementType> elements();

        bool contains(object elem);

        ElementType lastElement();

        int indexOf(object elem);

        int indexOf(object elem, int index);

        int lastIndexOf(object elem);

        int lastIndexOf(object elem, int index);

        /// <summary>
        /// Converts into a VectorNS of another reference element type.
        /// </summary>
        VectorNS<TNew> toType<TNew>() where TNew : class;

        T[] toArray<T>(T[] array) where T : class;

        /// <summary>
        /// A sorted copy; this one keeps its order.
        /// </summary>
        IVectorNsRead<ElementType> getSorted(IComparator comparator);
    }
}
