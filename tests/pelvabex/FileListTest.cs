using System.IO;
using javax.microedition.io.file;
using NUnit.Framework;
using pelvabex.io;

namespace tests.pelvabex
{
	/// <summary>
	/// The sync server's file list in the form FileList.store writes it ("filelist\n\r", then a
	/// line per file), as FileSyncClient reads it before fetching or sending files.
	/// </summary>
	public class FileListTest
	{
		[Test]
		public void aStoredListReadsBackWithTheNamesAsWritten()
		{
			FileList list = FileList.fromString("filelist\n\rtour ein.gpx;6;1500000000000;f\n2012/b.gpx;3;1400000000000;f\n");
			Assert.AreEqual(2, list.getFileCount());
			Assert.AreEqual("tour ein.gpx", list.getFile(0).mRealtivFullFileName);
			Assert.AreEqual(1400000000000L, list.getFile("2012/b.gpx").mLastModified);
		}

		[Test]
		public void aFolderEntryIsNamedAfterTheFolder()
		{
			string root = Path.Combine(Path.GetTempPath(), "filelist-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(root, "sub"));
			try
			{
				FileList list = new FileList(0, new string[] { FileSystemRegistry.toUrl(root) + "/" }, FileList.OptionIncludeDirectories);
				Assert.AreEqual(1, list.getFileCount());
				Assert.AreEqual("sub", list.getFile(0).getFileName());
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}
	}
}
