/*
 * Each test points FileSystemRegistry.DefaultRoot at a fresh temp folder and deletes that folder
 * afterwards, so record stores opened through RecordStore start empty and are kept as files there.
 * The tests add, change and delete records and then reopen the store. They also check the
 * exceptions for a missing, an open and a closed store, and the names that listRecordStores gives
 * back.
 */
using System.IO;
using javax.microedition.io.file;
using javax.microedition.rms;
using NUnit.Framework;
using RecordStoreMode = shared.valderen.microedition.lcdui.rms.RecordStoreMode;

namespace tests.javax
{
	/// <summary>
	/// Records kept through RecordStore (its manager in MIDlet.mRms) survive closing the store and
	/// live in files under the host's root.
	/// </summary>
	public class RecordStoreTest
	{
		private string mRoot;

		[SetUp]
		public void setUp()
		{
			// The GUID gives every test a folder of its own.
			mRoot = Path.Combine(Path.GetTempPath(), "jio-rms-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(mRoot);
			// This is set before any store is opened; the first test finds the store's single file
			// in the rms folder below this root.
			FileSystemRegistry.DefaultRoot = mRoot;
		}

		[TearDown]
		public void tearDown()
		{
			Directory.Delete(mRoot, true);
		}

		[Test]
		public void recordsAreStoredAndReadBack()
		{
			RecordStore rs = RecordStore.openRecordStore("maps", true, RecordStoreMode.DEFAULT);
			int first = rs.addRecord(new byte[] { 1, 2, 3 }, 0, 3);
			// Offset 1 and length 2 of {9, 4, 5, 9} store {4, 5}, as checked further down.
			int second = rs.addRecord(new byte[] { 9, 4, 5, 9 }, 1, 2);
			int third = rs.addRecord(new byte[] { 7 }, 0, 1);
			rs.setRecord(first, new byte[] { 6 }, 0, 1);
			rs.deleteRecord(third);
			rs.closeRecordStore();

			// Reopened with create set to false, so the records must come from what was written
			// before closing.
			rs = RecordStore.openRecordStore("maps", false, RecordStoreMode.DEFAULT);
			Assert.AreEqual(2, rs.getNumRecords());
			// There is no filter and no comparator; the ids still come in the order first, then
			// second.
			RecordEnumeration re = rs.enumerateRecords(null, null, true);
			Assert.AreEqual(first, re.nextRecordId());
			Assert.AreEqual(second, re.nextRecordId());
			Assert.IsFalse(re.hasNextElement());
			CollectionAssert.AreEqual(new byte[] { 6 }, rs.getRecord(first));
			CollectionAssert.AreEqual(new byte[] { 4, 5 }, rs.getRecord(second));
			// Ids are not handed out twice, not even the deleted one's.
			Assert.AreEqual(third + 1, rs.addRecord(new byte[] { 1 }, 0, 1));
			rs.closeRecordStore();
			Assert.IsTrue(Directory.GetFiles(Path.Combine(mRoot, "rms")).Length == 1);
		}

		[Test]
		public void missingAndOpenStoresAreRefused()
		{
			Assert.Throws<RecordStoreNotFoundException>(() => RecordStore.openRecordStore("none", false, RecordStoreMode.DEFAULT));
			RecordStore rs = RecordStore.openRecordStore("open", true, RecordStoreMode.DEFAULT);
			// A store that is still open cannot be deleted.
			Assert.Throws<RecordStoreException>(() => RecordStore.deleteRecordStore("open"));
			rs.closeRecordStore();
			// After closing, the same object refuses new records.
			Assert.Throws<RecordStoreNotOpenException>(() => rs.addRecord(new byte[] { 1 }, 0, 1));
			RecordStore.deleteRecordStore("open");
			// With its only store deleted, the list is null rather than an empty array.
			Assert.IsNull(RecordStore.listRecordStores());
		}

		[Test]
		public void storesAreListedByTheirOwnNames()
		{
			RecordStore.openRecordStore("tracks", true, RecordStoreMode.DEFAULT).closeRecordStore();
			CollectionAssert.AreEqual(new[] { "tracks" }, RecordStore.listRecordStores());
		}
	}
}
