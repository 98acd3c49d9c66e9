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
	}
}
