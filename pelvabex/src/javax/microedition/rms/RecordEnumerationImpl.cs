using System.Collections.Generic;

namespace javax.microedition.rms
{
	/// <summary>
	/// The record ids a store had when enumerateRecords was called, in their final order. With
	/// keepUpdated, records deleted since then are skipped.
	/// </summary>
	public class RecordEnumerationImpl : RecordEnumeration
	{
		private RecordStoreImpl mStore;
		private List<int> mIds;
		private readonly bool mKeepUpdated;
		private int mPos;

		public RecordEnumerationImpl(RecordStoreImpl store, List<int> ids, bool keepUpdated)
		{
			mStore = store;
			mIds = ids;
			mKeepUpdated = keepUpdated;
		}

		public bool hasNextElement()
		{
			if (mKeepUpdated)
			{
				while (mPos < mIds.Count && !mStore.hasRecord(mIds[mPos]))
				{
					mPos++;
				}
			}
			return mPos < mIds.Count;
		}

		public int nextRecordId()
		{
			if (!hasNextElement())
			{
				throw new InvalidRecordIDException();
			}
			return mIds[mPos++];
		}

		public void destroy()
		{
			mStore = null;
			mIds = null;
		}
	}
}
