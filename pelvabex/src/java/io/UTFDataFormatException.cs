namespace java.io {
	/// <summary>
	/// Bytes that are no valid modified UTF-8, or a string too long for writeUTF.
	/// </summary>
	public class UTFDataFormatException : IOException {
		public UTFDataFormatException() { }
		public UTFDataFormatException(string message) : base(message) { }
	}
}
