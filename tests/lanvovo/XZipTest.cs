using System.IO;
using System.IO.Compression;
using System.Linq;
using NUnit.Framework;

namespace lanvovo
{
	public class XZipTest
	{
		private static string tempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Tiles written through the tile container end up as map{x}_{y}.png entries of a zip
		/// beside the requested file, each with its own bytes although they pass one temp file.
		/// </summary>
		[Test]
		public void tileContainerWritesEachTileIntoTheZip()
		{
			string dir = tempDir();
			string zipFile;
			using (var container = new dradevex.XZipTileContainer(Path.Combine(dir, "karte.map"), 2, 1))
			{
				container.addTiled(tile(1, 2, 3), 0, 0);
				container.addTiled(tile(4, 5), 1, 0);
				zipFile = container.getFileName();
			}
			Assert.AreEqual(Path.Combine(dir, "karte.zip"), zipFile);
			using (ZipArchive zip = ZipFile.OpenRead(zipFile))
			{
				CollectionAssert.AreEquivalent(new[] { "map0_0.png", "map1_0.png" }, zip.Entries.Select(e => e.FullName));
				CollectionAssert.AreEqual(new byte[] { 4, 5 }, read(zip.GetEntry("map1_0.png")));
				CollectionAssert.AreEqual(new byte[] { 1, 2, 3 }, read(zip.GetEntry("map0_0.png")));
			}
		}

		/// <summary>
		/// A folder is zipped with its subfolders, entries named by their path inside it.
		/// </summary>
		[Test]
		public void zipDirectoryTakesTheWholeTree()
		{
			string src = tempDir();
			Directory.CreateDirectory(Path.Combine(src, "navbr0"));
			File.WriteAllText(Path.Combine(src, "SystemInfo.txt"), "os");
			File.WriteAllText(Path.Combine(src, "navbr0", "navbr.info"), "phone");
			string dst = Path.Combine(tempDir(), "phonesinfo.zip");

			dradevex.net.XZip.zipDirectory(src, dst);

			using (ZipArchive zip = ZipFile.OpenRead(dst))
			{
				CollectionAssert.AreEquivalent(new[] { "SystemInfo.txt", "navbr0/navbr.info" }, zip.Entries.Select(e => e.FullName));
				Assert.AreEqual("phone", new StreamReader(zip.Entries.First(e => e.Name == "navbr.info").Open()).ReadToEnd());
			}
		}

		private static MemoryStream tile(params byte[] data)
		{
			var ms = new MemoryStream();
			ms.Write(data, 0, data.Length);
			return ms;
		}

		private static byte[] read(ZipArchiveEntry entry)
		{
			using (var ms = new MemoryStream())
			{
				entry.Open().CopyTo(ms);
				return ms.ToArray();
			}
		}
	}
}
