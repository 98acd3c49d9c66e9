/*
 * Builds the tree of maps offered for map selection. createSortedTree asks MapGroupTool for each
 * atlas's group and creates one group node per distinct group name. It then places each map node
 * in its group or at top level, and returns the sorted top-level maps followed by the sorted
 * groups, with an add-maps node inserted first. Map nodes take their map's index as id, group
 * nodes get ids counted up from the number of maps, and URL nodes draw ids from a static counter.
 * Nodes report their name, description and newer versions through their map when one is set, and
 * fall back to their own name otherwise.
 */
using System.Collections;

using pelvabex.map;
using valderen.platform;
using System;
using java.lang;

namespace pelvabex.map.tree
{
    public class MapTreeNode : java.lang.ObjectJava
    {
        /// <summary>
        /// Counter for URL node ids; getNextNodeId increments it first, so the first id handed out
        /// is 1001.
        /// </summary>
        public static int nextNodeId = 1000;
        
        /// <summary>
        /// Map index for map nodes, a counted id for group nodes and -1 for the add group.
        /// </summary>
        public int mId;
        public string mName;
        public shared.valderen.util.VectorNS<MapTreeNode> mChilds;
        /// <summary>
        /// Null for group and URL nodes; most getters depend on whether it is set.
        /// </summary>
        public pelvabex.map.descriptor.MapDescriptorBase mMap;

        public MapTreeNode(string groupname, int id) 
        {
            initMembers();
            this.mId = id;
            this.mName = groupname;
        }

        /// <summary>
        /// Runs before the constructors assign fields, so the -1 id is overwritten and mChilds
        /// starts as an empty list.
        /// </summary>
        private void initMembers() {
            mId = -1;
            mChilds = new shared.valderen.util.VectorNS<MapTreeNode>();
        }

        public MapTreeNode(pelvabex.map.descriptor.MapDescriptorBase map, int idx) 
        {
            initMembers();
            this.mId = idx;
            this.mMap = map;
            this.mName = map.getMapName();
        }

        public virtual string getName() 
        {
            if (mMap == null) {
				return mName;
			}
			// Map nodes show the map's print name, and other nodes their stored name.
			return mMap.getPrintName( true);
        }

        public virtual string getDescription() {
            if (mMap == null) {
				return shared.valderen.lang.StringTable.mMapGroup;
			}
			return mMap.getMapDescription(true);
        }

        /// <summary>
        /// Leaves out groups without children, but never a node that holds a map, unless a subclass
        /// overrides this.
        /// </summary>
        public virtual bool shouldSkip() {
            return (mMap == null && mChilds.size() == 0);
        }

        public virtual bool shouldSuppressCommands() {
			return false;
		}

        public virtual string getIconName() {
            return null;
        }

        public virtual Runnable getAction() {
            return null;
        }

        /// <summary>
        /// Depth-first: true if this node's map or the map of any descendant reports a newer
        /// version.
        /// </summary>
        public virtual bool hasNewerVersion() {
            if (mMap != null) {
                if (mMap.hasNewerVersion()) {
                    return true;
                }
            }
            if (mChilds != null) {
                foreach (MapTreeNode n in mChilds) {
                    if (n.hasNewerVersion() == true) {
                        return true;
                    }
                }
            }
            return false;
        }

        public override string ToString() {
            // Replaces a leading Ö with a plain O and returns other names unchanged, so "Öst"
            // becomes "Ost".
            return mName.startsWith("Ö")?"O"+mName.substring(1):mName;
        }

        public static int getNextNodeId() {
			return ++nextNodeId;
		}
    }


    /// <summary>
    /// Fixed first entry of the tree: a group with id -1 whose children open pages for adding maps.
    /// The vector-map entry is added only on Android.
    /// </summary>
    public class MapTreeNodeAddGroup : MapTreeNode {
        public MapTreeNodeAddGroup() : base(shared.valderen.lang.StringTable.mMapAdd, -1) {
			mChilds.add(new MapTreeNodeOpenUrl(shared.valderen.lang.StringTable.mMapAddOnlineMap, shared.valderen.io.ServerUrlManager.WikiExternMaps, shared.valderen.lang.StringTable.mMapAddOnlineMapDescription));
			mChilds.add(new MapTreeNodeOpenUrl(shared.valderen.lang.StringTable.mMapAddOfflineMap, shared.valderen.io.ServerUrlManager.WikiPaketMaps, shared.valderen.lang.StringTable.mMapAddOfflineMapDescription));
			if (isAndroid()) {
				mChilds.add(new MapTreeNodeOpenUrl(shared.valderen.lang.StringTable.mMapAddVectorMap, shared.valderen.io.ServerUrlManager.WikiVectorMaps, shared.valderen.lang.StringTable.mMapAddVectorMapDescription));
			}
		}
        public virtual bool isAndroid() {
			return Platform.Instance.isAndroid();
		}

        public override string getIconName() {
			return "add.svg";
		}

		public override string getDescription() {
			return "Weitere Karten hinzufügen";
		}

		public override Runnable getAction() {
			return null;
		}

		/// <summary>
		/// Never skipped, although it holds no map.
		/// </summary>
		public override bool shouldSkip() {
			return false;
		}

		public override bool shouldSuppressCommands() {
			return true;
		}
    }

    /// <summary>
    /// Leaf that opens a page defined by the server URL manager; getAction returns the node itself
    /// as the Runnable.
    /// </summary>
    public class MapTreeNodeOpenUrl : MapTreeNode, java.lang.Runnable {
        public shared.valderen.io.ServerUrlManager.UrlDefinition url;
        public string description;
        public MapTreeNodeOpenUrl(string name,
                                    shared.valderen.io.ServerUrlManager.UrlDefinition url, string description)
            : base(name, getNextNodeId()) {
            this.url = url;
            this.description = description;
        }

        public override string getIconName() {
			return "map_add.svg";
		}

		public override string getDescription() {
			return description;
		}

		public override Runnable getAction() {
			return this;
		}

		public virtual void run() {
			openUrl(getUrl());
		}

		public virtual void openUrl(string url) {
			pelvabex.gui.AlertBox.showIntent(url);
		}

		public override bool shouldSkip() {
			return false;
		}

		/// <summary>
		/// Resolves the URL definition through the ServerUrlManager instance each time the node
		/// runs.
		/// </summary>
		public virtual string getUrl() {
			return shared.valderen.io.ServerUrlManager.getInstance().getUrl(url);
		}

		public override bool shouldSuppressCommands() {
			return true;
		}

    }

    public class MapTreeNodeUtil : java.lang.ObjectJava
    {
        /// <summary>
        /// Maps with no group entry go to the top level, except vector maps, which fall back to the
        /// group named "Vektor". Group ids start after maps.Length, so they do not collide with the
        /// map indices 0 to maps.Length - 1.
        /// </summary>
        public static shared.valderen.util.VectorNS<MapTreeNode> createSortedTree(MapGroupTool mapGroupTool, pelvabex.map.descriptor.MapDescriptorBase[] maps) {
            shared.valderen.util.VectorNS<MapTreeNode> mapGroupNodes = new shared.valderen.util.VectorNS<MapTreeNode>();
            java.util.Hashtable<string, MapTreeNode> groupNamesToNodeHash = createGroupNodes(createMap2MapGroupNameHash(maps, mapGroupTool), maps.Length, mapGroupNodes);
            shared.valderen.util.VectorNS<MapTreeNode> inMapGroupNodes = new shared.valderen.util.VectorNS<MapTreeNode>();
            shared.valderen.util.VectorNS<MapTreeNode> outMapGroupNodes = new shared.valderen.util.VectorNS<MapTreeNode>();
            for (int i = 0; i < maps.Length; i++) {
                pelvabex.map.descriptor.MapAtlas atlas = (pelvabex.map.descriptor.MapAtlas)maps[i];
                string groupName = atlas.getPrintName( false);
                // The lookup table is keyed by map print name and yields that map's group node.
                MapTreeNode mapGroupNode = groupNamesToNodeHash.get(groupName);
				if (mapGroupNode == null && atlas.isVtMap()) {
					mapGroupNode = groupNamesToNodeHash.get( "Vektor");
				}
                if (mapGroupNode == null) {
                    outMapGroupNodes.addElement(new MapTreeNode(atlas, i));
                } else {
                    mapGroupNode.mChilds.addElement(new MapTreeNode(atlas, i));
                }
            }
            // Sorts the children of each group; the groups themselves come in hash order and are
            // sorted below.
            foreach (MapTreeNode g in mapGroupNodes) {
                g.mChilds.sort();
                inMapGroupNodes.addElement(g);
            }
            outMapGroupNodes.sort();
            inMapGroupNodes.sort();
            // Result order: top-level maps, then groups, with the add group inserted at index 0.
            outMapGroupNodes.addAll(inMapGroupNodes);
            outMapGroupNodes.insertElementAt(new MapTreeNodeAddGroup(), 0);
            return outMapGroupNodes;
        }

        /**
	     * @param map2mapgroupnameHash is a Hashtable with mapName<->mapGroupName
	     * @param startId is the start for Inner group ids
	     * @return a Hashtable mapName<->MapTreeNode
	     */

        public static java.util.Hashtable<string, MapTreeNode> createGroupNodes(java.util.Hashtable<string, string> map2mapgroupnameHash, int startId, shared.valderen.util.VectorNS<MapTreeNode> retGroupNodes)
        {
            // Returns a table from each map name to its group node, and adds each distinct group
            // node once to retGroupNodes, if given, in hash order. A group is created on first
            // sight with id startId plus its creation count, so with startId 5 the first group
            // gets 6.
            java.util.Hashtable<string, MapTreeNode> map = new java.util.Hashtable<string, MapTreeNode>();
            java.util.Hashtable<string, MapTreeNode> groupNamesToNodeHash = new java.util.Hashtable<string, MapTreeNode>();
            if (map2mapgroupnameHash != null) {
                java.util.Enumeration<string> g = map2mapgroupnameHash.keys();
                while (g.hasMoreElements()) {
                    string gname = g.nextElement();
                    string groupname = map2mapgroupnameHash.get(gname);
                    MapTreeNode groupNode = groupNamesToNodeHash.get(groupname);
                    if (groupNode == null) {
                        startId += 1;
                        groupNode = new MapTreeNode(groupname,startId);
                        groupNamesToNodeHash.put(groupname, groupNode);
                    }
                    map.put(gname, groupNode);
                }
            }

            if (retGroupNodes != null) {
                java.util.Enumeration<string> e = groupNamesToNodeHash.keys();
                while (e.hasMoreElements()) {
                    MapTreeNode node = groupNamesToNodeHash.get(e.nextElement());

                    retGroupNodes.addElement(node);
                }
            }

            return map;
        }

        /// <summary>
        /// Maps the print name of each atlas to the group MapGroupTool gives it, leaving out maps
        /// with no group. The fixed "Vektor" entry always makes createGroupNodes create that group;
        /// if no vector map joins it, it stays empty and shouldSkip hides it.
        /// </summary>
        public static java.util.Hashtable<string, string> createMap2MapGroupNameHash(pelvabex.map.descriptor.MapDescriptorBase[] maps, MapGroupTool mapGroupTool)
        {
            java.util.Hashtable<string, string> map = new java.util.Hashtable<string, string>();
            foreach (var d in maps)
            {
                    if (d is pelvabex.map.descriptor.MapAtlas) {
                        pelvabex.map.descriptor.MapAtlas a = (pelvabex.map.descriptor.MapAtlas)d;
                        string mname = a.getPrintName( false);
                        string gname = mapGroupTool.getGroupForMap(mname, a.isOverlay());

                        if (gname != null) {
                            map.put(mname, gname);
                        }
                    }
            }
            map.put("Vektor", "Vektor");

            return map;
        }

    }
}
