/*
 * Opens the track-transfer explorer for a new temporary track and a test phone folder, finds its
 * controls by walking the control tree, selects the phone in the device box, presses the upload
 * button and then polls until the file has arrived. Waiting is done by pumping messages, so the
 * explorer can fill its device list and finish the copy while the test thread waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dradevex.Directories;
using dradevex.gui;
using dradevex.gui.FileExplorer;
using NUnit.Framework;

namespace phones
{
	public class TrackTransferTest
	{
		/// <summary>
		/// Depth-first: each control is yielded before all of its descendants.
		/// </summary>
		private static IEnumerable<Control> all(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control child in all(c)) yield return child;
			}
		}

		private static bool waitFor(Func<bool> condition)
		{
			// At most 400 rounds of 50 ms, about 20 s, and the condition is checked once more for
			// the result.
			for (int i = 0; i < 400 && !condition(); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return condition();
		}

		/// <summary>
		/// Sending a track to the phone (ActionDialog's transfer): the explorer opens with the track
		/// selected and the phone's track folder as target, and "Hochladen" puts it there.
		/// </summary>
		[Test]
		public void trackGoesToThePhonesTrackFolder()
		{
			string phone = TestPhones.create(true);
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tracks-" + Guid.NewGuid().ToString("N"))).FullName;
			string track = Path.Combine(dir, "tour.gpx");
			File.WriteAllText(track, "<gpx></gpx>");
			FileExplorerForm form = FileExplorerForm.CreateTrackTransferForm(track);
			try
			{
				form.Show();
				var trees = all(form).OfType<FileExplorerTree>().ToList();
				// The two trees are told apart by whether FileAccess is set when the form opens,
				// and Single on the other one requires exactly two trees.
				FileExplorerTree local = trees.Single(t => t.FileAccess != null);
				FileExplorerTree remote = trees.Single(t => t != local);
				ComboBox devices = all(form).OfType<ComboBox>().Single();
				Assert.AreEqual(track, local.SelectedEntry.FullPathName);

				// The phone shows up in the device box only after a while, so the test waits for
				// it before selecting it.
				Assert.IsTrue(waitFor(() => devices.Items.Cast<IApemapDevice>().Any(d => d.getRootDir() == phone)), "phone not offered");
				devices.SelectedItem = devices.Items.Cast<IApemapDevice>().First(d => d.getRootDir() == phone);
				Assert.AreEqual(Path.Combine(phone, "tracks"), remote.SelectedFolder.FullPathName);

				all(form).OfType<Button>().Single(b => b.Text == "Hochladen >>").PerformClick();
				// Waits both for the file and for the remote tree to be enabled again.
				Assert.IsTrue(waitFor(() => File.Exists(Path.Combine(phone, "tracks", "tour.gpx")) && remote.Enabled), "track not sent");
				Assert.AreEqual("<gpx></gpx>", File.ReadAllText(Path.Combine(phone, "tracks", "tour.gpx")));
			}
			finally
			{
				form.Close();
				TestPhones.remove(phone);
				Directory.Delete(dir, true);
			}
		}
	}
}
