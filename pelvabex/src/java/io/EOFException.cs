namespace java.io {
	/// <summary>
	/// The end of the input came before all bytes of a value were read.
	/// </summary>
	public class EOFException : IOException {
		public EOFException() { }
		public EOFException(string message) : base(message) { }
	}
}
