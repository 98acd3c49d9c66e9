/*
 * Declares read access to a vector: its size, emptiness and element access, an enumeration,
 * searches from the start or from the end with an optional start index, and copying to an array.
 * It is iterable both as a Java Iterable and as a .NET IEnumerable.
 */
using pelvabex.util;

namespace pelvabex.util {

	public interface IVectorNsRead<ElementType> : java.lang.Iterable<ElementType>, System.Collections.Generic.IEnumerable<ElementType>
		where ElementType : class {

		int size();
		bool isEmpty();
		ElementType elementAt(int index);
		java.util.Enumeration<ElementType> elements();
		bool contains(object elem);

		ElementType lastElement();
		int indexOf(object elem);
		int indexOf(object elem, int index);
		int lastIndexOf(object elem);
		int lastIndexOf(object elem, int index);

		T[] toArray<T>(T[] array) where T : class;
	}
}
