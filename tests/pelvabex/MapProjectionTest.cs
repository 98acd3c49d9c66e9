using System;
using NUnit.Framework;
using pelvabex.location;
using shared.valderen.location;

namespace ralrivel.tests.pelvabex
{
	/// <summary>
	/// Where a map puts a position: the projections a map descriptor builds from its "Projection"
	/// and "RefSection" properties (MapProjectionBase.create), and the UTM text forms of the
	/// coordinate display.
	/// </summary>
	[TestFixture]
	public class MapProjectionTest
	{
		private static double MercY(double lat)
		{
			double r = lat * Math.PI / 180;
			return Math.Log(Math.Tan(Math.PI / 4 + r / 2));
		}

		[Test]
		public void OsmTileMapPlacesPositionsOnItsTileGrid()
		{
			// The properties an OSM tile map of zoom 3 is written with (8 x 8 tiles of 256 px).
			int size = 8 * 256;
			ReferenceSection section = new ReferenceSection("0,0,85.0,-179.999, " + size + ",0,85.0,179.999, " + size + "," + size + ",-85.0,179.999");
			MapProjectionBase projection = MapProjectionBase.create("OSM,3", new ReferenceSection[] { section });
			Assert.IsInstanceOf<OsmProjection>(projection);

			Coordinate vienna = new Coordinate(48.2082, 16.3738, 0);
			int[] xy = projection.toXyPoint(vienna);
			double x = size * (16.3738 + 179.999) / (2 * 179.999);
			double y = size * (MercY(85) - MercY(48.2082)) / (2 * MercY(85));
			Assert.AreEqual(x, xy[0], 1.0, "x");
			Assert.AreEqual(y, xy[1], 1.0, "y");
			// Tile 5 (zero-based 4) in x and 3 (zero-based 2) in y at zoom 3.
			Assert.AreEqual(4, xy[0] / 256);
			Assert.AreEqual(2, xy[1] / 256);

			Coordinate back = projection.toCoordinate(xy[0], xy[1]);
			Assert.AreEqual(48.2082, back.getLatitude(), 0.1);
			Assert.AreEqual(16.3738, back.getLongitude(), 0.1);
		}

		[Test]
		public void UtmMapMapsItsReferencePointsBackToTheirPixels()
		{
			// A map without a projection property is a UTM map spanned by its reference section.
			int[] px = { 0, 2000, 2000 };
			int[] py = { 0, 0, 1500 };
			Coordinate[] world = {
				new Coordinate(47.30, 11.00, 0),
				new Coordinate(47.30, 11.40, 0),
				new Coordinate(47.10, 11.40, 0) };
			ReferenceSection section = new ReferenceSection(px, py, world);
			MapProjectionBase projection = MapProjectionBase.create(null, new ReferenceSection[] { section });
			Assert.IsInstanceOf<TransversalMercatorProjection>(projection);

			int[] tl = projection.toXyPoint(world[0]);
			int[] br = projection.toXyPoint(world[2]);
			Assert.AreEqual(0, tl[0]);
			Assert.AreEqual(0, tl[1]);
			Assert.AreEqual(2000, br[0]);
			Assert.AreEqual(1500, br[1]);
			Coordinate middle = projection.toCoordinate(1000, 750);
			Assert.AreEqual(47.20, middle.getLatitude(), 0.01);
			Assert.AreEqual(11.20, middle.getLongitude(), 0.01);
		}

		[Test]
		public void SectionNotAtTheImageOriginKeepsItsOffset()
		{
			// The same section moved 100 px right and 50 px down in the image.
			int[] px = { 100, 2100, 2100 };
			int[] py = { 50, 50, 1550 };
			Coordinate[] world = {
				new Coordinate(47.30, 11.00, 0),
				new Coordinate(47.30, 11.40, 0),
				new Coordinate(47.10, 11.40, 0) };
			int[] br = new ReferenceSection(px, py, world).toXyPoint(world[2]);
			Assert.AreEqual(2100, br[0], 1);
			Assert.AreEqual(1550, br[1], 1);
		}

		[Test]
		public void PolynomialMapGivesFloatPixelsOfAPosition()
		{
			// Coefficients pixel->lat, pixel->lon, then lat/lon->x = 100 and lat/lon->y = 200.
			string zeros = ",0,0,0,0,0,0,0,0,0";
			MapProjectionBase projection = MapProjectionBase.create("POLY" + zeros + zeros + ",100,0,0,0,0,0,0,0,0,200,0,0,0,0,0,0,0,0", null);
			Assert.IsInstanceOf<PolynomProjection>(projection);
			float[] xy = projection.toXyPointFloat(new Coordinate(47.2, 11.2, 0));
			Assert.AreEqual(100f, xy[0]);
			Assert.AreEqual(200f, xy[1]);
		}

		[Test]
		public void UtmAndUtmrefTextsOfAPosition()
		{
			// On the central meridian of zone 32 at 45 N: easting 500 km, northing 0.9996 times
			// the meridian arc of 4984944.4 m.
			Coordinate c = new Coordinate(45.0, 9.0, 0);
			Assert.AreEqual("4982950,500000", CoordinateUtil.ToString(5, c));

			string mgrs = TransversalMercatorProjection.ll2utmrefString(48.2082, 16.3738, true, ' ');
			StringAssert.StartsWith("33U ", mgrs);
			double[] ll = TransversalMercatorProjection.parseUtmrefString(mgrs);
			Assert.AreEqual(48.2082, ll[0], 0.0001);
			Assert.AreEqual(16.3738, ll[1], 0.0001);

			// A southern position keeps its band through the UTMREF text.
			double[] south = TransversalMercatorProjection.parseUtmrefString(TransversalMercatorProjection.ll2utmrefString(-33.8568, 151.2153, true, ' '));
			Assert.AreEqual(-33.8568, south[0], 0.0001);
			Assert.AreEqual(151.2153, south[1], 0.0001);
		}
	}
}
