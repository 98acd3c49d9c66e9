using System;
using System.Globalization;
using shared.valderen.map;
using shared.valderen.sql;
using shared.valderen.util;

namespace pelvabex.map.descriptor
{
	/// <summary>
	/// Reads an MBTiles file (an SQLite database with a "metadata" table of name/value rows and
	/// the tiles) and describes it as an open tiled layer: name, description, zoom range, bounds
	/// and the file itself; its tiles are local, so it has no download URL.
	/// </summary>
	public class MbtilesRead : java.lang.ObjectJava
	{
		public string mFile;
		public IDatabase mDb;

		public MbtilesRead(IDatabaseFactory factory, string file)
		{
			mFile = file;
			mDb = factory.openDatabase(file, false);
			if (mDb == null)
			{
				throw new java.io.IOException("Cannot open mbtiles \"" + file + "\"");
			}
		}

		/// <summary>All rows of the metadata table.</summary>
		public virtual MyHashtable getMetadata()
		{
			MyHashtable meta = new MyHashtable();
			IResultSet rs = mDb.executeQuery("SELECT name, value FROM metadata");
			try
			{
				while (rs.moveNext())
				{
					string name = rs.getString(0);
					string value = rs.getString(1);
					if (name != null && value != null)
					{
						meta.put(name, value);
					}
				}
			}
			finally
			{
				rs.close();
			}
			return meta;
		}

		/// <summary>
		/// The layer definition properties (OpenTiledLayerDefinitionKeys): the name falls back to
		/// the file name, the bounds (west,south,east,north) become the bounding box.
		/// </summary>
		public virtual MyHashtable getOpenTiledLayerDefinitionProperties()
		{
			MyHashtable meta = getMetadata();
			MyHashtable props = new MyHashtable();
			string name = (string) meta.get("name");
			if (name == null || name.Trim().Length == 0)
			{
				name = System.IO.Path.GetFileNameWithoutExtension(mFile.Replace('\\', '/'));
			}
			props.put(OpenTiledLayerDefinitionKeys.PROP_NAME, name);
			putIfSet(props, OpenTiledLayerDefinitionKeys.PROP_DESCRIPTION, (string) meta.get("description"));
			props.put(OpenTiledLayerDefinitionKeys.PROP_MIN_ZOOM, meta.get("minzoom") != null ? (string) meta.get("minzoom") : getZoom("MIN"));
			props.put(OpenTiledLayerDefinitionKeys.PROP_MAX_ZOOM, meta.get("maxzoom") != null ? (string) meta.get("maxzoom") : getZoom("MAX"));
			props.put(OpenTiledLayerDefinitionKeys.PROP_URL, "");
			props.put(OpenTiledLayerDefinitionKeys.PROP_FILE, mFile);
			string bounds = (string) meta.get("bounds");
			if (bounds != null)
			{
				string[] parts = bounds.Split(',');
				if (parts.Length == 4)
				{
					string[] degrees = new string[4];
					for (int i = 0; i < 4; i++)
					{
						degrees[i] = double.Parse(parts[i].Trim(), CultureInfo.InvariantCulture).ToString("0.0#####", CultureInfo.InvariantCulture);
					}
					props.put(OpenTiledLayerDefinitionKeys.PROP_BOUNDING_BOX, string.Join(",", degrees));
				}
			}
			return props;
		}

		private static void putIfSet(MyHashtable props, string key, string value)
		{
			if (value != null)
			{
				props.put(key, value);
			}
		}

		/// <summary>The lowest or highest zoom level of the stored tiles, for files without it in their metadata.</summary>
		private string getZoom(string min_or_max)
		{
			IResultSet rs = mDb.executeQuery("SELECT " + min_or_max + "(zoom_level) FROM tiles");
			try
			{
				return rs.moveNext() ? rs.getString(0) : null;
			}
			finally
			{
				rs.close();
			}
		}

		public virtual void close()
		{
			if (mDb != null)
			{
				mDb.close();
				mDb = null;
			}
		}
	}
}
