/*
 * Read-only map description giving sizes, pixel factor, corner Coordinates, zoom factor and cache
 * directory.
 */
using System;
using System.Drawing;
using dradevex;

namespace amgui.map3d
{
	public interface IMapInfo
	{
		Size GetMapSize();
		Size GetTileSize();
		double GetPixelFactor();
		Coordinate GetTopLeft();
		Coordinate GetBottomRight();
		int GetZoomFactor();
		String GetCacheDirectory();
	}
}
