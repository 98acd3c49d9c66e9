namespace javax.microedition.rms
{
	/// <summary>
	/// A record listener that a record store manager also tells about whole stores being opened
	/// (type 8) and deleted (type 10).
	/// </summary>
	public interface ExtendedRecordListener : RecordListener
	{
		void recordStoreEvent(int type, long timestamp, string recordStoreName);
	}
}
