/*
 * A track read from a GPX string is written back as GPX and read again, and its points and
 * waypoint are compared with the original. The writing runs under the de-DE culture so that
 * locale-dependent number formatting would show up as mismatched coordinates. A second test adds a
 * heart rate to one point and checks that the export parses as XML with the value in the Garmin
 * extension namespace.
 */
using System.Text;
using NUnit.Framework;
using pelvabex.track;
using shared.valderen.track;
using shared.valderen.track.importexport;

namespace tests.sharedlib
{
	/// <summary>
	/// A track written as GPX by TrackExporterGpx and read back by TrackLoaderGpx keeps its points
	/// (position, height, UTC time) and its named waypoint, also when written under a German locale.
	/// </summary>
	public class TrackExportGpxTest
	{
		/// <summary>
		/// One waypoint whose name contains an escaped ampersand, and three track points, the last
		/// one past midnight UTC.
		/// </summary>
		private const string Gpx =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpx version=\"1.1\" creator=\"test\">\n" +
			" <wpt lat=\"47.261\" lon=\"11.381\"><ele>620</ele><name>Alm &amp; Hütte</name></wpt>\n" +
			" <trk><trkseg>\n" +
			"  <trkpt lat=\"47.26000\" lon=\"11.38000\"><ele>600</ele><time>2012-06-01T23:58:00Z</time></trkpt>\n" +
			"  <trkpt lat=\"47.26045\" lon=\"11.38010\"><ele>605</ele><time>2012-06-01T23:59:30Z</time></trkpt>\n" +
			"  <trkpt lat=\"47.26090\" lon=\"11.38020\"><ele>611</ele><time>2012-06-02T00:01:00Z</time></trkpt>\n" +
			" </trkseg></trk>\n</gpx>\n";

		private static Track load(byte[] gpx)
		{
			// The cast on null picks the constructor overload that takes a string.
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			new TrackLoaderGpx().load(track, new java.io.ByteArrayInputStream(gpx));
			return track;
		}

		[Test]
		public void exportedTrackReadsBackTheSame()
		{
			Track original = load(Encoding.UTF8.GetBytes(Gpx));
			Assert.That(original.getTrackPointCount(), Is.EqualTo(3));

			// Written on a German desktop: numbers must still use a decimal point.
			java.io.ByteArrayOutputStream written = new java.io.ByteArrayOutputStream();
			// The culture is saved here and restored in the finally block, so later tests on this
			// thread do not run under de-DE.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				new TrackExporterGpx().saveToGPXStream(original, written);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			Track copy = load(written.toByteArray());

			Assert.That(copy.getTrackPointCount(), Is.EqualTo(3));
			for (int i = 0; i < 3; i++)
			{
				TrackPoint a = original.getTrackPoint(i), b = copy.getTrackPoint(i);
				Assert.That(b.getLatitude(), Is.EqualTo(a.getLatitude()).Within(1e-6), "lat " + i);
				Assert.That(b.getLongitude(), Is.EqualTo(a.getLongitude()).Within(1e-6), "lon " + i);
				Assert.That(b.getAltitude(), Is.EqualTo(a.getAltitude()), "ele " + i);
				// mTimeStamp is in seconds since the epoch. 2012-06-02T00:00:00Z is 1338595200,
				// and one minute later gives the 1338595260 checked below.
				Assert.That(b.mTimeStamp, Is.EqualTo(a.mTimeStamp), "time " + i);
			}
			// 2012-06-02T00:01:00Z, across midnight UTC.
			Assert.That(copy.getTrackPoint(2).mTimeStamp, Is.EqualTo(1338595260L));
			Assert.That(copy.getWayPoints().size(), Is.EqualTo(1));
			// The waypoint name comes back with the entity decoded to a plain ampersand.
			Assert.That(copy.getWayPoint(0).getMetaInfoText(), Is.EqualTo("Alm & Hütte"));
		}

		[Test]
		public void heartRateExportIsWellFormedXml()
		{
			Track track = load(Encoding.UTF8.GetBytes(Gpx));
			// Only the first point gets a heart rate, so the exporter has to write the extension
			// for one point only.
			track.getTrackPoint(0).mHeartRate = 95;
			java.io.ByteArrayOutputStream written = new java.io.ByteArrayOutputStream();
			new TrackExporterGpx().saveToGPXStream(track, written);
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			// LoadXml throws on malformed output, so parsing the document is already part of the
			// check.
			doc.LoadXml(Encoding.UTF8.GetString(written.toByteArray()));
			Assert.That(doc.GetElementsByTagName("hr", "http://www.garmin.com/xmlschemas/TrackPointExtension/v1")[0].InnerText, Is.EqualTo("95"));
		}
	}
}
