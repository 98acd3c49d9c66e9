/*
 * Drives ActionDialog as a user would. These tests borrow the temp folder of TrackFilesTest by
 * calling its setup and teardown. The conversion test queues steps on a background thread that
 * click through the dialog and then the save dialog while Show runs on the test thread. The Google
 * Earth test puts a fake xdg-open script first on PATH that writes the path it is handed into a
 * file, so the test can read which KML was produced.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using dradevex;
using dradevex.gui;
using NUnit.Framework;

namespace tests.tracks
{
	/// <summary>
	/// ActionDialog, the dialog a track file opens in: convert it to another format, show it in
	/// Google Earth.
	/// </summary>
	public class ActionDialogTest
	{
		[SetUp]
		public void makeDir()
		{
			// TrackFilesTest.dir is static, so a throwaway instance sets it for this class too.
			new TrackFilesTest().makeDir();
		}

		[TearDown]
		public void removeDir()
		{
			new TrackFilesTest().removeDir();
		}

		/// <summary>
		/// Runs the steps one after the other on the window on top, each as soon as it is there.
		/// </summary>
		private static void drive(params Func<Form, bool>[] steps)
		{
			// A background thread, so a step that never matches cannot keep the process alive;
			// each step gets up to 100 tries about 300 ms apart and is then dropped for the next.
			new Thread(() =>
			{
				foreach (var step in steps)
				{
					bool done = false;
					for (int i = 0; i < 100 && !done; i++)
					{
						Thread.Sleep(200);
						// The last visible open form is taken as the one on top.
						Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
						// The step runs on the form's own thread and sets done later; the 100 ms
						// pause gives it time before the loop checks done.
						if (top != null) top.BeginInvoke(new MethodInvoker(() => done = step(top)));
						Thread.Sleep(100);
					}
				}
			}) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Depth first: the control itself, then each child with its children.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<Control> all(Control c)
		{
			return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
		}

		[Test]
		public void savesTheTrackInTheChosenFormat()
		{
			string gpx = TrackFilesTest.write("zwei.gpx", TrackFilesTest.TwoSegmentsWithWaypoints);
			string kml = Path.Combine(TrackFilesTest.dir, "zwei.kml");
			drive(
				top =>
				{
					// Returning false until the dialog is on top makes drive try again.
					if (!(top is ActionDialog)) return false;
					var list = all(top).OfType<ListView>().First();
					list.Items.Cast<ListViewItem>().First(i => i.Text.StartsWith("Speichern unter (ohne Höhenmeter)")).Selected = true;
					all(top).OfType<Button>().First(b => b.Text == "Ok").PerformClick();
					return true;
				},
				top =>
				{
					if (top.Text != "ape@map - Track speichern") return false;
					// The file name box of the save dialog is found as its editable combo box; the
					// full path sets both folder and name.
					all(top).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = kml;
					all(top).OfType<Button>().First(b => b.Text == "Save").PerformClick();
					return true;
				});
			new ActionDialog().Show(gpx);

			var track = new Track();
			track.load(kml);
			// 5 is the three plus two points of both segments; the waypoints are not read back as
			// points.
			Assert.AreEqual(5, track.getTrackPointCount());
			// Longitude, latitude and then a space, with no height, as the option "ohne
			// Höhenmeter" asks.
			StringAssert.Contains("11.3801,47.2601 ", File.ReadAllText(kml));
			Assert.AreEqual(TrackFilesTest.dir, Properties.inst().getString("values", "last_save_dir"));
		}

		[Test]
		public void googleEarthGetsTheTrackAsKml()
		{
			string opener = Path.Combine(TrackFilesTest.dir, "xdg-open"), opened = Path.Combine(TrackFilesTest.dir, "opened");
			// The script writes its first argument into opened.
			File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" > " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + opener).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH");
			// Prepended so the script is found first; the old PATH is restored in finally.
			Environment.SetEnvironmentVariable("PATH", TrackFilesTest.dir + ":" + path);
			try
			{
				var track = new Track();
				track.load(TrackFilesTest.write("zwei.gpx", TrackFilesTest.TwoSegmentsWithWaypoints));
				ActionDialog.showTrackInGoogleEarth(track, "zwei.gpx");
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
			string kml = File.ReadAllText(opened).Trim();
			StringAssert.EndsWith("zwei.kml", kml);
			StringAssert.Contains("<name>Hütte &amp; Alm</name>", File.ReadAllText(kml));
		}
	}
}
