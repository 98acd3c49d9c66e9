namespace javax.microedition.pim
{
	/// <summary>
	/// One entry of the ContactList.
	/// </summary>
	public interface Contact : PIMItem
	{
	}
}
