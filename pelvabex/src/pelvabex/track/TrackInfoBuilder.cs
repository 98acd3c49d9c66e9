namespace pelvabex.track
{
	/// <summary>
	/// Builds the screen that shows a track's altitude graph and the position on it.
	/// </summary>
	public class TrackInfoBuilder
	{
		public static TrackInfo createInstance(shared.valderen.track.Track track)
		{
			GraphCanvas canvas = new GraphCanvas();
			canvas.setTrack(track);
			return canvas;
		}
	}
}
