using System.Text;
using NUnit.Framework;
using pelvabex.track;
using shared.valderen.track;
using shared.valderen.util;

namespace tests.pelvabex
{
	/// <summary>
	/// What the core computes from a track's points for drawing: the clipped line, the altitude
	/// graph and the climb along the profile.
	/// </summary>
	public class TrackShapeTest
	{
		/// <summary>
		/// Twelve points 10 pixels apart along x; a view from 0 to 35 takes the four inside and the
		/// first one after them, each once.
		/// </summary>
		[Test]
		public void clippingKeepsThePointsInTheViewOnce()
		{
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			VectorNS<TrackPoint> points = new VectorNS<TrackPoint>();
			for (int i = 0; i < 12; i++)
			{
				TrackPoint tp = new TrackPoint(new shared.valderen.location.Coordinate(47, 11, 0), null, null, 0);
				tp.mPixelPosX = i * 10;
				tp.mPixelPosY = 0;
				points.addElement(tp);
			}
			VectorNS<TrackPoint> result = new VectorNS<TrackPoint>();
			TrackClipping.mLastTrackPointNr = 0;
			TrackClipping.clipTrackInternal2(track, points, 0, 35, -5, 5, result, new int[2]);
			Assert.AreEqual(5, result.size());
			for (int i = 0; i < 5; i++)
				Assert.AreSame(points.elementAt(i), result.elementAt(i));
		}

		/// <summary>
		/// A profile rising 20 m over 100 m, asked for the climb at 200 m, gives the 20 m.
		/// </summary>
		[Test]
		public void climbBeyondTheProfileEndIsTheWholeClimb()
		{
			VectorNS<Tuple2f> profile = new VectorNS<Tuple2f>();
			profile.addElement(new Tuple2f(0, 100));
			profile.addElement(new Tuple2f(100, 120));
			Assert.AreEqual(20, shared.valderen.track.TrackStatistic.calcAltitude(profile, 200));
		}

		/// <summary>
		/// A track of ten points about 1 m apart, each 5 m higher: the altitude graph takes the
		/// smallest distance grid (25 m), so its scale is finite and the last point lies right of
		/// the first.
		/// </summary>
		[Test]
		public void graphOfAShortTrackStaysInsideItsWidth()
		{
			StringBuilder sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<gpx version=\"1.1\" creator=\"test\">\n <trk><trkseg>\n");
			for (int i = 0; i < 10; i++)
				sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture,
					"  <trkpt lat=\"{0:0.00000}\" lon=\"11.38000\"><ele>{1}</ele><time>2012-06-01T08:{2:00}:00Z</time></trkpt>\n",
					47.26 + 0.00001 * i, 600 + 5 * i, i));
			sb.Append(" </trkseg></trk>\n</gpx>\n");
			Track track = new Track(TrackParameterFactory.getInstance().getParameters(), (string)null);
			new TrackLoaderGpx().load(track, new java.io.ByteArrayInputStream(Encoding.UTF8.GetBytes(sb.ToString())));
			TrackUtil.calcAndSimplifyPoints(track, true);

			TrackGraph graph = new TrackGraph(track, 0, 0, 300, 150, 0, null);
			Assert.AreEqual(25, graph.mXDiv);
			Assert.IsFalse(float.IsInfinity(graph.mMul));
			Assert.That(graph.mTrack[graph.mSize - 2], Is.GreaterThan(graph.mXOff));
		}
	}
}
