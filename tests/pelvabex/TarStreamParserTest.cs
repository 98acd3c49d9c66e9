/*
 * entry writes a tar header of 512 bytes with the name at offset 0 and the size text at offset
 * 124. It then writes the data padded to whole 512-byte blocks, and 1024 zero bytes end the
 * archive. Names reads each file's bytes fully, so the stream stays aligned for the next header.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using NUnit.Framework;
using pelvabex.io;

namespace tests.pelvabex
{
	/// <summary>
	/// A folder fetched from the sync server as a tar stream (FileSyncClient.getFolder), read by
	/// TarStreamParser.
	/// </summary>
	public class TarStreamParserTest
	{
		private class Names : TarStreamParser
		{
			public List<string> mNames = new List<string>();

			public override void processOneFile(java.io.DataInputStream is2, string fileName, long fileSize)
			{
				is2.readFully(new byte[fileSize]);
				mNames.Add(fileName + ":" + fileSize);
			}
		}

		private static void entry(MemoryStream tar, string name, string size, int dataLength)
		{
			byte[] header = new byte[512];
			Encoding.ASCII.GetBytes(name).CopyTo(header, 0);
			Encoding.ASCII.GetBytes(size).CopyTo(header, 124);
			tar.Write(header, 0, 512);
			// Worked example: 1000 data bytes give (1000+511)/512*512 = 1024, and 0 gives 0, so no
			// block follows an empty file.
			tar.Write(new byte[(dataLength + 511) / 512 * 512], 0, (dataLength + 511) / 512 * 512);
		}

		[Test]
		public void entriesAfterAnEmptyFileAndAFolderAreRead()
		{
			MemoryStream tar = new MemoryStream();
			entry(tar, "empty.txt", "00000000000", 0);
			entry(tar, "tracks/", "00000000000", 0);
			// The size field is octal text padded with spaces: 1750 octal is 512+448+40 = 1000,
			// matching the 1000 bytes written.
			entry(tar, "tracks/a.gpx", "       1750 ", 1000);
			tar.Write(new byte[1024], 0, 1024);

			Names parser = new Names();
			parser.process(new java.io.InputStream(new MemoryStream(tar.ToArray())));
			// The folder entry "tracks/" is not reported, while the empty file is.
			CollectionAssert.AreEqual(new[] { "empty.txt:0", "tracks/a.gpx:1000" }, parser.mNames);
		}
	}
}
