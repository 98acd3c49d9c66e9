namespace java.lang {
	/// <summary>
	/// An object with a natural order: negative, zero or positive as it sorts before, with or after
	/// the other one.
	/// </summary>
	public interface Comparable {
		int compareTo(ObjectJava other);
	}
}
