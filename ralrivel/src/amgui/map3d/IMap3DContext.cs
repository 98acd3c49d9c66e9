/*
 * Contract a 3D map uses to get icon bytes, request or release tiles, and convert between
 * coordinates and pixels.
 */
using System;

namespace amgui.map3d
{
	public interface IMap3DContext
	{
        /// <summary>
        /// Settable callback that receives an IMapInfo.
        /// </summary>
        System.Action<IMapInfo> AtlasChanged { get; set; }
  
        byte[] GetIconBytes(string strName);
		string RequestTile(int x, int y);
		void RequestTexTile(int x, int y, int z);
		void BreakTexTile(int x, int y, int z);
		void BreakTexTileAll();
		void ToPixel(float lat, float lon, out int x, out int y);
		void ToCoordinate(int x, int y, int z, out float lat, out float lon);
	}
}
