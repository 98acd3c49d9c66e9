using RecordStoreMode = shared.valderen.microedition.lcdui.rms.RecordStoreMode;

namespace javax.microedition.rms
{
	/// <summary>
	/// Keeps the record stores of the application; RecordStore's static methods go to the one in
	/// MIDlet.mRms, and every RecordStoreImpl saves itself through its manager.
	/// </summary>
	public interface RecordStoreManager
	{
		void deleteRecordStore(string recordStoreName);

		RecordStore openRecordStore(string recordStoreName, bool createIfNecessary, RecordStoreMode mode);

		string[] listRecordStores();

		void saveChanges(RecordStoreImpl recordStoreImpl);
	}
}
