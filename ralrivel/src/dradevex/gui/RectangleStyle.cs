/*
 * Paints a rectangle with an optional fill and an optional border, and draws white text on a
 * filled box sized from the measured string.
 */
using System.Drawing;

namespace dradevex.gui
{
	public class RectangleStyle 
	{
		public Brush FillBrush { get; set; }
		public Pen BorderPen { get; set; }

		public void draw(Graphics gr, Rectangle rect)
		{
			if (FillBrush != null)
			{
				gr.FillRectangle(FillBrush, rect);
			}
			if (BorderPen != null)
			{
				gr.DrawRectangle(BorderPen, rect);
			}
		}

		public void drawText(Graphics gr, Font fnt, string text, Point pt)
		{
			SizeF size = gr.MeasureString(text, fnt);

			// The box is 2 pixels wider and taller than the measured text, giving the text a
			// 1-pixel margin on each side.
			gr.FillRectangle(FillBrush, new Rectangle(pt, new Size((int)size.Width+2, (int)size.Height+2)));
			gr.DrawString(text, fnt, Brushes.White, new PointF(pt.X + 1, pt.Y + 1));
		}
	}
}
