namespace java.lang {
	public class Error : Throwable {
		public Error(string p0) : base(p0) { }
		public Error(string p0, Throwable p1) : base(p0, p1) { }
		/// <summary>
		/// The wrapping constructor passes an empty message.
		/// </summary>
		public Error(Throwable p0) : base("", p0) { }
		public Error() : base() { }
	}
}
