/*
 * Lists the navigation command types and, when one is chosen, drops a new navigation point of that
 * type at the map's current location. fill builds the list items and a parallel list of actions.
 * The command listener takes the selected index and runs the matching action, which builds an
 * unnamed point in the general navpoint category and stores it, then refreshes the local points.
 */
using javax.microedition.lcdui;
using pelvabex.util;
using pelvabex.lang;
using pelvabex.location;
using valderen.microedition.lcdui;
using valderen.platform;
using pelvabex.apps.common;
using Command = javax.microedition.lcdui.Command;

namespace valderen.mapobject.nav.gui
{
using java.lang;
using valderen.util;

/// <summary>
/// List for adding destination carets <br/>
/// </summary>
public class QuickAddNavpointList:valderen.microedition.lcdui.RichList
{
	/// <summary>
	/// Set as the select command in the constructor. commandAction ignores which command arrived
	/// and acts only on the selection.
	/// </summary>
	public static Command CmdSelect = new Command("#1", Command.OK, 1);
	
	/// <summary>
	/// Appends one item and one action per type except None, in the same order, so a list index
	/// picks its action.
	/// </summary>
	virtual public void fill()
	{
		VectorNS<NavCommandType> all = NavCommandType.getAll();
		
		mItemActions = new VectorNS<Runnable>();
		
		foreach (NavCommandType type in all)
		{
			if (type != NavCommandType.None)
			{
				// add the item
				appendEx(createItem(type));
				mItemActions.addElement(createItemAction(type));
			}
		}
	}
	
	virtual public Runnable createItemAction(NavCommandType type)
	{
		return new QuickAddNavpointsIA(type);
	}
	
	virtual public valderen.microedition.lcdui.ListItem createItem(NavCommandType type)
	{
		IconStyle lstStyle = Platform.Instance.getIconStyleSet().ListsStyleNoBox;
		
		return new valderen.microedition.lcdui.ListItem(type.getName(), pelvabex.util.Icons.getIcon(lstStyle, IconState.Active, type.getNavImageName()), type.getDescription(), - 1, false, true);
	}
	
	/// <summary>
	/// Indexed in step with the list items; rebuilt on each fill.
	/// </summary>
	public VectorNS<Runnable> mItemActions;

	public QuickAddNavpointList():base(StringTable.mNavQuickInsertList_Title, 17)
	{
		{
			this.fill();
			{
				this.setSelectCommand(CmdSelect);
				{
					this.setCommandListener(new InternalCommandListener(this));
				}
			}
		}
	}

	public class InternalCommandListener : javax.microedition.lcdui.CommandListener
	{
		private QuickAddNavpointList owner;
		public InternalCommandListener(QuickAddNavpointList owner)
		{
			this.owner = owner;
		}
		
		public virtual void  commandAction(Command c, javax.microedition.lcdui.Displayable d)
		{
			int selectedIndex = owner.getSelectedIndex();
			
			// With no selection the index is negative, and this range check skips it.
			if (selectedIndex >= 0 && selectedIndex < owner.mItemActions.size())
			{
				Runnable _run = owner.mItemActions.elementAt(selectedIndex);
				
				if (_run != null)
				{
					_run.run();
				}
			}
		}
	}

	public class QuickAddNavpointsIA : Runnable
	{
		private NavCommandType type;
		public QuickAddNavpointsIA(NavCommandType type)
		{
			this.type = type;
		}
		public virtual void  run()
		{
			Coordinate location = Application.getInstance().getMap().getLocation();
			
			// When the map has no location, no point is created.
			if (location != null)
			{
				// create new destination
				Poi poi = new Poi("", valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory(), location);
				
				// use type
				poi.setNavCommandType(type);
				
				// store it
				Application.getInstance().getPois().storePoi(poi, Application.getRefreshPoisLocalRunnable());
			}
		}
	}
}
}
