namespace java.io {
	/// <summary>
	/// Marks a class whose objects may be written out and read back.
	/// </summary>
	public interface Serializable {
	}
}
