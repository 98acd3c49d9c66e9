/*
 * Checks selectable rectangle overlays on a fake surface. The surface maps world coordinates to
 * pixels at 100 pixels a degree and counts redraw requests. Clicks toggle selection, mouse moves
 * set MouseOver, and the return values report whether anything changed.
 */
using System.Collections.Generic;
using System.Drawing;
using dradevex;
using dradevex.gui;
using NUnit.Framework;

[TestFixture]
public class OverlayTest
{
	/// <summary>
	/// A view of 100 pixels a degree with its origin at 48 N, 11 E.
	/// </summary>
	private class Surface : IOverlaySurface
	{
		public int Redraws;
		public void redraw() { Redraws++; }
		public Coordinate convertImageToWorld(Point p) { return new Coordinate(48 - p.Y / 100.0, 11 + p.X / 100.0, 0); }
		/// <summary>
		/// Longitude grows to the right and latitude downwards, so 48 N, 11 E is pixel (0, 0).
		/// </summary>
		public Point convertWorldToImage(Coordinate c) { return new Point((int)((c.getLongitude() - 11) * 100), (int)((48 - c.getLatitude()) * 100)); }
	}

	[Test]
	public void rectanglesAreSelectedByClickAndHighlightedUnderTheMouse()
	{
		Surface surface = new Surface();
		SelectableRectangleOverlayCollection tiles = new SelectableRectangleOverlayCollection() { Surface = surface };
		SelectableRectangleOverlay a = new SelectableRectangleOverlay(new Coordinate(48, 11, 0), new Coordinate(47, 12, 0));
		SelectableRectangleOverlay b = new SelectableRectangleOverlay(new Coordinate(48, 12, 0), new Coordinate(47, 13, 0));
		tiles.add(a);
		tiles.add(b);

		// b spans 12 to 13 E and 48 to 47 N, which gives x from 100 to 200 and y from 0 to 100.
		Assert.AreEqual(new Rectangle(100, 0, 100, 100), b.getRectangle());
		Assert.IsTrue(tiles.onMouseClick(150, 50));
		Assert.IsTrue(b.Selected);
		Assert.IsFalse(a.Selected);
		Assert.IsTrue(tiles.onMouseMove(20, 20));
		Assert.IsTrue(a.MouseOver);
		Assert.IsFalse(tiles.onMouseMove(20, 21), "moving inside is no new enter");
		tiles.onMouseMove(150, 50);
		Assert.IsFalse(a.MouseOver);
		Assert.IsTrue(b.MouseOver);
		Assert.IsTrue(tiles.onMouseClick(150, 50));
		Assert.IsFalse(b.Selected, "a second click deselects");
		Assert.AreEqual(5, surface.Redraws);
		b.visible = false;
		// Once hidden, b no longer takes the click inside its rectangle.
		Assert.IsFalse(tiles.onMouseClick(150, 50));

		using (Bitmap bmp = new Bitmap(300, 100))
		using (Graphics g = Graphics.FromImage(bmp))
		{
			a.Selected = true;
			tiles.draw(g);
			// Setting the alpha byte compares only RGB; pixel (0, 50) lies on a's left edge.
			Assert.AreEqual(Color.FromArgb(255, 0, 0).ToArgb(), bmp.GetPixel(0, 50).ToArgb() | unchecked((int)0xFF000000));
		}
	}
}
