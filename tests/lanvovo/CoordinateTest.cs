using System.Globalization;
using System.Threading;
using dradevex;
using NUnit.Framework;

namespace lanvovo
{
	public class CoordinateTest
	{
		/// <summary>
		/// Degrees are read and written with a dot whatever the user's culture, as GPX, KML and the
		/// map export need; the SRTM tile cast keeps latitude and longitude apart.
		/// </summary>
		[Test]
		public void degreesAreReadAndWrittenWithADot()
		{
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				var c = new Coordinate("47.25", "-11.5");
				Assert.AreEqual(47.25, c.getLatitude());
				Assert.AreEqual(-11.5, c.getLongitude());
				Assert.AreEqual("-11.5", Coordinate.convert(c.getLongitude()));
				var world = (WorldCoordinate)c;
				Assert.AreEqual(47.25, world.Latitude);
				Assert.AreEqual(-11.5, world.Longitude);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		/// <summary>
		/// A point on the border of a map's box counts as inside; one degree of latitude is about
		/// 111 km.
		/// </summary>
		[Test]
		public void containsAndDistance()
		{
			var tl = new Coordinate(48.0, 10.0, 0.0);
			var br = new Coordinate(47.0, 12.0, 0.0);
			Assert.IsTrue(new Coordinate(47.5, 11.0, 0.0).contains(tl, br));
			Assert.IsTrue(new Coordinate(48.0, 12.0, 0.0).contains(tl, br));
			Assert.IsFalse(new Coordinate(47.5, 12.1, 0.0).contains(tl, br));
			Assert.IsFalse(new Coordinate(46.9, 11.0, 0.0).contains(tl, br));
			Assert.AreEqual(111195, tl.distance(new Coordinate(47.0, 10.0, 0.0)), 100);
		}
	}
}
