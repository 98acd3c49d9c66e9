using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace dradevex.map
{
	/// <summary>
	/// A map file in the library, with what its header tells: name, vendor, corners and scale.
	/// The header is the manifest form the map core reads (map.mf: "key=value" lines such as
	/// MapNickName, RefPointTopLeftLat/Lon, RefPointBottomRightLat/Lon), at the start of the map
	/// file; a .tar (Trekbuddy) holds it as its map.mf entry. Vendor maps add Vendor and Scale,
	/// and MapImage names the map's picture beside the file.
	/// </summary>
	public class MapEntry : TreeEntry
	{
		private string mFileName;

		public MapVendors Vendor { get; set; }
		public Coordinate TopLeft { get; set; }
		public Coordinate BottomRight { get; set; }
		public int Scale { get; set; }

		/// <summary>
		/// The map belongs to a set of maps of several scales over the same area (Kompass,
		/// Alpenverein), which MapTree offers together as zoom steps.
		/// </summary>
		public bool mGroup;

		/// <summary>
		/// Where the view shall start when it opens the map; null for the map's centre.
		/// </summary>
		public Coordinate Position { get; set; }

		/// <summary>
		/// The header's other keys (MapImage, MapWidth, MapHeight, ...).
		/// </summary>
		public Dictionary<string, string> Header { get; private set; }

		/// <summary>
		/// For the library file: the values come from there, not from the map file.
		/// </summary>
		public MapEntry() : base(null, TreeEntryType.Map)
		{
			Header = new Dictionary<string, string>();
			TopLeft = new Coordinate(0, 0, 0);
			BottomRight = new Coordinate(0, 0, 0);
		}

		/// <summary>
		/// Reads the header of the map file; throws when the file cannot be read or has no header.
		/// </summary>
		public MapEntry(string file) : this()
		{
			mFileName = Path.GetFullPath(file);
			Header = readHeader(mFileName);
			Name = get("MapNickName") ?? get("MapName") ?? Path.GetFileNameWithoutExtension(file);
			TopLeft = new Coordinate(getDouble("RefPointTopLeftLat"), getDouble("RefPointTopLeftLon"), 0);
			BottomRight = new Coordinate(getDouble("RefPointBottomRightLat"), getDouble("RefPointBottomRightLon"), 0);
			int scale;
			Scale = int.TryParse(get("Scale"), NumberStyles.Integer, CultureInfo.InvariantCulture, out scale) ? scale : 0;
			Vendor = vendorOf(get("Vendor"), Path.GetExtension(file).ToLower());
			mGroup = Vendor == MapVendors.eVendorKompass || Vendor == MapVendors.eVendorAlpenverein;
		}

		public string getFullFileName()
		{
			return mFileName;
		}

		public void setFullFileName(string file)
		{
			mFileName = file;
		}

		public Coordinate getTopLeft()
		{
			return TopLeft;
		}

		public Coordinate getBottomRight()
		{
			return BottomRight;
		}

		public bool exists()
		{
			return mFileName != null && File.Exists(mFileName);
		}

		public override bool canContainChild(TreeEntry child)
		{
			return false;
		}

		public override string getTooltip()
		{
			StringBuilder s = new StringBuilder();
			s.Append(Name);
			if (Scale > 0)
				s.Append(" (1:" + Scale + ")");
			s.Append("\r\n").Append(mFileName);
			s.Append("\r\n").Append(TopLeft).Append(" - ").Append(BottomRight);
			if (!exists())
				s.Append("\r\nDie Kartendatei existiert nicht mehr!");
			return s.ToString();
		}

		public override string ToString()
		{
			return Scale > 0 ? Name + ", 1:" + Scale : Name;
		}

		public string get(string key)
		{
			string v;
			return Header.TryGetValue(key, out v) ? v : null;
		}

		private double getDouble(string key)
		{
			double d;
			return double.TryParse(get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
		}

		private static MapVendors vendorOf(string vendor, string ext)
		{
			if (vendor != null)
			{
				int n;
				if (int.TryParse(vendor, out n))
					return (MapVendors)n;
				switch (vendor.Trim().ToLower())
				{
					case "kompass": return MapVendors.eVendorKompass;
					case "alpenverein": return MapVendors.eVendorAlpenverein;
					case "swisstopo":
					case "swissmap": return MapVendors.eVendorSwissTopo;
					case "apemap": return MapVendors.eVendorApemap;
					case "kuemmerly": return MapVendors.eVendorKuemmerly;
				}
			}
			switch (ext)
			{
				case ".gvg": return MapVendors.eVendorKompass;
				case ".xol": return MapVendors.eVendorSwissTopo;
				case ".am8":
				case ".am9":
				case ".pk":
				case ".mf": return MapVendors.eVendorApemap;
			}
			return MapVendors.eVendorUnkown;
		}

		/// <summary>
		/// The "key=value" lines at the start of the file, up to the first line that is not one
		/// (binary data may follow). Lines starting with '#' are comments.
		/// </summary>
		public static Dictionary<string, string> readHeader(string file)
		{
			using (Stream s = openHeader(file))
			{
				Dictionary<string, string> header = new Dictionary<string, string>();
				StreamReader reader = new StreamReader(s, Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0 || line.StartsWith("#"))
						continue;
					int eq = line.IndexOf('=');
					if (eq <= 0 || line.IndexOf('\0') >= 0)
						break;
					header[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
				if (header.Count == 0)
					throw new InvalidDataException("Keine Karte: " + file);
				return header;
			}
		}

		private static Stream openHeader(string file)
		{
			if (!file.EndsWith(".tar", StringComparison.OrdinalIgnoreCase))
				return File.OpenRead(file);
			// tar: 512-byte header blocks, name at 0 (100 bytes), octal size at 124 (12 bytes).
			using (FileStream fs = File.OpenRead(file))
			{
				byte[] block = new byte[512];
				while (fs.Read(block, 0, 512) == 512 && block[0] != 0)
				{
					string name = Encoding.ASCII.GetString(block, 0, 100).TrimEnd('\0');
					long size = Convert.ToInt64(Encoding.ASCII.GetString(block, 124, 12).Trim('\0', ' '), 8);
					if (Path.GetFileName(name) == "map.mf")
					{
						byte[] data = new byte[size];
						fs.Read(data, 0, (int)size);
						return new MemoryStream(data);
					}
					fs.Seek((size + 511) / 512 * 512, SeekOrigin.Current);
				}
			}
			throw new InvalidDataException("Keine map.mf in " + file);
		}
	}
}
