/*
 * A rectangle overlay that toggles its selection on click, tracks mouse hover, and draws itself in
 * one of three styles. Each state change redraws the context surface.
 */
using System.Drawing;

namespace dradevex.gui
{
	public class SelectableRectangleOverlay : ARectangleOverlay
	{
		public bool MouseOver { get; set; }
		public virtual bool Selected { get; set; }

		protected RectangleStyle StyleNormal { get; set; }
		protected RectangleStyle StyleSelected { get; set; }
		protected RectangleStyle StyleMouseOver { get; set; }

		public SelectableRectangleOverlay(Coordinate topleft, Coordinate bottomright)
			:base(topleft, bottomright)
		{
			StyleNormal = new RectangleStyle() { FillBrush = null, BorderPen = new Pen(Color.Magenta, 1) };
			StyleSelected = new RectangleStyle() { FillBrush = new SolidBrush(Color.FromArgb(100, 255, 0, 0)), BorderPen = new Pen(Color.FromArgb(255, 255, 0, 0), 2) };
			StyleMouseOver = new RectangleStyle() { FillBrush = new SolidBrush(Color.FromArgb(50, 0, 0, 100)), BorderPen = new Pen(Color.FromArgb(255, 0, 0, 255),3) };
		}
		
		public override void draw(Graphics gr)
		{
			if (visible)
			{
				Rectangle rect = getRectangle();

				// The normal style is used only when the overlay is neither selected nor hovered.
				// When it is both, the hover style is painted over the selected style.
				if (!Selected && !MouseOver)
				{
					StyleNormal.draw(gr, rect);
				}	
				else
				{
					if (Selected)
					{
						StyleSelected.draw(gr, rect);
					}
					if (MouseOver)
					{
						StyleMouseOver.draw(gr, rect);
					}
				}				
			}
		}

		public override bool onMouseClick(int x, int y)
		{
			if (isPointWithinOverlay(new Point(x, y)))
			{
				// A click inside the overlay flips the selection, and returning true marks the
				// click as handled.
				Selected = !Selected;
				Context.Surface.redraw();
				return true;
			}
			return false;
		}

		public override bool onMouseEnter()
		{
			// Returns true and redraws only on the change into hover, so repeated enter events do
			// nothing.
			if (!MouseOver)
			{
				MouseOver = true;
				Context.Surface.redraw();
				return true;
			}
			return false;
		}

		public override bool onMouseLeave()
		{
			if (MouseOver)
			{
				MouseOver = false;
				Context.Surface.redraw();
			}
			// Always returns false, even when leaving changed the state.
			return false;
		}
	}
}
