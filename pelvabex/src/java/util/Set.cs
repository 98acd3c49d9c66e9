namespace java.util {
	/// <summary>
	/// Java's Set: a Collection that holds each element once.
	/// </summary>
	public interface Set<T> : Collection<T> {
	}
}
