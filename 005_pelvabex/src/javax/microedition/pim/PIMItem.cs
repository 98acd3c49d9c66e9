namespace javax.microedition.pim
{
	/// <summary>
	/// One entry of a PIMList.
	/// </summary>
	public interface PIMItem
	{
	}
}
