using System.IO;
using java.io;
using javax.microedition.io.file;
using NUnit.Framework;
using pelvabex.db;
using pelvabex.db.bptree;

namespace tests.pelvabex
{
	/// <summary>
	/// The place index (a B+ tree in .bin files) read through FileRecordStore.
	/// </summary>
	public class FileRecordStoreTest
	{
		private string mRoot;

		[SetUp]
		public void setUp()
		{
			mRoot = Path.Combine(Path.GetTempPath(), "bptree-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(mRoot, "1"));
		}

		[TearDown]
		public void tearDown()
		{
			Directory.Delete(mRoot, true);
		}

		private void write(string name, System.Action<DataOutputStream> content)
		{
			ByteArrayOutputStream bout = new ByteArrayOutputStream();
			DataOutputStream dout = new DataOutputStream(bout);
			content(dout);
			dout.close();
			System.IO.File.WriteAllBytes(Path.Combine(mRoot, name), bout.toByteArray());
		}

		[Test]
		public void aLeafWithOneRecordIsReadWithItsNextFilePointer()
		{
			int leaf = 0x04200000; // "/1/1.bin"
			byte[] value = System.Text.Encoding.ASCII.GetBytes("(47.25;11.5)");
			System.IO.File.WriteAllText(Path.Combine(mRoot, "X.bin"), "");
			// The root node: a header int, no entries, then the rightmost child.
			write("0.bin", d => { d.writeInt(0); d.writeInt(0); d.writeInt(leaf); });
			// The leaf: previous file, one record, then the next file (none).
			write("1/1.bin", d => { d.writeInt(-1); d.writeInt(1); d.writeUTF("INNSBRUCK"); d.writeInt(value.Length); d.write(value); d.writeInt(-1); });

			FileRecordStore store = FileRecordStore.open(FileSystemRegistry.toUrl(mRoot) + "/");
			store.nextFilePointer = 5;
			FileRecordEnumeration records = store.getRecords("INN");
			Assert.AreEqual(-1, store.nextFilePointer);
			Assert.IsTrue(records.hasNextElement());
			FileRecord record = records.getNextRecord();
			Assert.AreEqual("INNSBRUCK", record.getKey());
			Assert.AreEqual(47.25, record.getCoordinate().getLatitude(), 1e-9);
			Assert.IsFalse(records.hasNextElement());
		}
	}
}
