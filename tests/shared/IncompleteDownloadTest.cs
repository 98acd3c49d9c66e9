/*
 * Two tests of incomplete downloads and the list that shows them. The first builds a temporary
 * folder tree holding the blocks of one unfinished download, checks that find reports them as a
 * single entry, and checks that deleting that entry removes every block. The second gives a list a
 * data source whose getData always throws, pumps the Windows Forms message loop until the list has
 * been filled, and then checks that the list is empty and its loading ticker has been cleared.
 */
using System.IO;
using javax.microedition.io.file;
using javax.microedition.lcdui;
using NUnit.Framework;
using shared.valderen.uidatasource;
using shared.valderen.util;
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
			// A fresh folder per run keeps leftovers from other runs out of the search; the
			// finally block removes it with everything inside.
			string root = Path.Combine(Path.GetTempPath(), "incomplete-" + System.Guid.NewGuid().ToString("N"));
			string sub = Path.Combine(root, "alps");
			Directory.CreateDirectory(sub);
			try
			{
				// A first file, a second block and an unfinished third block; all three are
				// expected to count as one download.
				foreach (string name in new string[] { "map.pk2", "map_2.pk2", "map_3.pk2.tmp" })
				{
					File.WriteAllText(Path.Combine(sub, name), "x");
				}
				// The search starts at the root, so it only finds the download by descending into
				// the alps subfolder.
				var found = IncompleteDownload.find(FileSystemRegistry.toUrl(root) + "/", 3, null);
				Assert.AreEqual(1, found.size());
				found.get(0).delete();
				// Deleting must remove the earlier finished blocks too, not only the .tmp file.
				Assert.AreEqual(0, Directory.GetFiles(sub).Length);
			}
			finally
			{
				Directory.Delete(root, true);
			}
		}

		/// <summary>
		/// Records what the data source passes to the list, so the test can read the ticker and the
		/// filled vector afterwards.
		/// </summary>
		private class ShownList : IFillable<IncompleteDownload>
		{
			public Ticker ticker;
			public VectorNS<IncompleteDownload> filled;
			public void setTicker(Ticker t) { ticker = t; }
			public void fill(VectorNS<IncompleteDownload> elements) { filled = elements; }
		}

		private class UnreachableSource : UiDataSource<IncompleteDownload>
		{
			public override VectorNS<IncompleteDownload> getData() { throw new IOException("network unreachable"); }
		}

		[Test]
		public void aListThatFailsToLoadEndsItsLoadingTicker()
		{
			ShownList shown = new ShownList();
			// The static executor is set up only if no earlier test has done it already.
			if (global::pelvabex.util.Executor.exs == null) global::pelvabex.util.Executor.initStatic();
			// Interactive logging is turned off while the expected failure is logged, and the
			// finally block turns it back on for later tests.
			Log.setInteractive(false);
			try
			{
				new UnreachableSource().refresh(shown);
				// Polls at most 500 times, 10 ms apart, which is about five seconds. Each pass
				// processes pending messages and the loop stops as soon as fill has been called.
				for (int i = 0; i < 500 && shown.filled == null; i++)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
			}
			finally
			{
				Log.setInteractive(true);
			}
			Assert.AreEqual(0, shown.filled.size());
			// A null ticker means the loading ticker was removed after the failure.
			Assert.IsNull(shown.ticker);
		}
	}
}
