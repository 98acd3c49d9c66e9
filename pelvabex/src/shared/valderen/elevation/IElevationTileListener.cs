using ElevationTile = global::valderen.elevation.ElevationTile;

namespace shared.valderen.elevation
{
	/// <summary>
	/// Hears of each tile an elevation model has loaded in the background.
	/// </summary>
	public interface IElevationTileListener
	{
		void notifyTile(ElevationTile tile);
	}
}
