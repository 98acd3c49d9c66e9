using System.IO;
using javax.microedition.io.file;
using NUnit.Framework;
using shared.valderen.web;

namespace tests.sharedlib
{
	/// <summary>
	/// The incomplete downloads the maps folder dialog lists and deletes (IncompleteDownloadUtil).
	/// </summary>
	public class IncompleteDownloadTest
	{
		[Test]
		public void deletingABlockDownloadInASubfolderRemovesItsEarlierBlocks()
		{
			string root = Path.Combine(Path.GetTempPath(), "incomplete-" + System.Guid.NewGuid().ToString("N"));
			string sub = Path.Combine(root, "alps");
			Directory.CreateDirectory(sub);
			try
			{
				// map.pk2 and map_2.pk2 are earlier blocks, and map_3.pk2.tmp is the block in
				// progress. Together they count as one download.
				foreach (string name in new string[] { "map.pk2", "map_2.pk2", "map_3.pk2.tmp" })
				{
					File.WriteAllText(Path.Combine(sub, name), "x");
				}
				// The download lies in a subfolder, so it must be found below the root.
				var found = IncompleteDownload.find(FileSystemRegistry.toUrl(root) + "/", 3, null);
				Assert.AreEqual(1, found.size());
				found.get(0).delete();
				// Deleting it removes the earlier blocks as well as the .tmp.
				Assert.AreEqual(0, Directory.GetFiles(sub).Length);
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}
	}
}
