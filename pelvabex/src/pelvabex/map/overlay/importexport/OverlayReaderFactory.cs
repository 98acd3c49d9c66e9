/*
 * Chooses an overlay reader by file extension and looks for a style definition file near the
 * overlay to pass into it.
 */
using pelvabex.location;
using pelvabex.io;
using shared.valderen.location;
using shared.valderen.map.overlay.importexport;
using shared.valderen.map.overlay.style;

namespace pelvabex.map.overlay.importexport
{
	public class OverlayReaderFactory : java.lang.ObjectJava
	{
		/// <summary>
		/// Raster overlays: the map files that MapOverlayTileSource opens as tile sources.
		/// </summary>
		public static string[] TileOverlayExtensions = new string[] { ".pk", ".pk2", pelvabex.map.descriptor.format.FormatMbtiles.MBTILES_MAP_FILE_EXT, pelvabex.map.descriptor.format.FormatOpenMap.OPEN_MAP_FILE_EXT };

		/// <summary>
		/// Style definitions are resolved before the extension check, with an empty
		/// DrawingStyleDefinitions when none is found. Extensions match case-insensitively, so
		/// Route.KML gets a KmlLoader. A name that ends in .xml without .oeamtc before it gets
		/// null.
		/// </summary>
		public static IOverlayReader createOverlayReader(string file, ICoordinateConverter coordinateConverter)
		{
			IDrawingStyleDefinitions styleDefinitions0 = tryCreateStyleDefintionsForFile(file);
			if (styleDefinitions0 == null)
			{
				styleDefinitions0 = new DrawingStyleDefinitions();
			}
			string fileLower = System.StringEx.toLowerCase(file);
			if (System.StringEx.endsWith(fileLower, ".ovl"))
			{
				return new OvlLoader(styleDefinitions0, file, coordinateConverter);
			}
			else if (System.StringEx.endsWith(fileLower, ".kml"))
			{
				return new KmlLoader(styleDefinitions0, file, coordinateConverter);
			}
			else if (System.StringEx.endsWith(fileLower, ".oeamtc.xml"))
			{
				return new OeamtcLoader(styleDefinitions0, file, coordinateConverter);
			}
            else if (System.StringEx.endsWith(fileLower, ".shp"))
            {
                return new ShpLoader(styleDefinitions0, file, coordinateConverter);
            }
			return null;
		}

		/// <summary>
		/// Accepts the same four extensions that createOverlayReader handles, so a true result
		/// means a reader will be returned. The raster extensions in TileOverlayExtensions are not
		/// matched.
		/// </summary>
		public static bool isKnownOverlayFile(string filename)
		{
			filename = System.StringEx.toLowerCase(filename);
			if (System.StringEx.endsWith(filename, ".ovl"))
			{
				return true;
			}
			else if (System.StringEx.endsWith(filename, ".kml"))
			{
				return true;
			}
			else if (System.StringEx.endsWith(filename, ".shp"))
			{
				return true;
			}
			else if (System.StringEx.endsWith(filename, ".oeamtc.xml"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Tries, in order, the overlay's own name with .style.mf and then .style.kml, then
		/// default.style.mf and default.style.kml in the overlay's directory. The first existing
		/// file wins, and null means none of them exist.
		/// </summary>
		public static IDrawingStyleDefinitions tryCreateStyleDefintionsForFile(string file)
		{
			string fileWithoutExt = FileIo.removeExt(file);
			IDrawingStyleDefinitions result = tryCreateStyleDefintionsInternal(fileWithoutExt + ".style.mf");
			if (result == null)
			{
				result = tryCreateStyleDefintionsInternal(fileWithoutExt + ".style.kml");
			}
			if (result == null)
			{
				string dir = FileIo.getDirectoryFromPath(file);
				result = tryCreateStyleDefintionsInternal(FileIo.combinePath(dir, "default.style.mf"));
				if (result == null)
				{
					result = tryCreateStyleDefintionsInternal(FileIo.combinePath(dir, "default.style.kml"));
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null for a missing file or any other extension. A .kml style file is loaded by a
		/// KmlLoader built without styles or a converter.
		/// </summary>
		public static IDrawingStyleDefinitions tryCreateStyleDefintionsInternal(string file)
		{
			if (FileIo.existsDirect(file))
			{
				string fileLower = System.StringEx.toLowerCase(file);
				if (System.StringEx.endsWith(fileLower, ".mf"))
				{
					return new DrawingStyleDefinitions(file, false);
				}
				if (System.StringEx.endsWith(fileLower, ".kml"))
				{
					return new KmlLoader(null, file, null);
				}
			}
			return null;
		}
	}
}
