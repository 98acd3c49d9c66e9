using java.lang;

namespace java.util {
	/// <summary>
	/// Java's Collection: a group of elements that can be walked, counted, added to and removed
	/// from.
	/// </summary>
	public interface Collection<T> : Iterable<T> {
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(T e);
		bool remove(object o);
		bool addAll(Collection<T> c);
		void clear();
		object[] toArray();
	}
}
