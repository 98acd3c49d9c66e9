using System.Drawing;

namespace amgui.settings.track
{
	/// <summary>
	/// Drawing style for a point: a circle of the radius around it; a null brush or pen skips
	/// that part of the drawing.
	/// </summary>
	public class PointStyle
	{
		public int Radius { get; set; }
		public Brush FillBrush { get; set; }
		public Pen BorderPen { get; set; }

		public void draw(Graphics gr, Point pt)
		{
			Rectangle rect = new Rectangle(pt.X - Radius, pt.Y - Radius, 2 * Radius, 2 * Radius);
			if (FillBrush != null)
			{
				gr.FillEllipse(FillBrush, rect);
			}
			if (BorderPen != null)
			{
				gr.DrawEllipse(BorderPen, rect);
			}
		}
	}
}
