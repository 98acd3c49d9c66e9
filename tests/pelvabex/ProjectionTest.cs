using NUnit.Framework;
using pelvabex.location;
using shared.valderen.location;

namespace tests.pelvabex
{
	/// <summary>
	/// A map's projection as its descriptor builds it (MapProjectionBase.create with the reference
	/// section of the map file): coordinate to pixel and back on the Swiss grid (the UTM maps:
	/// MapProjectionTest).
	/// </summary>
	public class ProjectionTest
	{
		/// <summary>
		/// A 1000 x 1000 pixel Swiss grid map over Bern: top left, top right, bottom right.
		/// </summary>
		private const string Section = "0,0,47.0,7.3,1000,0,47.0,7.6,1000,1000,46.8,7.6";

		[TestCase("CH1903")]
		public void coordinateToPixelAndBack(string projection)
		{
			MapProjectionBase proj = MapProjectionBase.create(projection, new ReferenceSection[] { new ReferenceSection(Section) });
			proj.init();

			int[] topLeft = proj.toXyPoint(new Coordinate(47.0, 7.3, 0));
			Assert.That(topLeft, Is.EqualTo(new int[] { 0, 0 }));
			int[] bottomRight = proj.toXyPoint(new Coordinate(46.8, 7.6, 0));
			Assert.That(bottomRight[0], Is.EqualTo(1000).Within(1));
			Assert.That(bottomRight[1], Is.EqualTo(1000).Within(1));

			Coordinate bern = new Coordinate(46.9480, 7.4474, 540);
			int[] xy = proj.toXyPoint(bern);
			Assert.That(xy[0], Is.InRange(1, 999));
			Assert.That(xy[1], Is.InRange(1, 999));
			Coordinate back = proj.toCoordinate(xy[0], xy[1]);
			// One pixel is about 23 m north-south and 23 m east-west here.
			Assert.That(back.getLatitude(), Is.EqualTo(46.9480).Within(0.0005));
			Assert.That(back.getLongitude(), Is.EqualTo(7.4474).Within(0.0005));
		}

		/// <summary>
		/// The Swiss grid of a point near Bern's old observatory, the grid's origin.
		/// </summary>
		[Test]
		public void swissGridRoundTrip()
		{
			double[] en = Ch1903Projection.ll2ch1903(46.95108, 7.43864);
			Assert.That(en[0], Is.EqualTo(600000).Within(50));
			Assert.That(en[1], Is.EqualTo(200000).Within(50));
			double[] ll = Ch1903Projection.ch19032ll(en[0], en[1]);
			Assert.That(ll[0], Is.EqualTo(46.95108).Within(0.00002));
			Assert.That(ll[1], Is.EqualTo(7.43864).Within(0.00002));
		}
	}
}
