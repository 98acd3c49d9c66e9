using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using dradevex.io;

namespace dradevex.map
{
	/// <summary>
	/// The desktop's map library (maps.xml): groups and maps below one root. The maps' header
	/// values are kept in the file, so the library shows maps whose files are gone.
	/// </summary>
	public class MapList
	{
		/// <summary>
		/// Called for each folder and map during a search, and once at the end with path "", map
		/// null and progress 0. Returning true stops the search.
		/// </summary>
		public delegate bool DelegateSearchProgress(string path, MapEntry map, int progress);

		public static readonly string[] MapExtensions = { ".am8", ".am9", ".pk", ".gvg", ".xol", ".tar", ".mf" };

		public TreeEntry Root { get; private set; }

		public MapList()
		{
			Root = new GroupEntry() { Name = "Karten", Type = TreeEntryType.Root };
		}

		public static MapList load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			MapList list = new MapList();
			XmlElement root = doc.DocumentElement["entry"];
			if (root != null)
			{
				list.Root.Name = root.GetAttribute("name");
				foreach (XmlElement child in root.ChildNodes.OfType<XmlElement>())
					list.Root.addChild(readEntry(child));
			}
			return list;
		}

		private static TreeEntry readEntry(XmlElement e)
		{
			int id = int.Parse(e.GetAttribute("type"), CultureInfo.InvariantCulture);
			TreeEntry entry = (TreeEntry)Activator.CreateInstance(TreeEntryType.convertToType(id));
			entry.Type = TreeEntryType.convert(new TreeEntryType() { Id = id });
			entry.Name = e.GetAttribute("name");
			MapEntry map = entry as MapEntry;
			if (map != null)
			{
				map.setFullFileName(e.GetAttribute("file"));
				map.Vendor = (MapVendors)int.Parse(e.GetAttribute("vendor"), CultureInfo.InvariantCulture);
				map.Scale = int.Parse(e.GetAttribute("scale"), CultureInfo.InvariantCulture);
				map.mGroup = e.GetAttribute("group") == "true";
				map.TopLeft = readCoordinate(e.GetAttribute("topleft"));
				map.BottomRight = readCoordinate(e.GetAttribute("bottomright"));
			}
			foreach (XmlElement child in e.ChildNodes.OfType<XmlElement>())
				entry.addChild(readEntry(child));
			return entry;
		}

		private static Coordinate readCoordinate(string s)
		{
			string[] parts = s.Split(',');
			return new Coordinate(parts[0], parts[1]);
		}

		public void save(string file)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement maps = doc.CreateElement("maps");
			doc.AppendChild(maps);
			maps.AppendChild(writeEntry(doc, Root));
			string tmp = file + ".tmp";
			doc.Save(tmp);
			if (File.Exists(file))
				File.Delete(file);
			File.Move(tmp, file);
		}

		private static XmlElement writeEntry(XmlDocument doc, TreeEntry entry)
		{
			XmlElement e = doc.CreateElement("entry");
			e.SetAttribute("type", entry.Type.Id.ToString(CultureInfo.InvariantCulture));
			e.SetAttribute("name", entry.Name ?? "");
			MapEntry map = entry as MapEntry;
			if (map != null)
			{
				e.SetAttribute("file", map.getFullFileName());
				e.SetAttribute("vendor", ((int)map.Vendor).ToString(CultureInfo.InvariantCulture));
				e.SetAttribute("scale", map.Scale.ToString(CultureInfo.InvariantCulture));
				e.SetAttribute("group", map.mGroup ? "true" : "false");
				e.SetAttribute("topleft", map.TopLeft.ToString());
				e.SetAttribute("bottomright", map.BottomRight.ToString());
			}
			foreach (TreeEntry child in entry.Childs)
				e.AppendChild(writeEntry(doc, child));
			return e;
		}

		public List<MapEntry> GetAllMaps()
		{
			List<MapEntry> result = new List<MapEntry>();
			collect(Root, result);
			return result;
		}

		private static void collect(TreeEntry entry, List<MapEntry> result)
		{
			foreach (TreeEntry child in entry.Childs)
			{
				if (child is MapEntry)
					result.Add((MapEntry)child);
				collect(child, result);
			}
		}

		public MapEntry findMapByFile(string file)
		{
			string full = Path.GetFullPath(file);
			return GetAllMaps().FirstOrDefault(m => string.Equals(m.getFullFileName(), full, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Reads the map file and puts it into the group of that name below the root (made when
		/// missing), or without a name into its vendor's group. A file already in the list is only
		/// added again when allowDuplicate is set. Throws when the file is no map.
		/// </summary>
		public MapEntry AddMapFile(string file, bool allowDuplicate, string groupName)
		{
			if (!allowDuplicate)
			{
				MapEntry existing = findMapByFile(file);
				if (existing != null)
					return existing;
			}
			MapEntry map = new MapEntry(file);
			TreeEntry group = groupName != null ? findOrCreateGroup(groupName, TreeEntryType.Directory) : getVendorGroup(map);
			group.addChild(map);
			return map;
		}

		private TreeEntry findOrCreateGroup(string name, TreeEntryType type)
		{
			TreeEntry group = Root.Childs.FirstOrDefault(g => !(g is MapEntry) && g.Name == name);
			if (group == null)
			{
				group = new GroupEntry(name) { Type = type };
				Root.addChild(group);
			}
			return group;
		}

		private TreeEntry getVendorGroup(MapEntry map)
		{
			switch (map.Vendor)
			{
				case MapVendors.eVendorKompass: return findOrCreateGroup("Kompass", TreeEntryType.Kompass);
				case MapVendors.eVendorAlpenverein: return findOrCreateGroup("Alpenverein", TreeEntryType.Alpenverein);
				case MapVendors.eVendorSwissTopo: return findOrCreateGroup("Swiss Map", TreeEntryType.Swissmap);
				case MapVendors.eVendorApemap: return findOrCreateGroup("apemap", TreeEntryType.Apemap);
				case MapVendors.eVendorKuemmerly: return findOrCreateGroup("Kümmerly+Frey", TreeEntryType.Kuemmerly);
				default: return findOrCreateGroup("Freie Karten", TreeEntryType.FreeMaps);
			}
		}

		/// <summary>
		/// Takes out every map whose file no longer exists; the groups stay.
		/// </summary>
		public void removeNotExistingMaps()
		{
			foreach (MapEntry map in GetAllMaps())
			{
				if (!map.exists())
					map.removeFromParent();
			}
		}

		/// <summary>
		/// Adds the maps of other that this list does not hold yet, each into the group of the same
		/// name it had there (names and groups given here are kept).
		/// </summary>
		public void Merge(MapList other)
		{
			foreach (MapEntry map in other.GetAllMaps())
			{
				if (findMapByFile(map.getFullFileName()) != null)
					continue;
				TreeEntry group = Root;
				if (map.Parent != null && map.Parent != other.Root)
					group = findOrCreateGroup(map.Parent.Name, map.Parent.Type);
				group.addChild(map);
			}
		}

		/// <summary>
		/// Looks for map files in the map folders on a background thread; progress reaches the
		/// caller on the thread of control.
		/// </summary>
		public void search(DelegateSearchProgress progress, Control control)
		{
			Thread t = new Thread(() => searchSync(progress, control));
			t.IsBackground = true;
			t.Name = "map search";
			t.Start();
		}

		private void searchSync(DelegateSearchProgress progress, Control control)
		{
			Func<string, MapEntry, int, bool> report = (path, map, p) =>
				(bool)control.Invoke(new Func<bool>(() => progress(path, map, p)));
			try
			{
				string[] folders = amgui.MapSearchPathes.me().GetDirectories();
				for (int i = 0; i < folders.Length; i++)
				{
					if (!Directory.Exists(folders[i]))
						continue;
					List<string> files = new List<string>();
					FileUtil.getFiles(folders[i], true, MapExtensions, -1, files);
					int p = (100 * i) / folders.Length;
					if (report(folders[i], null, p))
						break;
					bool stop = false;
					foreach (string file in files)
					{
						try
						{
							MapEntry map = AddMapFile(file, false, null);
							stop = report(null, map, p);
						}
						catch (Exception e)
						{
							Log.logErrorNoUi("Karte nicht lesbar: " + file + " " + e.Message);
						}
						if (stop)
							break;
					}
					if (stop)
						break;
				}
			}
			finally
			{
				report("", null, 0);
			}
		}
	}
}
