namespace java.io {
	/// <summary>
	/// An encoding name that is not known.
	/// </summary>
	public class UnsupportedEncodingException : IOException {
		public UnsupportedEncodingException() { }
		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
