/*
 * Implements Java's Collection calls over any .NET ICollection L made by its parameterless
 * constructor, mostly by passing each call through; Java-only behaviour is added on top, such as
 * the index check in get() and the -1 from indexOf().
 */
using System.Collections.Generic;
using System.Linq;
using java.lang;

namespace java.util {
	/// <summary>
	/// The body of ArrayList and LinkedList: Java's List calls over a .NET collection L.
	/// </summary>
	public class JavaList<E, L> : ObjectJava, Collection<E> where L : ICollection<E>, new() {
		protected L internalList = new L();

		public virtual bool add(E e) {
			internalList.Add(e);
			return true;
		}

		public virtual E get(int index) {
			if (index < 0 || index >= internalList.Count) throw new IndexOutOfBoundsException("Index: " + index + ", Size: " + internalList.Count);
			// ElementAt walks from the start unless L is an IList, so get is linear for linked
			// collections.
			return internalList.ElementAt(index);
		}

		public virtual int indexOf(object o) {
			int i = 0;
			foreach (E e in internalList) {
				// object.Equals handles null on either side, so a null element is found by a null
				// argument.
				if (object.Equals(e, o)) return i;
				i++;
			}
			return -1;
		}

		public virtual int size() {
			return internalList.Count;
		}

		public virtual bool isEmpty() {
			return internalList.Count == 0;
		}

		public virtual bool contains(object o) {
			return indexOf(o) >= 0;
		}

		public virtual bool remove(object o) {
			return o is E && internalList.Remove((E)o);
		}

		public virtual bool addAll(Collection<E> c) {
			foreach (E e in c) internalList.Add(e);
			// Reports a change whenever c was non-empty, because add always succeeds here.
			return c.size() > 0;
		}

		public virtual void clear() {
			internalList.Clear();
		}

		public virtual object[] toArray() {
			return internalList.Cast<object>().ToArray();
		}

		public virtual Iterator<E> iterator() {
			return new EnumeratorIterator<E>(internalList.GetEnumerator());
		}

		public IEnumerator<E> GetEnumerator() {
			return internalList.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return internalList.GetEnumerator();
		}
	}
}
