using shared.valderen.location;
using shared.valderen.util;
using ElevationTile = global::valderen.elevation.ElevationTile;

namespace shared.valderen.elevation
{
	/// <summary>
	/// A height model of the earth made of tiles (columns and rows of a raster): heights of
	/// coordinates and paths, tile numbers and data, and tiles loaded in the background, of which
	/// the listeners hear.
	/// </summary>
	public interface IElevationModel
	{
		/// <summary>Meters above sea level, or -1 when the tile is not at hand.</summary>
		int getElevation(Coordinate point);

		/// <summary>{ height, highest minus lowest of the four grid heights around the point }; null without data.</summary>
		int[] getElevationAndHeightDiff(Coordinate point);

		void composePathElevations(VectorNS<Coordinate> path);

		void setRootPath(string rootPath, string rootPathPk);

		/// <summary>Column and row of the tile holding the point (index IElevationModelImpl.IDX_X, IDX_Y).</summary>
		int[] getTileNumber(Coordinate point);

		/// <summary>Column and row of the raster cell holding the point.</summary>
		int[] getColRow(Coordinate point);

		/// <summary>The upper left corner of a tile.</summary>
		Coordinate getCoord(int col, int row);

		/// <summary>Fetches the tile's data unless it is at hand; throws when that fails.</summary>
		void ensureDataExists(int col, int row);

		/// <summary>The file of the tile at col, row.</summary>
		string getTilePath(int col, int row);

		byte[] getTileData(string path);

		string requestElevationTile(int col, int row);

		bool isNetworkRetrievalEnabled();

		void onNotifyTile(ElevationTile tile);

		void addElevationTileListener(IElevationTileListener listener);

		void removeElevationTileListener(IElevationTileListener listener);

		void breakAllRequestedElevationTiles(bool hardbreak);

		bool breakRequestedElevationTile(string fn);

		bool hasRequestedElevationTile();
	}
}
