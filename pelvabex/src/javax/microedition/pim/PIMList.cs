namespace javax.microedition.pim
{
	/// <summary>
	/// A named list of personal data items.
	/// </summary>
	public interface PIMList
	{
		string getName();

		void close();

		java.util.Enumeration<object> items();
	}
}
