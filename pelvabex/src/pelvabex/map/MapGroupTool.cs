using System;
using pelvabex.gui;
using shared.valderen.util;
using java.lang;
using java.util;
using shared.valderen.io;
using pelvabex.util;
using Debug = System.Diagnostics.Debug;

namespace pelvabex.map
{
	public class MapGroupTool : java.lang.ObjectJava
	{
		
		public const System.String VT_MAPS = "Vektor";

		public const System.String GROUP_OVERLAYS = "Overlays";

		public static string[] OldDefaultGroups = { "Open Maps", "Inseln Balearen", "Inseln Kanaren" };

		public const System.String PROPERTY_MAPS_GROUP = "maps_group";
		
		public java.util.Hashtable<string, string> mMapGroups;
		
		private void  initMembers()
		{
			mMapGroups = new java.util.Hashtable<string, string>();
		}

		public MapGroupTool()
		{
			initMembers();
		}
		
		public virtual void  init()
		{
			PropertyManagerMe.getInstance().setPropertyTypeInfo(PROPERTY_MAPS_GROUP, "", PropertyTypeInfo.NoGrpSettings);
			loadGroups(PropertyManagerMe.getInstance().getProperty(PROPERTY_MAPS_GROUP));
		}
		
		public virtual void  applyDefaultGroups(System.String defaultGroups)
		{
			// remove old groups
			mMapGroups = removeOldFixGroupsFromHash(mMapGroups, OldDefaultGroups);
			// add new default groups
			loadGroups(defaultGroups);
			saveGroups();
		}
		
		public virtual System.String getGroupForMap(System.String map, bool overlay)
		{
			System.String group = mMapGroups.get(map);
			// wenn leere Overlaygruppe / überhaupt keine Gruppe
			if (group == null & overlay) {
				group = GROUP_OVERLAYS;
			}
			return group;
		}
		
		public virtual VectorNS<System.String> loadGroups()
		{
			VectorNS<string> to = new VectorNS<string>();
			
			Enumeration<string> groups = mMapGroups.elements();
			System.String group;
			while (groups.hasMoreElements()) {
				group = groups.nextElement();
				// pur unique groups
				if (!to.contains(group)) {
					to.addElement(group);
				}
			}
			to.sort(); // safty first

			return to;
		}
		
		public virtual void  deleteGroup(System.String name)
		{
			// alle Karten aus dieser Gruppe in die Standartgruppe verschieben
			Enumeration<string> e = mMapGroups.keys();
			System.String map, group;
			while (e.hasMoreElements()) {
				map = e.nextElement();
				group = mMapGroups.get(map);
				// Compares references, not string contents, so only the identical string instance
				// matches. Keys are re-fetched after each removal so iteration does not continue
				// over a changed table.
				if (name == group) {
					mMapGroups.remove(map);
					e = mMapGroups.keys();
				}
			}
			saveGroups();
		}

		public virtual void addGroup(System.String group, System.String map)
		{
			mMapGroups.put(map, group);
			saveGroups();
		}

		public virtual void  removeGroup(System.String map)
		{
			mMapGroups.remove(map);
			saveGroups();
		}
		
		public virtual void  removeAllGroups()
		{
			mMapGroups.clear();
			saveGroups();
		}

		public virtual void loadGroups(string str) 
		{
			mMapGroups = fillMap2GroupHash(str, mMapGroups);
		}
		
		public virtual void  saveGroups()
		{
			try {
				System.String sb = getMapGroupsStr();
				// Any failure while building or storing the string is swallowed, leaving the
				// previously saved value.
				PropertyManagerMe.getInstance().setProperty(PROPERTY_MAPS_GROUP, sb);
			} catch (System.Exception) {
			}
		}
		
		public virtual System.String getMapGroupsStr()
		{
			// GroupStr per Group
			java.util.Hashtable t = new java.util.Hashtable();
			java.lang.StringBuffer sb;
			Enumeration<string> e = mMapGroups.keys();
			System.String key, group;
			System.Object val;
			while (e.hasMoreElements()) {
				key = e.nextElement();
				group = mMapGroups.get(key);
				val = t.get(group);
				if (val == null) {
					sb = new java.lang.StringBuffer(key.ToString());
					sb.append(',');
					t.put(group, sb);
				} else {
					// exists already, append
					((java.lang.StringBuffer) val).append(key.ToString());
					((java.lang.StringBuffer) val).append(',');
				}
			}

			// get all groups together
			sb = new java.lang.StringBuffer();
			Enumeration<System.Object> keys = t.keys();
			while (keys.hasMoreElements()) {
				System.Object k = keys.nextElement();
				System.Object v = t.get(k);
				sb.append(k.ToString());
				sb.append(',');
				sb.append(v.ToString());
				// The trailing comma of each group is turned into ';', so group Erlangen with maps
				// VM50_2 and VM50_3 yields "Erlangen,VM50_2,VM50_3;". Group order follows
				// hashtable enumeration.
				sb.setCharAt(sb.Length() - 1, ';');
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// Generates a Hasthable with the format: map, separated with a ',' to create a part of a String that is started with a ;,
		///  for example: "Vektor,Overlay1,Overlay2;Erlangen,VM50_2,VM50_3;Highlights,VM100_5;".
		/// In this example, there are three groups:
		/// Group1:"Vektor": all maps from the maps folder (except if they are in an other , after usage remove all with the name "VT_MAPS" from the hashtable)
		/// Group2:"Erlangen": all maps from the maps/.../Erlangen folder
		/// Gruop3:"Highlights": all maps from maps/.../Highlights folder(s) that aren't in the Group 2(Erlangen)
		/// The keys are the maps and the values are the groups
		/// </summary>
		/// <param name="str">The string with the mapn to map syntax</param>
		/// <param name="targetHash">
		/// The target hashtable. Maps which are there already aren't overwritten. This is in general the first one that is set. 
		/// If this parameter is null, a new empty hash table is created.
		/// Reason: when the default maps are ppreloaded on idea, the offline created mapsgroup file is also parsed from the system.
		/// This makes the both mapgroup assignments possible (respecting the target hash in the order of parsing.)
		/// </param>
		/// <returns></returns>
		public static Hashtable<string, string> fillMap2GroupHash(string str, Hashtable<string, string> targetHash)
		{
			if (targetHash == null)
			{
				targetHash = new java.util.Hashtable<string, string>();
			}
			shared.valderen.util.StringTokenizer st = new shared.valderen.util.StringTokenizer(str, ";");
			while (st.hasMoreTokens())
			{
				shared.valderen.util.StringTokenizer st2 = new shared.valderen.util.StringTokenizer(st.nextToken(), ",");
				System.String group = null;
				while (st2.hasMoreTokens())
				{
					// add if not already existent
					System.String map = st2.nextToken();
					if (group == null)
					{
						// The first token of each segment is the group name; the rest are its
						// maps.
						group = map;
					}
					else if (!targetHash.containsKey(map))
					{ 
						targetHash.put(map, group);
					}
				}
			}
			// The Vektor entry is always present, mapped to itself, so the vector group appears
			// even with an empty string.
			if (!targetHash.containsKey(VT_MAPS))
			{ 
				targetHash.put(VT_MAPS, VT_MAPS);
			}
			return targetHash;
		}

		public static Hashtable<System.String, System.String> removeOldFixGroupsFromHash(Hashtable<System.String, System.String> groupsHash, string[] groupsToRemove)
		{
			// Builds a new table instead of removing in place; callers must use the returned
			// table.
			Hashtable<System.String, System.String> newGroupsHash = new Hashtable<System.String, System.String>();
			Enumeration<System.String> allKeys = groupsHash.keys();
			System.String currentKey;
			while (allKeys.hasMoreElements())
			{
				currentKey = allKeys.nextElement();
				System.String value = groupsHash.get(currentKey);
				if (!CollectionHelper.isInArray(groupsToRemove, value))
				{
					newGroupsHash.put(currentKey, value);
				}
			}
			return newGroupsHash;
		}

	}
}
