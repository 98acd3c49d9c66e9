namespace java.util {
	/// <summary>
	/// Java's Enumeration of untyped elements.
	/// </summary>
	public interface Enumeration {
		bool hasMoreElements();
		object nextElement();
	}

	/// <summary>
	/// Java's Enumeration of typed elements.
	/// </summary>
	public interface Enumeration<out T> {
		bool hasMoreElements();
		T nextElement();
	}
}
