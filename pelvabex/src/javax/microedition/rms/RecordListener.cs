namespace javax.microedition.rms
{
	/// <summary>
	/// Told about every record added to, changed in or deleted from a record store.
	/// </summary>
	public interface RecordListener
	{
		void recordAdded(RecordStore recordStore, int recordId);

		void recordChanged(RecordStore recordStore, int recordId);

		void recordDeleted(RecordStore recordStore, int recordId);
	}
}
