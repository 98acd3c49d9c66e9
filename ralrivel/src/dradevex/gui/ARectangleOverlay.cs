using System;
using System.Drawing;

namespace dradevex.gui
{
	/// <summary>
	/// A rectangle between two world coordinates, drawn over a map view; the collection it belongs
	/// to (Context) hands it the mouse.
	/// </summary>
	public abstract class ARectangleOverlay
	{
		public bool visible = true;

		public Coordinate TopLeft { get; set; }
		public Coordinate BottomRight { get; set; }
		public OverlayCollection Context { get; set; }

		protected ARectangleOverlay(Coordinate topleft, Coordinate bottomright)
		{
			TopLeft = topleft;
			BottomRight = bottomright;
		}

		/// <summary>
		/// The rectangle on the view's image.
		/// </summary>
		public Rectangle getRectangle()
		{
			Point a = Context.Surface.convertWorldToImage(TopLeft);
			Point b = Context.Surface.convertWorldToImage(BottomRight);
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		public bool isPointWithinOverlay(Point pt)
		{
			return getRectangle().Contains(pt);
		}

		public abstract void draw(Graphics gr);

		/// <summary>
		/// The mouse hooks return true when the overlay took the event.
		/// </summary>
		public virtual bool onMouseClick(int x, int y)
		{
			return false;
		}

		public virtual bool onMouseEnter()
		{
			return false;
		}

		public virtual bool onMouseLeave()
		{
			return false;
		}
	}
}
