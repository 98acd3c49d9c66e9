using System;
using System.IO;
using NUnit.Framework;
using shared.valderen.track;

namespace tests.pelvabex
{
	/// <summary>
	/// A track shown mirrored reads a copy under .mirror/; mirroring it again goes back to the
	/// regular file and deletes the copy.
	/// </summary>
	public class TrackMirrorTest
	{
		[Test]
		public void mirroringBackMakesTheTrackRegularAgain()
		{
			string dir = Path.Combine(Path.GetTempPath(), "mirror-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, ".mirror"));
			try
			{
				string regular = Path.Combine(dir, "tour.trk");
				string mirrored = Path.Combine(dir, ".mirror", "tour.trk");
				File.WriteAllText(regular, "regular");
				File.WriteAllText(mirrored, "mirrored");
				Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
				track.mTrackName = "file://" + mirrored;
				track.mHasMirror = true;

				track.mirror();
				Assert.IsFalse(File.Exists(mirrored));
				Assert.AreEqual("file://" + regular, track.mTrackName);
				Assert.IsFalse(track.mHasMirror, "the track is regular again");
				Assert.IsTrue(File.Exists(regular));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Test]
		public void mirroringTwoSegmentsKeepsEachSegmentsLabels()
		{
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			// Two segments northwards, 0.001° apart and one minute between points; the second one
			// begins with a #CMDNewSegment point.
			double[] lats = { 47.260, 47.261, 47.262, 47.270, 47.271, 47.272 };
			for (int i = 0; i < lats.Length; i++)
			{
				TrackPoint tp = new TrackPoint(new shared.valderen.location.Coordinate(lats[i], 11.38, 600f), null, null, 1338537600L + 60 * i);
				track.getTrackPoints().addElement(i == 3 ? TrackPoint.createCommandItem(tp, "#CMDNewSegment") : tp);
			}
			track.forceMirrorRead(true);
			track.loadQualified(true);

			// Mirrored, each segment is walked from its end to its start, so the Start and End
			// marks of a segment trade places and stay on that segment.
			var marks = track.mTrackData.mSegmentStartEndPoints;
			Assert.That(marks.size(), Is.EqualTo(4));
			Assert.That(marks.elementAt(0).getMetaInfoText(), Does.StartWith("Start"));
			Assert.That(marks.elementAt(0).getLatitude(), Is.EqualTo(47.262).Within(1e-6));
			Assert.That(marks.elementAt(1).getMetaInfoText(), Is.EqualTo("End(1)"));
			Assert.That(marks.elementAt(1).getLatitude(), Is.EqualTo(47.260).Within(1e-6));
			Assert.That(marks.elementAt(2).getMetaInfoText(), Is.EqualTo("Start(2)"));
			Assert.That(marks.elementAt(2).getLatitude(), Is.EqualTo(47.272).Within(1e-6));
			Assert.That(marks.elementAt(3).getMetaInfoText(), Is.EqualTo("End(2)"));
			Assert.That(marks.elementAt(3).getLatitude(), Is.EqualTo(47.270).Within(1e-6));
		}
	}
}
