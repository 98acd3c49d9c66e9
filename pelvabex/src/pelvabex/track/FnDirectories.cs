namespace pelvabex.track
{
	/// <summary>
	/// Application folders by the name IApplication.getDirectory takes (ToString gives it, as
	/// ApplicationDirectory.DIR_TRACKS for tracks).
	/// </summary>
	public enum FnDirectories
	{
		app,
		maps,
		atlas,
		tracks,
		touren,
		nms,
		pois,
		sounds,
		overlays,
		media
	}
}
