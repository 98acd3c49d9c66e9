using javax.microedition.lcdui;
using NUnit.Framework;
using shared.valderen.microedition.lcdui;

namespace tests.lcdui
{
	/// <summary>
	/// Drawing on an Image through the map's zooming adapter (GraphicsScaleAdapter), read back as
	/// pixels.
	/// </summary>
	public class GraphicsTest
	{
		private const int Red = unchecked((int)0xFFFF0000);
		private const int Blue = unchecked((int)0xFF0000FF);
		private const int White = unchecked((int)0xFFFFFFFF);

		private static int pixel(Image img, int x, int y)
		{
			int[] px = new int[1];
			img.getRGB(px, 0, 1, x, y, 1, 1);
			return px[0];
		}

		[Test]
		public void scaleAdapterZoomsShapesOntoImage()
		{
			Image img = Image.createImage(60, 60);
			GraphicsScaleAdapter g = new GraphicsScaleAdapter();
			g.setTargetGraphics(img.getGraphics());
			g.ScaleFactor = 2;

			// Zoom about the rectangle's corner: (5,5) moves to (10,10) and the size doubles.
			g.setColor(0xFF0000);
			g.fillRect(5, 5, 4, 4);
			Assert.AreEqual(Red, pixel(img, 10, 10));
			Assert.AreEqual(Red, pixel(img, 17, 17));
			Assert.AreEqual(White, pixel(img, 18, 18));
			Assert.AreEqual(White, pixel(img, 9, 9));

			// With a scaling centre the shape moves with the centre and keeps its size.
			g.setScalingCenter(20, 20);
			g.fillRect(20, 20, 4, 4);
			Assert.AreEqual(Red, pixel(img, 43, 43));
			Assert.AreEqual(White, pixel(img, 44, 44));
			g.clearScalingCenter();

			// An image anchored at its centre, scaling switched off once.
			Image dot = Image.createRGBImage(new int[] { Blue, Blue, Blue, Blue }, 2, 2, true);
			g.disableScalingOnce();
			g.drawImage(dot, 50, 10, Graphics.HCENTER | Graphics.VCENTER);
			Assert.AreEqual(Blue, pixel(img, 49, 9));
			Assert.AreEqual(Blue, pixel(img, 50, 10));
			Assert.AreEqual(White, pixel(img, 51, 11));
		}
	}
}
