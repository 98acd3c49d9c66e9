/*
 * Describes the tiles of one zoom level. Local names are built from path, zoom, column and row,
 * and download URLs come from a formatter built from the server URL.
 */
using System;

using java.util;
using shared.valderen.util;

using pelvabex.map.descriptor;

using stringb = java.lang.StringBuffer;
using Integer = java.lang.Integer;

namespace pelvabex.map
{
	public class MapTileInfoOsm : MapTileInfoBase
	{
		public int        mZoomLevel;
		public String     mExtention;
		public String     mOrigUrl;
		public StringFormater formatter;

		private void initMembers()
		{
			mExtention = ".npg";
		}
		
		public MapTileInfoOsm( MapDescriptor parent, string serverUrl, int zoomLevel )
		{
			initMembers();
			
			mZoomLevel = zoomLevel;
			mOrigUrl = serverUrl;
			formatter = new StringFormater(serverUrl);
		}

		/// <summary>
		/// path is appended as given, so it must already end with a separator: "tiles/", zoom 12,
		/// col 3 and row 5 give "tiles/12/3/5.npg" with the default extension.
		/// </summary>
		virtual public void appendImageName( stringb b, String path, int col, int row, bool addExt )
		{
			b.append(path);
			b.append(mZoomLevel);
			b.append("/").append(col);
			b.append("/").append(row);
			if(addExt)
				b.append(mExtention);
		}

		virtual public String getOrigUrl()
		{
			return mOrigUrl;
		}

		/// <summary>
		/// Returns this, so the call can be chained after the constructor.
		/// </summary>
		virtual public MapTileInfoOsm setExention( String ext )
		{
			mExtention = ext;
			return this;
		}

		override public String getImageName(String path, int col, int row, bool addExt)
		{
			stringb b = new stringb();
			appendImageName(b, path, col, row, addExt);
			return b.ToString();
		}
		
		override public string getImageUrl(int col, int row) 
		{ 
			return formatter.formatXyz(col,row,mZoomLevel);		
		 }
		 
		 virtual public int getOsmZoomlevel() {
		 	return mZoomLevel;
		 }

	}
}
