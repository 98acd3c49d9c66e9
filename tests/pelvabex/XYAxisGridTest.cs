using NUnit.Framework;
using pelvabex.track.graph;

namespace tests.pelvabex
{
	/// <summary>
	/// The grid of a track graph: the Y division count and each series' step are chosen together.
	/// </summary>
	public class XYAxisGridTest
	{
		private class Axis : XYAxis
		{
			public Axis(double range) : base(0, range, 12000, 0) { }
			public override void initSize(int width, int height, int yPadding) { }
			public override void draw(global::javax.microedition.lcdui.Graphics g) { }
		}

		/// <summary>
		/// A 137 m climb: 4 steps of 40 fit 86 %, 5 of 30 fit 91 %, 6 of 30 only 76 %, so 5 steps of
		/// 30 m are kept and the labels reach above the top.
		/// </summary>
		[Test]
		public void aDroppingFitKeepsTheCountBefore()
		{
			XYAxisGrid grid = new XYAxisGrid();
			Axis alt = new Axis(137);
			grid.addYValue(alt);
			Assert.AreEqual(30, grid.getYDiv(alt));
			Assert.AreEqual(5, grid.mYStep);
		}
	}
}
