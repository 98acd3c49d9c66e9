using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using dradevex;
using dradevex.CheckedTasks;
using dradevex.map;
using dradevex.util;

namespace amgui.map3d
{
	/// <summary>
	/// What the 3D view asks about one map: its size and corners, the icons, the elevation tiles
	/// (SRTM3 files of the working "hgt3" folder) and the map's texture tiles it wants drawn, and
	/// the conversion between the map's pixels and coordinates (linear between the corners).
	/// </summary>
	public class Map3DMapContext : IMap3DContext, IMapInfo
	{
		public const int TileSize = 256;

		private readonly MapEntry mMap;
		private readonly Size mSize;
		private readonly HashSet<Tuple<int, int, int>> mTexTiles = new HashSet<Tuple<int, int, int>>();

		public Action<IMapInfo> AtlasChanged { get; set; }

		public Map3DMapContext(MapEntry map)
		{
			mMap = map;
			int w, h;
			if (int.TryParse(map.get("MapWidth"), out w) && int.TryParse(map.get("MapHeight"), out h))
				mSize = new Size(w, h);
			else if (map.get("MapImage") != null)
				using (Image img = Image.FromFile(Path.Combine(Path.GetDirectoryName(map.getFullFileName()), map.get("MapImage"))))
					mSize = img.Size;
			else
				mSize = new Size(TileSize, TileSize);
		}

		/// <summary>
		/// Tells the view the map is there (it shows it from then on).
		/// </summary>
		public void open()
		{
			if (AtlasChanged != null)
				AtlasChanged(this);
		}

		/// <summary>
		/// The texture tiles the view wants at the moment.
		/// </summary>
		public ICollection<Tuple<int, int, int>> RequestedTexTiles
		{
			get { return mTexTiles; }
		}

		public byte[] GetIconBytes(string strName)
		{
			string file = ImageManager.getImageFolder(strName);
			return File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
		}

		/// <summary>
		/// The elevation file of the degree tile at longitude x, latitude y; null when it is not
		/// loaded yet.
		/// </summary>
		public string RequestTile(int x, int y)
		{
			bool reduced;
			Coordinate c = new Coordinate(y + 0.5, x + 0.5, 0);
			string file = Path.Combine(ApemapDirectories.Pc.Working.Dir, "hgt3", Hgt3DownloadTask.getHgt3Files(c, c, c, out reduced)[0]);
			return File.Exists(file) ? file : null;
		}

		public void RequestTexTile(int x, int y, int z)
		{
			lock (mTexTiles) mTexTiles.Add(Tuple.Create(x, y, z));
		}

		public void BreakTexTile(int x, int y, int z)
		{
			lock (mTexTiles) mTexTiles.Remove(Tuple.Create(x, y, z));
		}

		public void BreakTexTileAll()
		{
			lock (mTexTiles) mTexTiles.Clear();
		}

		public void ToPixel(float lat, float lon, out int x, out int y)
		{
			x = (int)Math.Round((lon - mMap.TopLeft.getLongitude()) / (mMap.BottomRight.getLongitude() - mMap.TopLeft.getLongitude()) * mSize.Width);
			y = (int)Math.Round((mMap.TopLeft.getLatitude() - lat) / (mMap.TopLeft.getLatitude() - mMap.BottomRight.getLatitude()) * mSize.Height);
		}

		/// <summary>
		/// z is the zoom step: pixels of step z are 2^z pixels of the map.
		/// </summary>
		public void ToCoordinate(int x, int y, int z, out float lat, out float lon)
		{
			double f = Math.Pow(2, z);
			lon = (float)(mMap.TopLeft.getLongitude() + x * f / mSize.Width * (mMap.BottomRight.getLongitude() - mMap.TopLeft.getLongitude()));
			lat = (float)(mMap.TopLeft.getLatitude() - y * f / mSize.Height * (mMap.TopLeft.getLatitude() - mMap.BottomRight.getLatitude()));
		}

		public Size GetMapSize()
		{
			return mSize;
		}

		public Size GetTileSize()
		{
			return new Size(TileSize, TileSize);
		}

		/// <summary>
		/// Meters per pixel along the top edge.
		/// </summary>
		public double GetPixelFactor()
		{
			Coordinate tr = new Coordinate(mMap.TopLeft.getLatitude(), mMap.BottomRight.getLongitude(), 0);
			return mMap.TopLeft.distance(tr) / mSize.Width;
		}

		public Coordinate GetTopLeft()
		{
			return mMap.TopLeft;
		}

		public Coordinate GetBottomRight()
		{
			return mMap.BottomRight;
		}

		public int GetZoomFactor()
		{
			return 1;
		}

		public string GetCacheDirectory()
		{
			return null;
		}
	}
}
