using javax.microedition.lcdui;
using pelvabex.gui;
using pelvabex.map.descriptor;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.util;

namespace pelvabex.map
{
	/// <summary>
	/// Lets the user choose among the installed maps that cover a point (or one of several
	/// points); the opened map comes first. The choice goes to selected(), with a null map when
	/// the user goes back.
	/// </summary>
	public class MapList : WmList, CommandListener
	{
		public static Command CMD_SELECT = new Command(StringTable.mOpen, Command.OK, 1);

		public MapDescriptorBase[] mMaps = new MapDescriptorBase[0];

		public MapList() : base(StringTable.mMapList_Title)
		{
			addCommand(GuiMaster.BACK_CMD);
			addCommand(CMD_SELECT);
			setSelectCommand(CMD_SELECT);
			setCommandListener(this);
		}

		public virtual void initMaps(Coordinate coord, MapDescriptorBase openedMap)
		{
			VectorNS<Coordinate> coords = new VectorNS<Coordinate>();
			if (coord != null)
			{
				coords.addElement(coord);
			}
			initMaps(coords, openedMap);
		}

		/// <summary>
		/// Collects the maps that contain at least one of the points. Runs off the UI thread; the
		/// list is shown afterwards with showDisplayable().
		/// </summary>
		public virtual void initMaps(VectorNS<Coordinate> coords, MapDescriptorBase openedMap)
		{
			VectorNS<MapDescriptorBase> found = new VectorNS<MapDescriptorBase>();
			if (openedMap != null && containsOne(openedMap, coords))
			{
				found.addElement(openedMap);
			}
			MapDescriptorBase[] maps = MapAtlas.getMaps(3);
			if (maps != null)
			{
				for (int i = 0; i < maps.Length; i++)
				{
					if (maps[i] != null && maps[i] != openedMap && containsOne(maps[i], coords))
					{
						found.addElement(maps[i]);
					}
				}
			}
			mMaps = new MapDescriptorBase[found.size()];
			for (int i = 0; i < mMaps.Length; i++)
			{
				mMaps[i] = found.elementAt(i);
			}
			deleteAll();
			if (mMaps.Length == 0)
			{
				append(StringTable.mMapList_MapNoAvailable, null);
			}
			for (int i = 0; i < mMaps.Length; i++)
			{
				append(mMaps[i].getMapName(), null);
			}
		}

		private static bool containsOne(MapDescriptorBase map, VectorNS<Coordinate> coords)
		{
			for (int i = 0; i < coords.size(); i++)
			{
				if (map.containsLocation(coords.elementAt(i)))
				{
					return true;
				}
			}
			return false;
		}

		public virtual void commandAction(Command c, Displayable d)
		{
			int idx = getSelectedIndex();
			if (c == CMD_SELECT && idx >= 0 && idx < mMaps.Length)
			{
				selected(idx, mMaps[idx]);
			}
			else if (c != CMD_SELECT)
			{
				selected(-1, null);
			}
		}

		/// <summary>Called with the chosen map; a null map means the user went back.</summary>
		public virtual void selected(int idx, MapDescriptorBase map)
		{
			hide();
		}
	}
}
