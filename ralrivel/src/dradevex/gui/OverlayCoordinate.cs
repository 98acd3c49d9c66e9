using System.Drawing;

namespace dradevex.gui
{
	/// <summary>
	/// A point drawn over a map view: where it is in the world and on the view's image.
	/// </summary>
	public class OverlayCoordinate
	{
		public Coordinate WorldPos { get; set; }
		public Point ImagePos { get; set; }

		public OverlayCoordinate()
		{
		}

		public OverlayCoordinate(Coordinate worldPos)
		{
			WorldPos = worldPos;
		}

		public override string ToString()
		{
			return WorldPos + " [" + ImagePos.X + "," + ImagePos.Y + "]";
		}
	}
}
