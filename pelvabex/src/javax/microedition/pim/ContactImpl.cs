namespace javax.microedition.pim
{
	/// <summary>
	/// The fields of a Contact, with PIM's numbers.
	/// </summary>
	public class ContactImpl
	{
		public const int EMAIL = 103;
		public const int FORMATTED_NAME = 105;
		public const int TEL = 115;
	}
}
