namespace javax.microedition.rms
{
	/// <summary>
	/// Orders the records of an enumeration: a value below zero when rec1 comes before rec2, zero
	/// when they are equal, above zero when rec1 follows rec2.
	/// </summary>
	public interface RecordComparator
	{
		int compare(byte[] rec1, byte[] rec2);
	}
}
