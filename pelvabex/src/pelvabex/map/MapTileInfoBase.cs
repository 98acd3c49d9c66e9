using System;
using pelvabex.map.descriptor;

namespace pelvabex.map
{
	/// <summary>
	/// Where the tiles of a map are found: the file name of a tile in the map's folder and, for
	/// online maps, its download address. The map's "TileInfo" property chooses the kind:
	/// "OSM,urlTemplate,zoomLevel" gives online tiles, no value the tiles of an installed map.
	/// </summary>
	public abstract class MapTileInfoBase : java.lang.ObjectJava
	{
		public const string TYPE_OSM = "OSM";

		public abstract String getImageName(String path, int col, int row, bool addExt);

		public abstract string getImageUrl(int col, int row);

		/// <summary>
		/// The URL template may hold commas itself, so the kind ends at the first comma and the
		/// zoom level starts after the last one.
		/// </summary>
		public static MapTileInfoBase create(MapDescriptor parent, String tile_info)
		{
			if (tile_info == null || tile_info.Trim().Length == 0)
			{
				return new MapTileInfoApemap(parent);
			}
			int first = tile_info.IndexOf(',');
			int last = tile_info.LastIndexOf(',');
			String type = first < 0 ? tile_info.Trim() : tile_info.Substring(0, first).Trim();
			if (System.StringEx.equalsIgnoreCase(type, TYPE_OSM) && first >= 0 && last > first)
			{
				String url = tile_info.Substring(first + 1, last - first - 1).Trim();
				int zoom = java.lang.IntegerJava.parseInt(tile_info.Substring(last + 1).Trim());
				return new MapTileInfoOsm(parent, url, zoom);
			}
			throw new java.lang.IllegalArgumentException("Unknown TileInfo \"" + tile_info + "\"");
		}
	}
}
