using System;
using pelvabex.map.descriptor;
using java.util;
using java.lang;
using shared.valderen.util;

namespace pelvabex.map
{
	/// <summary>
	/// Tree node that is either a group folder (mName set, mMap null) or a map leaf (mMap set); mId
	/// is the map index for leaves and a value above the map count for folders.
	/// </summary>
	public class MapTreeNode : ObjectJava
	{
		public int mId;
		public string mName;
		public VectorNS<MapTreeNode> mChilds;
		public MapDescriptorBase mMap;
		
		private void initMembers()
		{
			mId = -1;
			mChilds = new VectorNS<MapTreeNode>();
		}
		
		internal MapTreeNode(string groupname, int id)
		{
			initMembers();
			this.mId = id;
			this.mName = groupname;
		}

		public virtual bool hasNewerVersion()
		{
			// Recurses through children, so a folder reports true if any map below it has a newer
			// version.
			if((mMap != null) && (mMap.hasNewerVersion()))
				return true;
			if(mChilds != null)
			{
				foreach(MapTreeNode c in mChilds)
				{
					if(c.hasNewerVersion())
						return true;
				}
			}
			return false;
		}

		internal MapTreeNode(MapDescriptorBase map, int idx)
		{
			initMembers();
			this.mId = idx;
			this.mMap = map;
			this.mName = map.getMapName();
		}

		/// <summary>
		/// a static HashMap(mapPrintName, mapGroupName) containing the all group names for a map,
		/// the list is based on choosen mapGrouping 
		/// </summary>
		/// <param name="maps">the map list</param>
		/// <param name="mapGroupTool">we search with this tool the group name for each map</param>
		/// <returns>the Hasmap(mapPrintName, mapGroupName)</returns>
		public static Hashtable<string,string> createMap2MapGroupNameHash(MapDescriptorBase[] maps, MapGroupTool mapGroupTool)
		{
			Hashtable<string,string> hash = new Hashtable<string, string>();
			for(int i=0; i<maps.Length; i++)
			{
				if(maps[i] is MapAtlas)
				{
					MapAtlas map = (MapAtlas)maps[i];
					string mapName = map.getPrintName(false);
					string groupName = mapGroupTool.getGroupForMap(mapName, map.isOverlay());
					if(groupName != null)
						hash.put(mapName, groupName);
				}
			}
			// Added after the loop so a "Vektor" folder node always exists, even when no map was
			// grouped, letting vector maps fall back to it.
			hash.put("Vektor", "Vektor"); //always show
			return hash;
		}


		/// <summary>
		/// creates a tree with all maps, where the nodes contains the groupnames
		/// </summary>
		/// <param name="maps">the atlased maplist</param>
		/// <returns>sorted tree (vectorized map tree)</returns>
		public static VectorNS<MapTreeNode> createSortedTree(MapGroupTool mapGroupTool, MapDescriptorBase[] maps)
		{
			VectorNS<MapTreeNode> retTree = new VectorNS<MapTreeNode>();
			Hashtable<string,MapTreeNode> groupMap = createGroupNodes(createMap2MapGroupNameHash(maps, mapGroupTool),
				maps.Length, retTree);

			VectorNS<MapTreeNode> first = new VectorNS<MapTreeNode>();
			VectorNS<MapTreeNode> last = new VectorNS<MapTreeNode>();
			for(int i=0; i<maps.Length; i++)
			{
				// Cast assumes every entry is a MapAtlas; createMap2MapGroupNameHash skips other
				// types, but this loop would throw on them.
				MapAtlas map = (MapAtlas)maps[i];
				string mapPrintName = map.getPrintName(false);
				MapTreeNode parent = groupMap.get(mapPrintName);
				// A group found by print name takes precedence; only ungrouped vector maps go to
				// the "Vektor" folder.
				if(parent == null && map.isVtMap())
					parent = groupMap.get("Vektor");
				if(parent == null)
					first.addElement(new MapTreeNode(map, i));
				else
					parent.mChilds.addElement(new MapTreeNode(map, i));
			}
			// Every group node is returned, including an empty "Vektor" folder when there are no
			// vector maps.
			foreach(MapTreeNode childMapNode in retTree)
			{
				childMapNode.mChilds.sort();
				last.addElement(childMapNode);
			}
			first.sort();
			last.sort();
			// Ungrouped maps come first, then the folders, each part sorted separately.
			first.addAll(last);
			return first;

		}

		/// <summary>
		/// creates a HashMap containing the all parent group nodes,
		/// the key is the mapPrintName and the value is the group node
		/// </summary>
		/// <param name="map2mapgroupnameHash">mapping of map and groupnames</param>
		/// <param name="startId">the folder startId</param>
		/// <param name="retGroupNodes">the groupnodes in list order on return</param>
		/// <returns>the resulting Hashtable</returns>
		public static Hashtable<string,MapTreeNode> createGroupNodes(Hashtable<string,string> map2mapgroupnameHash, 
			int startId, VectorNS<MapTreeNode> retGroupNodes)
		{
			Hashtable<string,MapTreeNode> map = new Hashtable<string, MapTreeNode>();
			Hashtable<string,MapTreeNode> muster = new Hashtable<string, MapTreeNode>();
			if (map2mapgroupnameHash != null)
			{
				Enumeration<string> mapPrintNameKeys = map2mapgroupnameHash.keys();
				while(mapPrintNameKeys.hasMoreElements())
				{
					string mapPrintName = mapPrintNameKeys.nextElement();
					string groupName = map2mapgroupnameHash.get(mapPrintName);
					MapTreeNode mapNode = muster.get(groupName);
					if (mapNode == null)
					{
						// Incremented before use, so folder ids start at maps.Length + 1 and never
						// collide with leaf ids 0..maps.Length-1.
						startId++;
						mapNode = new MapTreeNode(groupName, startId);
						muster.put(groupName, mapNode);
					}
					map.put(mapPrintName, mapNode);
				}
			}
			if (retGroupNodes != null)
			{
				Enumeration<string> mapGroupNameKeys = muster.keys();
				while(mapGroupNameKeys.hasMoreElements())
				{
					MapTreeNode mapNode = muster.get(mapGroupNameKeys.nextElement());
					retGroupNodes.addElement(mapNode);
				}
			}
			return map;
		}

		public override string ToString()
		{
			// Replaces a leading "Ö" with "O" in the displayed name only; mName keeps the
			// original.
			if (mName.StartsWith("Ö"))
				return "O" + mName.Substring(1);
			return mName;
		}
    }
}
