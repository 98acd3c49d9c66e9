using System.Text;
using NUnit.Framework;
using pelvabex.track;
using shared.valderen.track;

namespace tests.pelvabex
{
	/// <summary>
	/// A track read from a GPX file by TrackLoaderGpx, and the statistics of it: length, duration
	/// and climb.
	/// </summary>
	public class TrackGpxTest
	{
		/// <summary>
		/// Ten points northwards, 0.00045° (about 50 m) and one minute apart, each 5 m higher, and
		/// one named waypoint.
		/// </summary>
		private static string gpx()
		{
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpx version=\"1.1\" creator=\"test\">\n");
			sb.Append(" <wpt lat=\"47.261\" lon=\"11.381\"><ele>620</ele><name>Alm</name></wpt>\n <trk><trkseg>\n");
			for (int i = 0; i < 10; i++)
			{
				sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"  <trkpt lat=\"{0:0.00000}\" lon=\"11.38000\"><ele>{1}</ele><time>2012-06-01T08:{2:00}:00Z</time></trkpt>\n",
					47.26 + 0.00045 * i, 600 + 5 * i, i));
			}
			sb.Append(" </trkseg></trk>\n</gpx>\n");
			return sb.ToString();
		}

		[Test]
		public void lengthDurationAndClimbOfALoadedTrack()
		{
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			new TrackLoaderGpx().load(track, new java.io.ByteArrayInputStream(Encoding.UTF8.GetBytes(gpx())));

			Assert.That(track.getTrackPointCount(), Is.EqualTo(10));
			Assert.That(track.getWayPoints().size(), Is.EqualTo(1));
			Assert.That(track.getTrackPoint(9).getAltitude(), Is.EqualTo(645f));

			TrackUtil.calcAndSimplifyPoints(track, true);
			float length = track.mTrackStatistic.getTrackLength();
			// 9 steps of 0.00045° latitude, 50.04 m each; the climb adds half a per cent.
			Assert.That(length, Is.EqualTo(450.4f).Within(450.4f * 0.01f));
			Assert.That(track.mTrackStatistic.getTrackDurationSeconds(), Is.EqualTo(9 * 60));
			// The altitude profile starts at the first climbing point (605 m), so the climb counted
			// is 40 m; the total length is whole metres, the profile's last distance is not.
			Assert.That(track.mTrackStatistic.getTrackAltitude(), Is.EqualTo(40f));
			Assert.That(shared.valderen.track.TrackStatistic.calcAltitude(track.mTrackData.mSimplifyPoints, length), Is.EqualTo(40).Within(1));
			Assert.That(track.mMaxAltTrackPoint.getAltitude(), Is.EqualTo(645f));
		}

		[Test]
		public void waypointNameInCdataIsRead()
		{
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			string xml = "<gpx><wpt lat=\"47.261\" lon=\"11.381\"><name><![CDATA[Alm & Hütte]]></name></wpt></gpx>";
			new TrackLoaderGpx().load(track, new java.io.ByteArrayInputStream(Encoding.UTF8.GetBytes(xml)));

			Assert.That(track.getWayPoints().size(), Is.EqualTo(1));
			Assert.That(((TrackPoint)track.getWayPoints().elementAt(0)).getMetaInfo().getItem(0), Is.EqualTo("Alm & Hütte"));
		}
	}
}
