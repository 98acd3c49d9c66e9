namespace java.util {
	/// <summary>
	/// Java's Iterator: hasNext, next, and remove of the element last returned.
	/// </summary>
	public interface Iterator<T> {
		bool hasNext();
		T next();
		void remove();
	}
}
