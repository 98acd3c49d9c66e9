/*
 * Lists every navigation command type except None and, on selection, stores a new navpoint POI of
 * that type at the map's current location. fill appends each list item and its action in the same
 * loop, so an item's row index equals its action's index in mItemActions. The command listener
 * relies on that match to find what to run.
 */
using shared.valderen.microedition.lcdui;
using shared.valderen.nav;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.util;
using java.lang;
using javax.microedition.lcdui;
using valderen.platform;
using Runnable = java.lang.Runnable;
using IconStyle = shared.valderen.util.IconStyle;

namespace pelvabex.nav.gui 
{
  public class QuickAddNavpointList  : RichList
  {
    
    public static Command CmdSelect = new Command("#1", Command.OK, 1);
    public VectorNS<Runnable> mItemActions;

   
    public QuickAddNavpointList()
      : base(shared.valderen.lang.StringTable.mNavQuickInsertList_Title, 17)
    {
      this.fill();

      this.setSelectCommand(QuickAddNavpointList.CmdSelect);
      setCommandListener(new InternalCommandListener(this));
    }

    public virtual void fill()
{
      VectorNS<NavCommandType> all = NavCommandType.getAll();
      this.mItemActions = new VectorNS<Runnable>();
     
      foreach (NavCommandType type in all)
      {
          if (type == NavCommandTypeDefinitions.None)
          {
              // ignore None
              continue;
          }
          this.appendEx(this.createItem(type));
          this.mItemActions.addElement(this.createItemAction(type));
      }
    }
   

    public virtual Runnable createItemAction(NavCommandType type)
    {
      return new QuickAddNavpointsIA(type);
    }

   
    /// <summary>
    /// Each row shows the type's name, its icon in the list style without box, and its description.
    /// </summary>
    public virtual ListItem createItem(NavCommandType type)
    {
      IconStyle iconStyle = Platform.Instance.getIconStyleSet().ListsStyleNoBox;
      return new ListItem(type.getName(), Icons.getIcon(iconStyle, shared.valderen.util.IconState.Active, type.getNavImageName()), type.getDescription(), -1, false, true);
    }

   
    public override string getIconName()
    {
      return "arrow_g_rr.svg";
    }



    #region :::An.:::
    public class InternalCommandListener : CommandListener
    {
        private QuickAddNavpointList This_xx_QuickAddNavpointList_0;

        public InternalCommandListener(QuickAddNavpointList This_xx_QuickAddNavpointList_0)
        {
            this.This_xx_QuickAddNavpointList_0 = This_xx_QuickAddNavpointList_0;
        }


        public virtual void commandAction(Command c, Displayable d)
        {
            // The command itself is not checked, so any command on this list runs the action for
            // the selected row. An index outside the action list does nothing.
            int index = This_xx_QuickAddNavpointList_0.getSelectedIndex();
            if ((index >= 0) && (index < This_xx_QuickAddNavpointList_0.mItemActions.size()))
            {
                Runnable runnable = This_xx_QuickAddNavpointList_0.mItemActions.elementAt(index);
                if (runnable != null)
                {
                    runnable.run();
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


        public virtual void run()
        {
            // No POI is stored when the map has no location.
            shared.valderen.location.Coordinate coord = Application.getInstance().getMap().getLocation();
            if (coord != null)
            {
                // The POI gets an empty name and the general navpoint category, then the chosen
                // type. Storing it passes along the refresh runnable from Application.
                shared.valderen.mapobject.Poi poi = new shared.valderen.mapobject.Poi("", shared.valderen.mapobject.importer.OsmCategories.getInstance().GENERAL_NAVPOINT.getCategory(), coord);
                poi.setNavCommandType(type);
                Application.getInstance().getPois().storePoi(poi, Application.getRefreshPoisLocalRunnable());
            }
        }
    }
    #endregion
  }

}
