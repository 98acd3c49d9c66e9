namespace javax.microedition.rms
{
	/// <summary>
	/// Walks the record ids of a record store, as RecordStore.enumerateRecords hands them out.
	/// </summary>
	public interface RecordEnumeration
	{
		bool hasNextElement();

		/// <summary>
		/// The id of the next record; InvalidRecordIDException when there is none.
		/// </summary>
		int nextRecordId();

		/// <summary>
		/// Frees the enumeration; it must not be used afterwards.
		/// </summary>
		void destroy();
	}
}
