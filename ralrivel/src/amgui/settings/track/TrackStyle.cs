using System.Drawing;

namespace amgui.settings.track
{
	/// <summary>
	/// How the points of a track are drawn over a map view: plain points and the selected ones.
	/// </summary>
	public class TrackStyle
	{
		public PointStyle Points { get; set; }
		public PointStyle PointsSelected { get; set; }

		public TrackStyle()
		{
			Points = new PointStyle { Radius = 3, FillBrush = Brushes.White, BorderPen = new Pen(Color.Red, 2) };
			PointsSelected = new PointStyle { Radius = 5, FillBrush = Brushes.Yellow, BorderPen = new Pen(Color.Blue, 2) };
		}
	}
}
