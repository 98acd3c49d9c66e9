/*
 * Copies any IEnumerable into a list-backed Set, dropping repeats because add() checks Contains
 * before each append, so elements keep first-seen order and walking, counting and converting all
 * read that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace java.util {
	/// <summary>
	/// A Set holding a copy of the given elements (each once); changing it leaves the source
	/// alone.
	/// </summary>
	public class EnumerationToSet<T> : Set<T> {
		private readonly System.Collections.Generic.List<T> mItems = new System.Collections.Generic.List<T>();

		public EnumerationToSet(IEnumerable<T> items) {
			foreach (T item in items) add(item);
		}

		public Iterator<T> iterator() {
			return new EnumeratorIterator<T>(mItems.GetEnumerator());
		}

		public IEnumerator<T> GetEnumerator() {
			return mItems.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return mItems.GetEnumerator();
		}

		public int size() {
			return mItems.Count;
		}

		public bool isEmpty() {
			return mItems.Count == 0;
		}

		public bool contains(object o) {
			// A null argument matches a stored default(T), so null is found for reference types.
			return o is T ? mItems.Contains((T)o) : (o == null && mItems.Contains(default(T)));
		}

		public bool add(T e) {
			// Linear search keeps each element once; adding n elements costs about n²/2
			// comparisons.
			if (mItems.Contains(e)) return false;
			mItems.Add(e);
			return true;
		}

		public bool remove(object o) {
			return o is T && mItems.Remove((T)o);
		}

		public bool addAll(Collection<T> c) {
			bool changed = false;
			// |= rather than || so add() runs for every element, not only until the first success.
			foreach (T e in c) changed |= add(e);
			return changed;
		}

		public void clear() {
			mItems.Clear();
		}

		public object[] toArray() {
			return mItems.Cast<object>().ToArray();
		}

		public T[] toArray(T[] a) {
			return mItems.ToArray();
		}
	}
}
