namespace dradevex.gui
{
	/// <summary>
	/// The view overlays are drawn on: it places world coordinates on its image and repaints.
	/// </summary>
	public interface IOverlaySurface : ICoordinateConverter
	{
		void redraw();
	}
}
