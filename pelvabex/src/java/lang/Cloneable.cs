namespace java.lang {
	/// <summary>
	/// Marks a class whose clone() makes a copy.
	/// </summary>
	public interface Cloneable {
	}
}
