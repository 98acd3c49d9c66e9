namespace dradevex {
	/// <summary>
	/// Holds no state, and its constructor does nothing.
	/// </summary>
	public class SendMail
	{
		public SendMail()
		{
		}
	}
}
