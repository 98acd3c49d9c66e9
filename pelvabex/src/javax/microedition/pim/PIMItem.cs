namespace javax.microedition.pim
{
	/// <summary>
	/// One entry of a PIMList: values by field, as PIM's fields number them.
	/// </summary>
	public interface PIMItem
	{
		int countValues(int field);

		string getString(int field, int index);
	}
}
