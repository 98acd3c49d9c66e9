/*
 * A track point that sorts itself by PoiText into new-segment marker, point of interest, or plain
 * point, and draws its style relative to an origin.
 */
using amgui.settings.track;

using System.Drawing;

namespace dradevex.gui
{
	public class TrackOverlayCoordinate : OverlayCoordinate
	{
		public string PoiText { get; set; }		
		public object Context { get; set; }

		public bool isNewSegment()
		{
			return PoiText!=null && PoiText==TrackPoint.CmdNewSegment;
		}

		public bool isPoi()
		{
			// Any non-null text other than the new-segment command counts as a point of interest.
			return PoiText!=null && !isNewSegment();
		}

		public void draw(Graphics gr, TrackStyle style, Point origin, bool selected)
		{
			// For example, ImagePos (120, 80) with origin (100, 50) is drawn at (20, 30).
			Point point = new Point(ImagePos.X-origin.X,ImagePos.Y-origin.Y);

			if (selected)
			{
				style.PointsSelected.draw(gr, point);
			}
			else
			{
				style.Points.draw(gr, point);
			}
		}

		public override string ToString()
		{
			return base.ToString()+" "+PoiText;
		}
	}
}
