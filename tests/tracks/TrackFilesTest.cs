/*
 * Tests track loading and saving across formats with one shared GPX sample: two segments of three
 * and two points, two waypoints, an escaped name, a fractional and a 1970 time stamp, and negative
 * longitudes. Each test gets a fresh temp folder in the static dir, which write fills and which
 * ActionDialogTest also uses. describe flattens a track into "lat lon name" strings, so whole
 * tracks compare in one assertion and segment starts show through the name.
 */
using System;
using System.IO;
using System.Linq;
using dradevex;
using NUnit.Framework;

namespace tests.tracks
{
	/// <summary>
	/// The track files the desktop reads and writes, through Track.load/save and the storages of
	/// TrackStorageFactory.
	/// </summary>
	public class TrackFilesTest
	{
		/// <summary>
		/// The second waypoint has an empty name and only a cmt; the expected points show
		/// "Hafelekar" as its name.
		/// </summary>
		internal const string TwoSegmentsWithWaypoints =
			"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
			"<gpx xmlns=\"http://www.topografix.com/GPX/1/1\" version=\"1.1\" creator=\"test\">\n" +
			" <wpt lat=\"47.265\" lon=\"11.392\"><ele>574</ele><name>Hütte &amp; Alm</name></wpt>\n" +
			" <wpt lat=\"47.3\" lon=\"11.4\"><name></name><cmt>Hafelekar</cmt></wpt>\n" +
			" <trk><name>zwei</name>\n" +
			"  <trkseg>\n" +
			"   <trkpt lat=\"47.2601\" lon=\"11.3801\"><ele>580.5</ele><time>2012-06-01T08:00:00Z</time></trkpt>\n" +
			"   <trkpt lat=\"47.2612\" lon=\"11.3812\"><ele>590</ele><time>2012-06-01T08:01:00.500Z</time></trkpt>\n" +
			"   <trkpt lat=\"47.2623\" lon=\"11.3823\"><ele>600</ele><time>1970-01-01T00:00:00Z</time></trkpt>\n" +
			"  </trkseg>\n" +
			"  <trkseg>\n" +
			"   <trkpt lat=\"47.2701\" lon=\"-11.3901\"><ele>700</ele></trkpt>\n" +
			"   <trkpt lat=\"47.2712\" lon=\"-11.3912\"><ele>710</ele></trkpt>\n" +
			"  </trkseg>\n" +
			" </trk>\n" +
			"</gpx>\n";

		/// <summary>
		/// Static and internal so ActionDialogTest shares it; makeDir sets it anew for each test.
		/// </summary>
		internal static string dir;

		[SetUp]
		public void makeDir()
		{
			dir = Path.Combine(Path.GetTempPath(), "trackfiles-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
		}

		[TearDown]
		public void removeDir()
		{
			Directory.Delete(dir, true);
		}

		internal static string write(string name, string content)
		{
			string file = Path.Combine(dir, name);
			File.WriteAllText(file, content);
			return file;
		}

		private static Track load(string file)
		{
			var track = new Track();
			track.load(file);
			return track;
		}

		private static string[] describe(Track track)
		{
			// An empty name leaves a trailing space; a segment start shows as
			// TrackPoint.CmdNewSegment in the name.
			return Enumerable.Range(0, track.getTrackPointCount()).Select(i => track.getTrackPoint(i))
				.Select(p => p.Latitude + " " + p.Longitude + " " + p.Name).ToArray();
		}

		[Test]
		public void gpxWithSegmentsAndWaypointsConvertsToKmlOvlCsvAndBack()
		{
			Track gpx = load(write("zwei.gpx", TwoSegmentsWithWaypoints));
			// Waypoints come after all track points, and the first point of the second segment
			// carries CmdNewSegment.
			string[] points = {
				"47.2601 11.3801 ", "47.2612 11.3812 ", "47.2623 11.3823 ",
				"47.2701 -11.3901 " + TrackPoint.CmdNewSegment, "47.2712 -11.3912 ",
				"47.265 11.392 Hütte & Alm", "47.3 11.4 Hafelekar" };
			CollectionAssert.AreEqual(points, describe(gpx));

			// GPX and CSV keep everything: waypoints, names and the segment mark.
			foreach (string ext in new[] { "gpx", "csv" })
			{
				string file = Path.Combine(dir, "out." + ext);
				gpx.save(file, false, false);
				CollectionAssert.AreEqual(points, describe(load(file)), ext);
			}

			// KML reads the line back; the waypoints are placemarks beside it.
			string kml = Path.Combine(dir, "out.kml");
			gpx.save(kml, false, false);
			// KML yields only the five track points, without the segment mark.
			CollectionAssert.AreEqual(points.Take(5).Select(p => p.Replace(TrackPoint.CmdNewSegment, "")), describe(load(kml)));
			StringAssert.Contains("<name>Hütte &amp; Alm</name>", File.ReadAllText(kml));

			// OVL holds one line of all points, without names.
			string ovl = Path.Combine(dir, "out.ovl");
			gpx.save(ovl, false, false);
			// All seven points come back, each cut to "lat lon " because OVL keeps no names or
			// segment marks.
			CollectionAssert.AreEqual(points.Select(p => string.Join(" ", p.Split(' ').Take(2)) + " "), describe(load(ovl)));
		}

		[Test]
		public void nmeaLogReadsLocationLines()
		{
			// The $GPGGA line is not read as a point; the two LOC lines are.
			Track track = load(write("nmea.txt",
				"01.06.2012 08:00:00 LOC: lat=47.2601;lon=11.3801;alt=580.5;accuracy=5.0;satellites=7\n" +
				"$GPGGA,080001,4715.606,N,01122.806,E,1,07,1.0,580.5,M,46.9,M,,*47\n" +
				"01.06.2012 08:00:05 LOC: lat=47.2605;lon=11.3805;alt=582\n"));
			Assert.AreEqual(2, track.getTrackPointCount());
			Assert.AreEqual(580.5, track.getTrackPoint(0).Altitude);
			// The time stamp comes from the date and time at the start of the LOC line.
			Assert.AreEqual(new DateTime(2012, 6, 1, 8, 0, 5), track.getTrackPoint(1).TimeStamp);
			Assert.AreEqual(11.3805, track.getTrackPoint(1).Longitude);
		}

		[Test]
		public void optionsLeaveOutHeightsOrWaypoints()
		{
			Track gpx = load(write("zwei.gpx", TwoSegmentsWithWaypoints));
			foreach (string ext in new[] { "gpx", "kml", "csv" })
			{
				string noHeight = Path.Combine(dir, "nh." + ext), noWpt = Path.Combine(dir, "nw." + ext);
				gpx.save(noHeight, true, false);
				gpx.save(noWpt, false, true);
				string text = File.ReadAllText(noHeight);
				// 580.5 is the first point's height and Alm is part of the first waypoint's name.
				StringAssert.DoesNotContain("580.5", text, ext);
				StringAssert.Contains("Alm", text, ext);
				text = File.ReadAllText(noWpt);
				StringAssert.Contains("580.5", text, ext);
				StringAssert.DoesNotContain("Alm", text, ext);
				// Without waypoints only the five track points remain.
				Assert.AreEqual(5, load(noWpt).getTrackPointCount(), ext);
			}
		}

		[Test]
		public void segmentBreaksAndTimeStamps()
		{
			string file = write("zwei.gpx", TwoSegmentsWithWaypoints);
			var joined = new Track();
			// With OldMode, no point is marked as a new segment.
			new TrackStorageGpx { OldMode = true }.readTrack(file, joined);
			Assert.IsFalse(Enumerable.Range(0, joined.getTrackPointCount()).Any(i => joined.getTrackPoint(i).isNewSegment()), "old reader joins segments");

			Track gpx = load(file);
			string saved = Path.Combine(dir, "out.gpx");
			gpx.save(saved, false, false);
			string text = File.ReadAllText(saved);
			// Splitting gives one piece more than there are matches, so this counts the trkseg
			// tags.
			Assert.AreEqual(2, text.Split(new[] { "<trkseg>" }, StringSplitOptions.None).Length - 1);
			// Fractions of a second are cut, a stamp before 1971 counts as none.
			StringAssert.Contains("<time>2012-06-01T08:01:00Z</time>", text);
			// Only 08:00:00 and 08:01:00 remain; the 1970 point and the untimed second segment get
			// no time.
			Assert.AreEqual(2, text.Split(new[] { "<time>" }, StringSplitOptions.None).Length - 1);
			Assert.AreEqual(DateTimeKind.Utc, load(saved).getTrackPoint(0).TimeStamp.Kind);
			Assert.AreEqual(new DateTime(2012, 6, 1, 8, 0, 0), load(saved).getTrackPoint(0).TimeStamp);

			Track ovl = load(write("zwei.ovl",
				"[Overlay]\r\nSymbols=2\r\n[Symbol 1]\r\nTyp=3\r\nPunkte=2\r\nXKoord0=11.1\r\nYKoord0=47.1\r\nXKoord1=11.2\r\nYKoord1=47.2\r\n" +
				"[Symbol 2]\r\nTyp=3\r\nPunkte=1\r\nXKoord0=11.3\r\nYKoord0=47.3\r\n"));
			// Each Symbol is read as its own segment, so the point of Symbol 2 carries
			// CmdNewSegment.
			CollectionAssert.AreEqual(new[] { "47.1 11.1 ", "47.2 11.2 ", "47.3 11.3 " + TrackPoint.CmdNewSegment, "47.3 11.3 " }, describe(ovl));
		}

		[Test]
		public void badFilesAreRefusedWithAMessage()
		{
			// Zero symbols and an empty .trk each give an exception with a message; for broken GPX
			// any exception is accepted.
			var ex = Assert.Throws<Exception>(() => load(write("leer.ovl", "[Overlay]\r\nSymbols=0\r\n")));
			StringAssert.Contains("enthält keine Elemente", ex.Message);
			ex = Assert.Throws<Exception>(() => load(write("a.trk", "")));
			StringAssert.Contains("nicht unterstützt", ex.Message);
			Assert.Catch(() => load(write("kaputt.gpx", "kein gpx")));
		}
	}
}
