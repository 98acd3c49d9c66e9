/*
 * Popup menu of search options (tour search, coordinate entry, choice of location source) that
 * also owns the record sources the search dialog queries. load fills an exclusive ChoiceGroup on a
 * separate form with the source names, in the same order as mDbEntries, and restores the last
 * choice from a stored property. Pressing Back on that form saves the choice again.
 * getCurrentDBEntry maps the chosen entry to a source, switching to the offline source when there
 * is no network. Subclasses implement gotoLocation, which GotoCoordinateDialog calls with a null
 * name.
 */
using System;
using System.Collections.Generic;

using shared.valderen.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.util;
using shared.valderen.location;

using javax.microedition.lcdui;
using java.util;

using pelvabex.db;
using pelvabex.apps.common;
using pelvabex.history;
using pelvabex.map;
using pelvabex.gui;
using pelvabex.plugins.TrackSearch;
using pelvabex.util;

namespace pelvabex.location {
public abstract class LocationSearchMenu : List, CommandListener
	{
	// Constants for storing state -----
	public const string PROPERTY_LASTSEARCH_STATE = "prop_lastsearch_state";
	/// <summary>
	/// load compares each source name with this value to find IndexOfflineSource.
	/// </summary>
	public const string OFFLINE_SOURCE_NAME		  = "eu.db";
	// ---------------------------------

	/** contains all searchable sources + their properties*/
	public VectorNS<FileRecordEnumerationFactory> mDbEntries = null;

	/// meta stuff ///
	public int IndexSource = -1; // add a record source
	/// <summary>
	/// These three hold the row positions returned by append in the constructor, and commandAction
	/// compares the selected row with them. IndexOfflineSource instead indexes mDBList.
	/// </summary>
	public int IndexTour = -1; // tour search
	public int IndexSearchCoordinates = -1; // search coordinates
	public int IndexOfflineSource = -1; // find offline sources

	/// <summary>
	/// Separate popup form holding mDBList, opened from the Location Data row.
	/// </summary>
	public Form mDbMenu;
	public ChoiceGroup mDBList;

	// ** Constructors and initializers **

	private void initMembers()
		{
		// Init fill-list
		mDbEntries = null;
		IndexSource = -1;
		IndexTour = -1;
		IndexSearchCoordinates = -1;
		IndexOfflineSource = -1;
		mDBList = null;
		}

	/// <summary>
	/// Rows are appended in the order tour, coordinates, location data, and each append returns the
	/// row index stored in the matching Index field.
	/// </summary>
	public LocationSearchMenu() : base(StringTable.mCmdSearchOptions, VisualisationMode.DisplayAsPopup)
		{
		initMembers();

		// Init this list
		IndexTour = append(new ListItem(StringTable.mChoiceTourSearch, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "tsearch.svg"), StringTable.mChoiceTourSearchDetails, -1, false, true));
		IndexSearchCoordinates = append(new ListItem(StringTable.mSearchCoordinates, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "lsearch.svg"), StringTable.mSearchCoordinatesDetails, -1, false, true));
		IndexSource = append(new ListItem(StringTable.mLocationData, Icons.getIcon(Icons.mIconStyleSet.ListsStyle, IconState.Default, "download.svg"), StringTable.mLocationDataDetails, -1, false, true));

		addCommand(GuiMaster.BACK_CMD);

		// Init list of web sources
		mDBList = new ChoiceGroup(StringTable.mLocSearchDlg_Dir, List.EXCLUSIVE);
		mDbMenu = new Form(StringTable.mCmdSearch, VisualisationMode.DisplayAsPopup);
		mDbMenu.addCommand(GuiMaster.BACK_CMD);
		// A dedicated listener is used so that Back on the form both closes it and saves the
		// source choice.
		mDbMenu.setCommandListener(new SourceMenuCommandListener(this));
		mDbMenu.append(mDBList);

		// Init rest
		setCommandListener(this);
		}

	public class SourceMenuCommandListener : CommandListener
		{
		private LocationSearchMenu This_xx_LocationSearchMenu_0;
		public SourceMenuCommandListener(LocationSearchMenu This_xx_LocationSearchMenu_0)
		{
			this.This_xx_LocationSearchMenu_0 = This_xx_LocationSearchMenu_0;
		}
		public virtual void commandAction(Command c, Displayable d)
		{
		{
			if (c == GuiMaster.BACK_CMD)
			{
				This_xx_LocationSearchMenu_0.mDbMenu.hideDisplayable();
				// Saving the state here lets the next load restore the same source selection.
				ItemPersistor.storeStateInProperty(PROPERTY_LASTSEARCH_STATE, This_xx_LocationSearchMenu_0.getControlsForStoringState());
			}
		}
		}

	}

	/// <summary>
	/// Rebuilds the choices and mDbEntries in step, so choice i is always source i. The first entry
	/// is selected before the stored state is loaded, so a saved choice overrides that default. An
	/// empty input leaves no selection and an empty mDbEntries.
	/// </summary>
	public virtual void load(VectorNS<FileRecordEnumerationFactory> dbentries)
		{
		mDBList.deleteAll();
		VectorNS<FileRecordEnumerationFactory> entries = new VectorNS<FileRecordEnumerationFactory>();
		foreach(var e in dbentries)
			{
			int index = mDBList.append(e.getName(), null);
			entries.addElement(e);

			if (OFFLINE_SOURCE_NAME.Equals(e.getName()))
				IndexOfflineSource = index;
			}

		mDbEntries = entries;
		// point to 1st element
		if (mDBList.size() > 0)
			mDBList.setSelectedIndex(0, true);

		ItemPersistor.loadStateFromProperty(PROPERTY_LASTSEARCH_STATE, getControlsForStoringState());
		}

	/// <summary>
	/// The dialog's SearchTask calls this to choose which source to query.
	/// </summary>
	public virtual FileRecordEnumerationFactory getCurrentDBEntry()
		{
		int index = mDBList.getSelectedIndex();

		// Offline, a selection of the first entry is redirected to the offline source. If none was
		// loaded, IndexOfflineSource is -1 and the first entry is used.
		if (!Application.hasNet() && index == 0 && IndexOfflineSource >= 0)
			return mDbEntries.elementAt(IndexOfflineSource);

		return mDbEntries.elementAt(index);
		}

	public abstract void gotoLocation(string name, Coordinate coord);

	/// <summary>
	/// Every command first hides the menu. A selection then opens the source form, the track search
	/// or the coordinate dialog.
	/// </summary>
	public virtual void commandAction(Command c, Displayable d)
		{
		try
			{
			hideDisplayable();
			if (c == GuiMaster.BACK_CMD)
				{
				hideDisplayable();
				}
			else if (c == ListLegacy.SELECT_COMMAND)
				{
				int index = getSelectedIndex();
				if (index == IndexSource)
					{
					mDbMenu.showDisplayable(null);
					}
				else if (index == IndexTour)
					{
					TrackSearch.showTrackSearchDialog();
					}
				else if (index == IndexSearchCoordinates)
					{
					new GotoCoordinateDialog(StringTable.mSearchCoordinates, null, 0, this).showDisplayable(null);
					}
				}
			}
		catch (System.Exception e)
			{
			Log.logError("Operation fehlgeschlagen!", e);
			}
		}

	/// TELL JME WHAT COMPONENTS ARE USED
	public virtual object[] getControlsForStoringState()
		{
		return new object[] { mDBList };
		}



	/// <summary>
	/// Passes an entered coordinate to the menu's gotoLocation with a null name, which the dialog
	/// replaces with the coordinate text. Returning true accepts the value.
	/// </summary>
	public class GotoCoordinateDialog : CoordinateDialog
		{
		private LocationSearchMenu This_xx_LocationSearchMenu_0;
		public GotoCoordinateDialog(string p0, Coordinate p1, LocationSearchMenu This_xx_LocationSearchMenu_0) : base(p0, p1)
		{
			this.This_xx_LocationSearchMenu_0 = This_xx_LocationSearchMenu_0;
		}
		public GotoCoordinateDialog(string p0, Coordinate p1, int p2, LocationSearchMenu This_xx_LocationSearchMenu_0) : base(p0, p1, p2)
		{
			this.This_xx_LocationSearchMenu_0 = This_xx_LocationSearchMenu_0;
		}
		public override bool onValueEntered(Coordinate coord)
		{
		{
			This_xx_LocationSearchMenu_0.gotoLocation(null, coord);
			return true;
		}
		}

	}

	}
}
