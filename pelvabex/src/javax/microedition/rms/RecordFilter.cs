namespace javax.microedition.rms
{
	/// <summary>
	/// Picks the records an enumeration hands out.
	/// </summary>
	public interface RecordFilter
	{
		bool matches(byte[] candidate);
	}
}
