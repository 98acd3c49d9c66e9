/*
 * Builds map lists from .gvg, .am8 and tar files, grouped by vendor or under a named group, and
 * checks that they save to XML and load back with their groups, vendors, scales and boxes. The
 * first test also makes a subgroup through the Ctrl+N command of a rendered tree, moves a map into
 * it and removes a deleted file. The second runs the folder search, which reports its end through
 * its callback while messages are pumped, and merges the result into a list that has a group of
 * its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dradevex;
using dradevex.map;
using NUnit.Framework;

[TestFixture]
public class MapLibraryTest
{
	private string mDir;

	[SetUp]
	public void setUp()
	{
		mDir = Path.Combine(AppDirectorySetUp.AppDir, "library-" + TestContext.CurrentContext.Test.Name);
	}

	[Test]
	public void libraryOfGroupsIsSavedReloadedEditedAndLosesMissingFiles()
	{
		string kompass = MapFiles.write(Path.Combine(mDir, "cd", "k25.gvg"), "Zillertal", "Kompass", 25000, 47.3, 11.7, 47.0, 12.1);
		string av = MapFiles.write(Path.Combine(mDir, "cd", "av.gvg"), "Karwendel", "Alpenverein", 50000, 47.5, 11.2, 47.3, 11.6);
		string own = MapFiles.write(Path.Combine(mDir, "own", "stadt.am8"), "Stadtplan", "apemap", 0, 48.3, 16.2, 48.1, 16.5);

		MapList list = new MapList();
		list.AddMapFile(kompass, false, null);
		list.AddMapFile(av, false, null);
		list.AddMapFile(own, false, "Meine Karten");
		// own is added again without a group; the loaded list still has three maps and no apemap
		// group, so no second entry appears.
		list.AddMapFile(own, false, null);

		// "Neue Gruppe" of a group (Ctrl+N) adds a group below it; drag and drop moves a map there.
		TreeView view = new TreeView();
		list.Root.Render(view, null);
		// view.Nodes[0] is the root, and its child nodes are the groups.
		TreeNode mine = view.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Meine Karten");
		ControlCommand newGroup = ((GroupEntry)mine.Tag).getControlCommands(mine).First(c => c.Text == "Neue Gruppe");
		// Ctrl+N runs the Neue Gruppe command, and the new group becomes the last child of Meine
		// Karten.
		Assert.IsTrue(ControlCommand.processKeys(new[] { newGroup }.ToList(), Keys.Control | Keys.N));
		GroupEntry sub = (GroupEntry)((TreeEntry)mine.Tag).Childs.Last();
		sub.editNameFinished(null, "Wien");
		MapEntry moved = list.findMapByFile(av);
		// The map leaves its vendor group before it goes into Wien.
		moved.removeFromParent();
		sub.addChild(moved);

		string xml = Path.Combine(mDir, "maps.xml");
		list.save(xml);
		MapList loaded = MapList.load(xml);

		Assert.AreEqual(3, loaded.GetAllMaps().Count);
		Assert.AreEqual(new[] { "Kompass", "Alpenverein", "Meine Karten" }, loaded.Root.Childs.Select(c => c.Name).ToArray());
		MapEntry k = loaded.findMapByFile(kompass);
		Assert.AreEqual(MapVendors.KOMPASS, k.Vendor);
		Assert.AreEqual(25000, k.Scale);
		Assert.IsTrue(k.mGroup);
		Assert.AreEqual(47.3, k.getTopLeft().getLatitude());
		Assert.AreEqual(12.1, k.getBottomRight().getLongitude());
		// After reloading, the moved map's parent is still the Wien group.
		Assert.AreEqual("Wien", loaded.findMapByFile(av).Parent.Name);
		Assert.IsInstanceOf<GroupEntry>(loaded.findMapByFile(av).Parent);

		// A file that is gone stays listed, says so, and goes with removeNotExistingMaps.
		File.Delete(own);
		// The file is gone, but the entry is still listed and its tooltip says so.
		StringAssert.Contains("existiert nicht", loaded.findMapByFile(own).getTooltip());
		loaded.removeNotExistingMaps();
		Assert.IsNull(loaded.findMapByFile(own));
		Assert.AreEqual(2, loaded.GetAllMaps().Count);
	}

	[Test]
	public void searchFindsMapFilesInTheSearchFoldersAndMergeKeepsGroups()
	{
		string tarDir = Path.Combine(mDir, "search", "trekbuddy");
		Directory.CreateDirectory(tarDir);
		string tar = Path.Combine(tarDir, "alpen.tar");
		writeTar(tar, "alpen/map.mf", "MapNickName=Alpen\nRefPointTopLeftLat=48\nRefPointTopLeftLon=9\nRefPointBottomRightLat=46\nRefPointBottomRightLon=17\n");
		string gvg = MapFiles.write(Path.Combine(mDir, "search", "k.gvg"), "Stubai", "Kompass", 50000, 47.2, 11.0, 46.9, 11.4);
		File.WriteAllText(Path.Combine(mDir, "search", "readme.txt"), "no map");
		File.WriteAllText(Path.Combine(mDir, "search", "broken.am8"), "\0\0\0");
		// The second search folder does not exist.
		amgui.MapSearchPathes.me().SetDirectories(new[] { Path.Combine(mDir, "search"), Path.Combine(mDir, "gone") });

		MapList old = new MapList();
		old.AddMapFile(gvg, false, "Urlaub");
		MapList found = new MapList();
		int ended = 0;
		using (Form f = new Form())
		{
			// Reading Handle makes sure the form has a window before search is given it.
			IntPtr _ = f.Handle;
			// The end of the search arrives as an empty path, no map and 0, and is counted once.
			found.search((path, map, p) => { if (map == null && path == "" && p == 0) ended++; return false; }, f);
			// Waits up to 200 rounds of 10 ms for that end call.
			for (int i = 0; i < 200 && ended == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
		}
		Assert.AreEqual(1, ended);
		// readme.txt and broken.am8 give no map.
		Assert.AreEqual(new[] { "Alpen", "Stubai" }, found.GetAllMaps().Select(m => m.Name).OrderBy(n => n).ToArray());
		old.Merge(found);
		// Merge keeps the Stubai file in its old Urlaub group instead of adding it twice, and the
		// tar map goes to Freie Karten.
		Assert.AreEqual("Urlaub", old.findMapByFile(gvg).Parent.Name);
		Assert.AreEqual("Freie Karten", old.findMapByFile(tar).Parent.Name);
		Assert.AreEqual(2, old.GetAllMaps().Count);
	}

	private static void writeTar(string file, string name, string content)
	{
		byte[] data = System.Text.Encoding.UTF8.GetBytes(content);
		byte[] header = new byte[512];
		System.Text.Encoding.ASCII.GetBytes(name).CopyTo(header, 0);
		// In the tar header, the name sits at offset 0 and the size at offset 124, as 11 octal
		// digits.
		System.Text.Encoding.ASCII.GetBytes(System.Convert.ToString(data.Length, 8).PadLeft(11, '0')).CopyTo(header, 124);
		using (FileStream fs = File.Create(file))
		{
			fs.Write(header, 0, 512);
			fs.Write(data, 0, data.Length);
			// Zero bytes fill the data up to the next 512-byte boundary and add 1024 more; for 100
			// bytes of data that is 412 + 1024 = 1436.
			fs.Write(new byte[512 - data.Length % 512 + 1024], 0, 512 - data.Length % 512 + 1024);
		}
	}
}
