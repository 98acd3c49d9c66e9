/*
 * Checks the map tree that lists map files found in the search directories, grouped under a root
 * node by vendor. Each test writes map files into a folder, points amgui.MapSearchPathes at it,
 * opens a MapTree for chosen vendors and pumps the message loop until the search has filled the
 * tree. The first test checks the vendor and map nodes and that picking a map enables the export
 * button. The second checks that exporting a vendor folder opens the main window's export form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dradevex;
using NUnit.Framework;

[TestFixture]
public class MapTreeTest
{
	[Test]
	public void theMapListShowsTheVendorMapsOfTheMapFoldersUnderTheirVendor()
	{
		string dir = Path.Combine(AppDirectorySetUp.AppDir, "vendor-maps");
		MapFiles.write(Path.Combine(dir, "kompass", "k25.gvg"), "Zillertal", "Kompass", 25000, 47.3, 11.7, 47.0, 12.1);
		MapFiles.write(Path.Combine(dir, "kompass", "k50.gvg"), "Tirol", "Kompass", 50000, 47.6, 10.5, 46.8, 12.9);
		MapFiles.write(Path.Combine(dir, "av", "av.gvg"), "Karwendel", "Alpenverein", 25000, 47.5, 11.2, 47.3, 11.6);
		// This map's vendor is not among the two passed to the tree, so the vendor assertion below
		// expects it to be left out.
		MapFiles.write(Path.Combine(dir, "own", "stadt.am8"), "Stadtplan", "apemap", 0, 48.3, 16.2, 48.1, 16.5);
		amgui.MapSearchPathes.me().SetDirectories(new[] { dir });

		using (MapTree tree = new MapTree(MapTree.MapVendor_t.eMapVendorKompass | MapTree.MapVendor_t.eMapVendorAlpenverein))
		{
			tree.Show();
			TreeView view = tree.Controls.OfType<TreeView>().Single();
			Button searchCancel = tree.Controls.OfType<Button>().Single(b => b.Text == "Suche abbrechen");
			// Pumps messages for up to 300 × 10 ms, about 3 s, until the three matching maps are
			// listed and the cancel button is hidden again.
			for (int i = 0; i < 300 && (countMaps(view) < 3 || searchCancel.Visible); i++)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			TreeNode root = view.Nodes[0];
			Assert.AreEqual(new[] { "Alpenverein", "Kompass" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());
			TreeNode kompass = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Kompass");
			// Map nodes are labelled as name, then ", 1:" and the scale.
			Assert.AreEqual(new[] { "Tirol, 1:50000", "Zillertal, 1:25000" }, kompass.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t).ToArray());

			// Selecting a map allows the export to the phone.
			view.SelectedNode = kompass.Nodes[0];
			Assert.IsTrue(tree.Controls.OfType<Button>().Single(b => b.Text == "auf's Handy >>").Enabled);
		}
	}

	/// <summary>
	/// A vendor folder selected and "auf's Handy >>" exports its maps: the export form opens.
	/// </summary>
	[Test]
	public void aVendorFolderGoesToTheExportForm()
	{
		string dir = Path.Combine(AppDirectorySetUp.AppDir, "folder-maps");
		MapFiles.write(Path.Combine(dir, "k25.gvg"), "Zillertal", "Kompass", 25000, 47.3, 11.7, 47.0, 12.1);
		MapFiles.write(Path.Combine(dir, "k50.gvg"), "Tirol", "Kompass", 50000, 47.6, 10.5, 46.8, 12.9);
		amgui.MapSearchPathes.me().SetDirectories(new[] { dir });
		using (dradevex.gui.Ralrivel main = new dradevex.gui.Ralrivel())
		using (MapTree tree = new MapTree(MapTree.MapVendor_t.eMapVendorKompass))
		{
			main.Show();
			tree.Show();
			TreeView view = tree.Controls.OfType<TreeView>().Single();
			// Only the Kompass vendor is chosen, so the first child of the root is the Kompass
			// folder node selected next.
			for (int i = 0; i < 300 && countMaps(view) < 2; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
			view.SelectedNode = view.Nodes[0].Nodes[0];
			bool shown = false;
			// A WinForms timer ticks on the UI thread, so it only sees the export form while
			// messages are pumped during the click.
			Timer closer = new Timer() { Interval = 50 };
			closer.Tick += (s, e) => { if (main.mMobilePhoneSelection.Visible) { shown = true; main.mMobilePhoneSelection.Close(); } };
			closer.Start();
			tree.Controls.OfType<Button>().Single(b => b.Text == "auf's Handy >>").PerformClick();
			closer.Stop();
			Assert.IsTrue(shown);
		}
	}

	private static int countMaps(TreeView view)
	{
		// Gives 0 before the root exists; otherwise it counts the map nodes under every vendor
		// node of the first root.
		return view.Nodes.Count == 0 ? 0 : view.Nodes[0].Nodes.Cast<TreeNode>().Sum(n => n.Nodes.Count);
	}
}
