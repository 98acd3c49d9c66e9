/*
 * Builds local file paths for tiles stored in nested folders, grouping them by column and row into
 * two folder levels when a delimiter is set; this class provides no remote URL.
 */
using System;
using java.util;
using pelvabex.map.descriptor;

using stringb = java.lang.StringBuffer;
using Integer = java.lang.Integer;

namespace pelvabex.map
{
	public class MapTileInfoApemap : MapTileInfoBase
	{
		public int         mTiledDelimiter;
		public String      mMapPath;

		public MapTileInfoApemap( MapDescriptor parent )
		{
			MapDescriptor.Details details = parent.getDetail();
			mTiledDelimiter = details.mTiledDelimiter;
			mMapPath = details.mMapPath;
		}

		override public String getImageName(String path, int col, int row, bool addExt)
		{
			stringb b = new stringb();
			// With mTiledDelimiter 10, t is 50, so col 123, row 77 gives path/2_1/12_7/map_123_77
			// plus ".npg" when addExt is set. A delimiter of 0 skips both folder levels and the
			// divisions.
			int t = mTiledDelimiter * 5;
			int d = mTiledDelimiter;
			if(path == null)
				path = mMapPath;
			
			
			b.append(path);
		
			if (!System.StringEx.endsWith(path, "/"))
				b.append("/");

			if(t!=0) {
				b.append("" + col / t + "_" + row / t + "/");
				b.append("" + col / d + "_" + row / d + "/");
			};
			
			b.append("map_");
			b.append(col);
			b.append("_");
			b.append(row);
			if(addExt)
				b.append(".npg");
			
			return b.ToString();
		}
		override public string getImageUrl(int col, int row) { return null; }
	}
}
