using System;
using NUnit.Framework;
using pelvabex.history;

namespace tests.pelvabex
{
	/// <summary>
	/// The search history and bookmarks (HistoryManager): folders in the root, plain entries in
	/// the current folder, a limit on each list.
	/// </summary>
	public class HistoryManagerTest
	{
		[Test]
		public void aFullRootDropsItsOldestPlainEntryAndKeepsTheFolder()
		{
			HistoryManager bookmarks = new HistoryManager("bookmarks-" + Guid.NewGuid().ToString("N") + ".txt", 2, false);
			FolderEntry hikes = new FolderEntry("Hikes");
			bookmarks.setCurrentFolder(hikes);
			bookmarks.add(new TourEntry("hut.tour"));
			bookmarks.setCurrentFolder(bookmarks.getRootFolder());
			bookmarks.add(new TourEntry("lake.tour"));
			bookmarks.add(new TourEntry("peak.tour"));

			Assert.AreEqual(new IHistoryEntry[] { new TourEntry("peak.tour"), hikes }, bookmarks.getEntries());
			Assert.AreEqual(1, hikes.getChildren().size());
		}
	}
}
