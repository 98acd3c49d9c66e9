using NUnit.Framework;
using shared.valderen.location;
using valderen.elevation;

namespace tests.pelvabex
{
	/// <summary>
	/// Heights that the 1-arcsecond world elevation model gives for track points.
	/// </summary>
	public class WorldElevationModelTest
	{
		[Test]
		public void pointInTheLastColumnOfATileGetsItsOwnHeight()
		{
			// A tile already loaded (col 82, row 300) whose height rises by 1 m per arcsecond eastward.
			WorldElevationModel30 model = new WorldElevationModel30();
			int w = WorldElevationModel30.RASTER_SIZE + 1;
			model.mData = new byte[w * w * 2];
			for (int i = 0; i < w * w; i++)
			{
				int h = 1000 + i % w;
				model.mData[2 * i] = (byte)h;
				model.mData[2 * i + 1] = (byte)(h >> 8);
			}
			model.mCur_c = 82;
			model.mCur_r = 300;
			// Arcsecond column 499 of the tile, halfway to the next column; not at the tile's row border.
			Coordinate point = new Coordinate(90 - 150250.5 / 3600.0, 41499.5 / 3600.0, 0);
			Assert.AreEqual(new int[] { 82, 300 }, model.getColRow(point));
			Assert.AreEqual(1499, model.getElevationAndHeightDiff(point)[0], 1);
		}
	}
}
