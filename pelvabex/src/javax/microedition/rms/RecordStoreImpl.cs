using System.Collections.Generic;
using java.io;

namespace javax.microedition.rms
{
	/// <summary>
	/// A record store held in memory and written whole through its manager after every change.
	/// Record ids start at 1 and are never handed out twice. The stored form is: name (UTF),
	/// version, last change (ms), next record id, record count, then per record its id, length
	/// and bytes.
	/// </summary>
	public class RecordStoreImpl : RecordStore
	{
		private readonly RecordStoreManager mManager;
		private string mName;
		private int mVersion;
		private long mLastModified;
		private int mNextRecordId = 1;
		private bool mOpen;
		private readonly SortedDictionary<int, byte[]> mRecords = new SortedDictionary<int, byte[]>();
		private readonly List<RecordListener> mListeners = new List<RecordListener>();

		/// <summary>
		/// True when the manager keeps this store where it survives an uninstall.
		/// </summary>
		public bool KeepDuringUninstall { get; set; }

		/// <summary>
		/// A new, empty store.
		/// </summary>
		public RecordStoreImpl(RecordStoreManager manager, string recordStoreName)
		{
			mManager = manager;
			mName = recordStoreName;
			mLastModified = System.SystemJava.currentTimeMillis();
		}

		/// <summary>
		/// A store read back from what write() stored.
		/// </summary>
		public RecordStoreImpl(RecordStoreManager manager, DataInputStream dis, bool keepDuringUninstall)
		{
			mManager = manager;
			KeepDuringUninstall = keepDuringUninstall;
			mName = dis.readUTF();
			mVersion = dis.readInt();
			mLastModified = dis.readLong();
			mNextRecordId = dis.readInt();
			int count = dis.readInt();
			for (int i = 0; i < count; i++)
			{
				int id = dis.readInt();
				byte[] data = new byte[dis.readInt()];
				dis.readFully(data);
				mRecords[id] = data;
			}
		}

		public virtual void write(DataOutputStream os)
		{
			os.writeUTF(mName);
			os.writeInt(mVersion);
			os.writeLong(mLastModified);
			os.writeInt(mNextRecordId);
			os.writeInt(mRecords.Count);
			foreach (KeyValuePair<int, byte[]> record in mRecords)
			{
				os.writeInt(record.Key);
				os.writeInt(record.Value.Length);
				os.write(record.Value, 0, record.Value.Length);
			}
		}

		public virtual bool isOpen()
		{
			return mOpen;
		}

		public virtual void setOpen(bool open)
		{
			mOpen = open;
		}

		public override void closeRecordStore()
		{
			checkOpen();
			mOpen = false;
			mListeners.Clear();
		}

		public override string getName()
		{
			return mName;
		}

		public override int getNumRecords()
		{
			checkOpen();
			return mRecords.Count;
		}

		public override void addRecordListener(RecordListener listener)
		{
			if (!mListeners.Contains(listener))
			{
				mListeners.Add(listener);
			}
		}

		public override int addRecord(byte[] data, int offset, int numBytes)
		{
			checkOpen();
			int id = mNextRecordId++;
			mRecords[id] = copy(data, offset, numBytes);
			changed();
			foreach (RecordListener listener in mListeners.ToArray())
			{
				listener.recordAdded(this, id);
			}
			return id;
		}

		public override void setRecord(int recordId, byte[] newData, int offset, int numBytes)
		{
			checkOpen();
			checkId(recordId);
			mRecords[recordId] = copy(newData, offset, numBytes);
			changed();
			foreach (RecordListener listener in mListeners.ToArray())
			{
				listener.recordChanged(this, recordId);
			}
		}

		public override void deleteRecord(int recordId)
		{
			checkOpen();
			checkId(recordId);
			mRecords.Remove(recordId);
			changed();
			foreach (RecordListener listener in mListeners.ToArray())
			{
				listener.recordDeleted(this, recordId);
			}
		}

		/// <summary>
		/// A copy of the record's bytes, or null when the record holds none.
		/// </summary>
		public override byte[] getRecord(int recordId)
		{
			checkOpen();
			checkId(recordId);
			byte[] data = mRecords[recordId];
			return data.Length == 0 ? null : (byte[])data.Clone();
		}

		public override RecordEnumeration enumerateRecords(RecordFilter filter, RecordComparator comparator, bool keepUpdated)
		{
			checkOpen();
			List<int> ids = new List<int>();
			foreach (KeyValuePair<int, byte[]> record in mRecords)
			{
				if (filter == null || filter.matches(record.Value))
				{
					ids.Add(record.Key);
				}
			}
			if (comparator != null)
			{
				ids.Sort((a, b) => comparator.compare(mRecords[a], mRecords[b]));
			}
			return new RecordEnumerationImpl(this, ids, keepUpdated);
		}

		/// <summary>
		/// True while the record with this id exists.
		/// </summary>
		internal bool hasRecord(int recordId)
		{
			return mRecords.ContainsKey(recordId);
		}

		private void checkOpen()
		{
			if (!mOpen)
			{
				throw new RecordStoreNotOpenException(mName);
			}
		}

		private void checkId(int recordId)
		{
			if (!mRecords.ContainsKey(recordId))
			{
				throw new InvalidRecordIDException("" + recordId);
			}
		}

		private static byte[] copy(byte[] data, int offset, int numBytes)
		{
			byte[] record = new byte[numBytes];
			if (numBytes > 0)
			{
				System.Array.Copy(data, offset, record, 0, numBytes);
			}
			return record;
		}

		/// <summary>
		/// Counts the change and writes the whole store through the manager.
		/// </summary>
		private void changed()
		{
			mVersion++;
			mLastModified = System.SystemJava.currentTimeMillis();
			mManager.saveChanges(this);
		}
	}
}
