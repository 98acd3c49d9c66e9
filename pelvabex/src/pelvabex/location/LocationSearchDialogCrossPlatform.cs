/*
 * Abstract search dialog that runs a location search against the source picked in a
 * LocationSearchMenu, shows the matches 16 at a time, and opens a map at the match the user picks.
 * Search text goes from onSearchTxt through searchDirect to search, which drops pending tasks on
 * the default executor and queues a SearchTask. That task's init asks the menu's current source
 * for an enumeration, stored in currentEnumeration, and its show fills the list through
 * appendNext. mResult holds the records on screen and mOffset counts the non-record rows above
 * them, so a selected row minus mOffset gives the record index. Picking a record calls
 * gotoLocation, which either calls openMap directly or fills and shows an OpenMapList; its
 * OpenMapTask keeps lockUI set from showProgress until it ends.
 */
using System;

using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.lang;

using javax.microedition.lcdui;
using java.util;
using java.lang;

using pelvabex.history;
using pelvabex.db;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.track;
using shared.valderen.mapobject;
using pelvabex.util;
using pelvabex.map;
using pelvabex.map.descriptor;
using shared.valderen.location;

namespace pelvabex.location
{
/**
 * Abstrakte Basisklasse für Ortssuche und Navigation
 */
public abstract class LocationSearchDialogCrossPlatform : RichList, CommandListener
	{
	/// <summary>
	/// Set to this by initMembers, so every append, insert or deleteAll on it changes this dialog's
	/// own rows.
	/// </summary>
	public RichList mResultsList;

	/// <summary>
	/// gotoLocation tests this bit with != 0. When it is set, openMap gets a null map and no map
	/// list is shown.
	/// </summary>
	public static int FLAG_NO_MAP_SELECTION			= 1;   // display map within which the points lies
	/// <summary>
	/// appendNext tests this bit. When exactly one record lands in mResult, gotoLocation is called
	/// at once instead of showing the list.
	/// </summary>
	public static int FLAG_AUTO_CHOOSE_IF_ONE_ENTRY = 2;   // if only one point found -> show it without asking

	/// <summary>
	/// Records of the current page in display order; list row i shows mResult element i - mOffset.
	/// </summary>
	public java.util.Vector<FileRecord> mResult;

	public const string PROPERTY_LASTSEARCH_STATE = "prop_lastsearch_state";

	public static Command CmdEditPoi = new Command(StringTable.mPoiDetails, Command.ITEM, 2);
	/// <summary>
	/// Only the parameterless constructor assigns this, so the static helpers return null or do
	/// nothing until such an instance exists.
	/// </summary>
	public static LocationSearchDialogCrossPlatform Instance = null; // "Singleton"

	/// <summary>
	/// appendNext and appendPrevious stop after this many records, so a page holds at most 16
	/// records plus one Previous row and one Next row.
	/// </summary>
	public const int MAXDISPLAY_RECORD_NUM = 16; //how many record are appended each time

	public static Command CMD_NEXT = new Command(StringTable.mLocSearchDlg_Next, Command.SCREEN, 1);
	public static Command CMD_PREVIOUS = new Command(StringTable.mLocSearchDlg_Prev, Command.SCREEN, 1);
	public static Command CMD_BACK = GuiMaster.BACK_CMD;

	/// <summary>
	/// Set to this in the constructor; the nested helper classes call the dialog's virtual methods
	/// through it.
	/// </summary>
	public LocationSearchDialogCrossPlatform This;
	/// <summary>
	/// Cursor over the matches of the latest search, replaced by each SearchTask.init; paging moves
	/// it forward and back and relies on where the last page left it.
	/// </summary>
	public FileRecordEnumeration currentEnumeration;

	/// <summary>
	/// Set by showProgress and cleared by OpenMapTask.show, showDisplayable and getResultsList;
	/// while set, commandAction ignores every command except Back.
	/// </summary>
	public bool lockUI = false;
	public int mOffset = 0; // Offset for adding Option-Entries ("Backup/Restore", "Next/Previous")
	public Coordinate mCurCoordinate;
	public int mFlags;
	public string mSearchDirectString;
	/// <summary>
	/// The most recently queued search; SearchTask.show drops the results of any task that is no
	/// longer this one.
	/// </summary>
	public UITask mSearchTask = null;
	public LocationSearchMenu mMenu;

	public abstract MapDescriptorBase getOpenedMap();

	public abstract bool openMap(MapDescriptorBase map, Coordinate point);

	/// <summary>
	/// Runs first in the constructor so mResultsList and mResult exist before the placeholder row
	/// is appended.
	/// </summary>
	private void initMembers()
		{
		mResultsList = this;
		mResult = new java.util.Vector<FileRecord>();
		This = null;
		lockUI = false;
		mOffset = 0;
		}

	public virtual void hide()
		{}

	public static void initStatic()
		{
		Instance = null;
		}

	public override string getIconName()
		{
		return "pager_placesearch.svg";
		}

	public static LocationSearchDialogCrossPlatform getInstance()
		{
		return Instance;
		}

	/// <summary>
	/// Returns the list only when it has more than one row, i.e. more than the lone placeholder or
	/// "no results" row. It also clears lockUI as a side effect.
	/// </summary>
	public static ListLegacy getResultsList()
		{
		if (Instance != null && Instance.mResultsList != null &&
				Instance.mResultsList.size() > 1)
			{
			Instance.lockUI = false;
			return Instance.mResultsList;
			}
		else
			return null;
		}

	/// <summary>
	/// Does nothing when no instance has registered itself in Instance.
	/// </summary>
	public static void requestRefreshStorages(VectorNS<FileRecordEnumerationFactory> dbs)
		{
		if (getInstance() != null)
			getInstance().requestRefreshStoragesInternal(dbs);
		}

	/// <summary>
	/// Unlike load, which fills the menu at once, this only queues the reload through
	/// GuiMaster.callSerially, so the menu changes after this call returns.
	/// </summary>
	public virtual void requestRefreshStoragesInternal(VectorNS<FileRecordEnumerationFactory> dbs)
		{
		pelvabex.gui.GuiMaster.callSerially
		(
			new LoadMenuRunnable(dbs, this)
		);
		}

	/// <summary>
	/// Carries the source list and the dialog so that mMenu.load runs when the queued runnable is
	/// executed.
	/// </summary>
	public class LoadMenuRunnable : java.lang.Runnable
		{
		private VectorNS<FileRecordEnumerationFactory> dbs;
		private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
		public LoadMenuRunnable(VectorNS<FileRecordEnumerationFactory> dbs, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
		{
			this.dbs = dbs;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public virtual void run()
		{
		{
			This_xx_LocationSearchDialogCrossPlatform_0.mMenu.load(dbs);
		}

		}

	}

	public virtual void load(VectorNS<FileRecordEnumerationFactory> dbentries)
		{
		mMenu.load(dbentries);
		}


	/// <summary>
	/// Starts with no flags set; this is the only constructor that registers the dialog in
	/// Instance.
	/// </summary>
	public LocationSearchDialogCrossPlatform() : this(0, StringTable.mLocSearchDlg_List)
		{
		Instance = this;
		}

	/// <summary>
	/// Seeds the list with one "no results" row and creates mMenu. mMenu must exist before any
	/// search runs, because SearchTask.init reads the current source from it.
	/// </summary>
	public LocationSearchDialogCrossPlatform(int flags, string result_list_titel)
		: base(StringTable.mCmdSearch, 371)
		{
		initMembers();
		setCommandListener(this);
		setFitPolicy(1);
		addCommand(CMD_BACK);

		mFlags = flags;
		This = this;

		// Initialliste
		mResultsList.append(StringTable.mLocSearchDlg_NoResults, null);

		mMenu = new GotoLocationSearchMenu(this);
		}

	/// <summary>
	/// Forwards a coordinate chosen from the menu to the dialog's gotoLocation; on iPhone it also
	/// hides the dialog afterwards.
	/// </summary>
	public class GotoLocationSearchMenu : LocationSearchMenu
		{
		private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
		public GotoLocationSearchMenu(LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
		{
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public override void gotoLocation(string name, Coordinate coord)
		{
		{
			This_xx_LocationSearchDialogCrossPlatform_0.This.gotoLocation(name, coord);
			if (valderen.platform.Platform.Instance.isIphone())
				This_xx_LocationSearchDialogCrossPlatform_0.This.hideDisplayable();
		}

		}

	}

	public override bool onMenu()
		{
		mMenu.showDisplayable(null);

		return true;
		}

	/// Search text entered. Initiate searching.
	public override void onSearchTxt(string query)
		{
		if (query != null)
			searchDirect(query);
		}

	/// <summary>
	/// Storing the text matters for Back: commandAction reshows the dialog only while
	/// mSearchDirectString is still null.
	/// </summary>
	public virtual void searchDirect(string search_text)
		{
		if (search_text != null)
			{
			mSearchDirectString = search_text;
			search(search_text);
			}
		}

	/// <summary>
	/// Clears lockUI and opens the keyboard when a widget exists, so the dialog is ready for new
	/// input.
	/// </summary>
	public virtual void showDisplayable()
		{
		GuiMaster.getDefaultDisplay().setCurrent(this);
		lockUI = false;
		if (getWidget() != null)
			getWidget().showKeyboard(true);
		}

	public override void hideDisplayable()
		{
		GuiMaster.requestHideWidget(this);
		Display.getDisplay(null).showWidgets(0);
		if (getWidget() != null)
			getWidget().showKeyboard(false);
		}

	public virtual void setLocation(Coordinate c)
		{
		mCurCoordinate = c;
		}

	public virtual void initResultsList()
		{
		if (mResultsList != null)
			{
			mResultsList.deleteAll();
			}
		}


	/// <summary>
	/// Removing all pending default-executor tasks means rapid typing leaves only the newest query
	/// queued. The length test uses the untrimmed key: "Rom" (3) searches, "Ro" only clears the
	/// ticker.
	/// </summary>
	public virtual void search(string key)
		{
		bool doit = false;
		Executor.getAndCreateById(ExecutorId.Default).removeAll();

		string search_str = key != null ? key.trim() : "";
		if(key.Length > 2)
			{
			doit = true;
			}

		if (doit)
			{
			// While a ticker is set, commandAction returns at once, so every command is blocked
			// until SearchTask.show clears it.
			setTicker(new Ticker(StringTable.mLocSearchDlg_Search + "..."));
			mSearchTask = new SearchTask(search_str, this);
			Executor.exec(mSearchTask, ExecutorId.Default, 1500 /*ms*/);
			}
		else
			setTicker(null);
		}

	public class SearchTask : UITask
		{
		private string k;
		private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
		public string path;
		public SearchTask(string k, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
		{
			this.k = k;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public SearchTask(bool p0, string k, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0) : base(p0)
		{
			this.k = k;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		/// <summary>
		/// Looks up the source selected in the menu and stores its enumeration for k in the shared
		/// currentEnumeration, which show and later paging read.
		/// </summary>
		public override void init()
		{
			{
				FileRecordEnumerationFactory currentDBEntry = This_xx_LocationSearchDialogCrossPlatform_0.mMenu.getCurrentDBEntry();
				This_xx_LocationSearchDialogCrossPlatform_0.currentEnumeration = currentDBEntry.getRecords(k);
			}

		}
		public override void show()
		{
			// A newer search has replaced mSearchTask, so this result is stale and is dropped
			// without touching the ticker or the list.
			if (This_xx_LocationSearchDialogCrossPlatform_0.mSearchTask != this)
				return;

			This_xx_LocationSearchDialogCrossPlatform_0.setTicker(null);

			if (mErr == null && This_xx_LocationSearchDialogCrossPlatform_0.currentEnumeration != null)
				{
				if (This_xx_LocationSearchDialogCrossPlatform_0.currentEnumeration.hasNextElement() == false)
					{
					This_xx_LocationSearchDialogCrossPlatform_0.mResultsList.deleteAll();
					This_xx_LocationSearchDialogCrossPlatform_0.mResult.removeAllElements();
					// With mOffset 1, the "no results" row maps to record index -1, so selecting
					// it is never treated as a record.
					This_xx_LocationSearchDialogCrossPlatform_0.mOffset = 1;
					This_xx_LocationSearchDialogCrossPlatform_0.mResultsList.append(StringTable.mLocSearchDlg_NoResults + "'" + k + "'", null);
					GuiMaster.getDefaultDisplay().setCurrent(This_xx_LocationSearchDialogCrossPlatform_0.mResultsList);
					}
				else
					try
					{
					// An exception while filling the page is stored in mErr, so it is logged by
					// the same branch as other errors below.
					This_xx_LocationSearchDialogCrossPlatform_0.appendNext(true);
					}
				catch (System.Exception e) { mErr = e; }
				}
			if (mErr != null)
				{
				// Logs the network message only when path contains "net"; otherwise it logs once
				// with UI and once without UI.
				if (path != null && path.indexOf("net") != -1)
					{
					Log.logError("Netz/Verbindungsfehler:", mErr);
					}
				else
					{
					Log.logError(StringTable.mError_0176);
					Log.logErrorNoUi(StringTable.mError_0176, mErr);
					}
				}
		}

	}

	/// <summary>
	/// Builds the distance label by truncating metres to whole kilometres, e.g. 12,750 gives
	/// "[12km]". The label stays empty until setLocation has given a current coordinate. Each item
	/// offers CmdEditPoi.
	/// </summary>
	public virtual ListItem createListItem(FileRecord r)
		{
		IconStyle iconStyle = Icons.mIconStyleSet.ListsStyleNoBox;

		string s = "";
		if (mCurCoordinate != null)
			{
			int d = (int) (mCurCoordinate.distance(r.getCoordinate()) / 1000);
			s = "[" + d + "km]";
			}

		ListItem item = new ListItem(r.getKey(), Icons.getIcon(iconStyle, IconState.Default, r.getImageName()), s, -1, false, true);
		item.mCommands = new Command[] { CmdEditPoi };
		return item;
		}

	/// <summary>
	/// Rebuilds the page from the cursor forward. With 40 matches the first page shows records 1-16
	/// and Next; Next shows Previous, 17-32 and Next; Next again shows Previous and 33-40. When
	/// first is true, the Previous row goes above the records before filling; otherwise it is
	/// inserted after filling. mOffset is 1 whenever a Previous row is present.
	/// </summary>
	public virtual void appendNext(bool first)
		{
		int count = 0;

		// Reset offset
		mOffset = 0;
		initResultsList();

		mResult.removeAllElements();

		if (first && currentEnumeration.hasPreviousElement())
			{
			mResultsList.addCommand(CMD_PREVIOUS);
			mResultsList.insert(0, CMD_PREVIOUS.getLabel(), null);
			mOffset = 1;
			}
		while (currentEnumeration.hasNextElement())
			{

			FileRecord e = currentEnumeration.getNextRecord();

			mResultsList.append(createListItem(e));
			mResult.addElement(e);

			count++;
			if (count == MAXDISPLAY_RECORD_NUM)
				break;
			} // while

		if (!first && currentEnumeration.hasPreviousElement())
			{
			mResultsList.addCommand(CMD_PREVIOUS);
			mResultsList.insert(0, CMD_PREVIOUS.getLabel(), null);
			if (mOffset == 0)
				{
				mOffset = 1;
				}
			}
		if (currentEnumeration.hasNextElement())
			{
			mResultsList.addCommand(CMD_NEXT);
			mResultsList.append(CMD_NEXT.getLabel(), null);
			}

		// With the auto-choose flag and exactly one record, the list is skipped and the location
		// opens directly.
		if (mResult.size() == 1 && (mFlags & FLAG_AUTO_CHOOSE_IF_ONE_ENTRY) > 0)
			{
			FileRecord r = mResult.elementAt(0);
			gotoLocation(r.getKey(), r.getCoordinate());
			}
		else
			{
			// directly display something (big fonts show only one)
			int size = mResultsList.size();
			// Only when there is more than the single row: all rows get the small font and the
			// first row is selected.
			if (size > 1)
				{
				for (count = 0; count < size; count++)
					mResultsList.setFont(count, GuiMaster.FONT_SMALL);

				mResultsList.setSelectedIndex(0, true);
				}
			}
		}

	/// <summary>
	/// Shows the page before the current one. For example, with records 17-32 on screen, the cursor
	/// steps back to 17. The loop then reads 16 down to 1, and the last loop moves the cursor
	/// forward again to 16, so Next continues at 17.
	/// </summary>
	public virtual void appendPrevious()
		{
		int count = 0;

		// The cursor sits on the last record shown; step back to the first one, so reading
		// starts before it.
		for (int i = mResult.size(); i > 1 && currentEnumeration.hasPreviousElement(); i--)
			currentEnumeration.getPreviousRecord();

		mOffset = 0;
		initResultsList();

		mResult.removeAllElements();

		while (currentEnumeration.hasPreviousElement())
			{
			FileRecord e = currentEnumeration.getPreviousRecord();

			// The records are read backwards, so inserting each at index 0 keeps mResult in
			// ascending order.
			mResult.insertElementAt(e, 0);

			count++;
			if (count == MAXDISPLAY_RECORD_NUM)
				break;
			} // while

		int size = mResult.size();
		for (count = 0; count < size; count++)
			{
			FileRecord rec = mResult.elementAt(count);

			mResultsList.append(createListItem(rec));
			}

		// Previous is offered only if earlier records remain, and then mOffset becomes 1 so row
		// indexes still map to mResult.
		if (currentEnumeration.hasPreviousElement())
			{
			mResultsList.addCommand(CMD_PREVIOUS);
			mResultsList.insert(0, CMD_PREVIOUS.getLabel(), null);
			mOffset = 1;
			}
		// The cursor sits on the first record shown; move forward to the last one, so Next
		// continues after it.
		for (count = 1; count < size; count++)
			currentEnumeration.getNextRecord();
		if (currentEnumeration.hasNextElement())
			{
			mResultsList.addCommand(CMD_NEXT);
			mResultsList.append(CMD_NEXT.getLabel(), null);
			}

		if (mResultsList.size() > 1)
			mResultsList.setSelectedIndex(0, true);

		GuiMaster.getDefaultDisplay().setCurrent(mResultsList);
		}

	/// <summary>
	/// The ticker is set on this dialog itself, so commandAction ignores all commands, including
	/// Back, until OpenMapTask.show clears it.
	/// </summary>
	public virtual void showProgress()
		{
		mResultsList.setTicker(new Ticker(StringTable.mCmdSearch));
		lockUI = true;
		mOffset = 0;
		}

	/// <summary>
	/// The checks run in order: a ticker blocks everything, Back is handled before the lockUI
	/// check, and only then are paging and selection handled.
	/// </summary>
	public virtual void commandAction(Command c, Displayable d)
		{
		try
			{
			if (getTicker() != null)
				return;

			if (c == CMD_BACK)
				{
				// On the results list, Back reshows the dialog only if no search came through
				// searchDirect; in every other case it calls hide.
				if (d == mResultsList && mSearchDirectString == null)
					showDisplayable();
				else
					hide();
				}
			else
				{
				// lockUI is set while a map is opening (showProgress) and blocks paging and
				// selection until OpenMapTask ends.
				if (lockUI)
					return;

				if (c == CMD_NEXT)
					appendNext(false);
				else if (c == CMD_PREVIOUS)
					appendPrevious();
				else if (c == CmdEditPoi)
					{
					// Converts the row to a record index; a negative value means the Previous row
					// was selected, and the command is ignored.
					int index = mResultsList.getSelectedIndex() - mOffset;
					Poi poi = null;
					if (index >= 0)
						poi = ((FileRecord) mResult.elementAt(index)).getPoi();
					else
						return;
					if (poi != null)
						{
						addPoiOperations(poi);
						// The poi is opened for editing with the Add Bookmark operation attached.
						pelvabex.track.TrackManagementDialog.editTrackPoint(null, Application.getRepaintMapRunnable(), poi);
						}
					}
				else if (d == mResultsList)
					{
					// Previous and Next rows are recognised by comparing the row text with the
					// command labels. The range check keeps the Next row and the "no results" row
					// from being read as records.
					int index = mResultsList.getSelectedIndex();
					string name = mResultsList.getString(index);

					if (name.Equals(CMD_NEXT.getLabel()))
						{
						appendNext(false);
						}
					else if (name.Equals(CMD_PREVIOUS.getLabel()))
						{
						appendPrevious();
						}
					else if (index - mOffset >= 0 && index - mOffset < mResult.size())
						{
						FileRecord r = mResult.elementAt(index - mOffset);

						gotoLocation(name, r.getCoordinate());
						}
					}
				}
			}
		catch (System.Exception e)
			{
			ExceptionEx.printStackTrace(e);
			Log.logError(StringTable.mError_0078, e);
			}
		}

	/// <summary>
	/// Gives the poi a single operation, adding it as a bookmark through HistoryFolderUtil.
	/// </summary>
	public virtual void addPoiOperations(Poi poi)
		{
		poi.setPoiOperations(new PoiOperation[] { new AddBookmarkPoiOperation(StringTable.mAddBookmark) });
		}

	public class AddBookmarkPoiOperation : PoiOperation
		{
		public AddBookmarkPoiOperation(string p0) : base(p0)
		{
		}
		public override void execute(Poi poi)
		{
			{
				new HistoryFolderUtil(pelvabex.apps.common.Application.getInstance().getBookmarkManager()).addBookmarkToFolder(poi);
			}

		}
	}

	/// <summary>
	/// Hides the keyboard and replaces a null name with the coordinate text. It adds a history
	/// entry before any map is opened, so the entry is recorded even if opening fails.
	/// </summary>
	public virtual void gotoLocation(string name, Coordinate coord)
		{
		if (getWidget() != null)
			getWidget().showKeyboard(false);

		if (name == null)
			name = CoordinateUtil.ToString(coord);

		Application.getInstance().getHistoryManager().add(new LocationEntry(name, coord));
		SearchCoordinate c = new SearchCoordinate(coord);

		if ((mFlags & FLAG_NO_MAP_SELECTION) != 0)
			{
			This.openMap(null, c);
			return;
			}

		// InitMapListTask fills this list with maps for c, passing the currently opened map, and
		// shows the list when there is no error.
		MapList list = new OpenMapList(c, this);

		Executor.exec(new InitMapListTask(c, list, this));
		}

	/// <summary>
	/// A non-null map selection locks the dialog through showProgress and runs OpenMapTask. A null
	/// selection, or hiding the list, reshows the dialog.
	/// </summary>
	public class OpenMapList : MapList
		{
		private SearchCoordinate scoord;
		private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
		public OpenMapList(SearchCoordinate scoord, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
		{
			this.scoord = scoord;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public override void selected(int idx, MapDescriptorBase map)
		{
			{
				if (map != null)
					{
					This_xx_LocationSearchDialogCrossPlatform_0.This.showProgress();
					Executor.exec(new OpenMapTask(scoord, map, This_xx_LocationSearchDialogCrossPlatform_0));
					}
				else
					this.hide();
			}

		}
		public override void hide()
		{
			{
				This_xx_LocationSearchDialogCrossPlatform_0.This.showDisplayable(); // Trigger Progress to abort
			}

		}
		public class OpenMapTask : UITask
		{
			private SearchCoordinate scoord;
			private MapDescriptorBase map;
			private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
			public OpenMapTask(SearchCoordinate scoord, MapDescriptorBase map, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
			{
				this.scoord = scoord;
				this.map = map;
				this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
			}
			public OpenMapTask(bool p0, SearchCoordinate scoord, MapDescriptorBase map, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0) : base(p0)
			{
				this.scoord = scoord;
				this.map = map;
				this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
			}
			/// <summary>
			/// For a MapAtlas, the map index is set from the coordinate before openMap is called.
			/// </summary>
			public override void init()
			{
				{
					if (this.map is MapAtlas)
						((MapAtlas) this.map).setMapIndex(this.scoord);
					This_xx_LocationSearchDialogCrossPlatform_0.This.openMap(this.map, this.scoord);
				}

			}
			/// <summary>
			/// Clears the ticker and then either hides the dialog on success or logs the error.
			/// lockUI is cleared in both cases, so the dialog accepts commands again.
			/// </summary>
			public override void show()
			{
				{
					This_xx_LocationSearchDialogCrossPlatform_0.mResultsList.setTicker(null);
					if (mErr == null)
						This_xx_LocationSearchDialogCrossPlatform_0.This.hide();
					else
						Log.logError("ERR:", mErr);

					This_xx_LocationSearchDialogCrossPlatform_0.lockUI = false;
				}

			}

		}

	}

	public class InitMapListTask : UITask
		{
		private SearchCoordinate scoord;
		private MapList list;
		private LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0;
		public InitMapListTask(SearchCoordinate scoord, MapList list, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0)
		{
			this.scoord = scoord;
			this.list = list;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public InitMapListTask(bool p0, SearchCoordinate scoord, MapList list, LocationSearchDialogCrossPlatform This_xx_LocationSearchDialogCrossPlatform_0) : base(p0)
		{
			this.scoord = scoord;
			this.list = list;
			this.This_xx_LocationSearchDialogCrossPlatform_0 = This_xx_LocationSearchDialogCrossPlatform_0;
		}
		public override void init()
		{
			{
				list.initMaps(scoord, This_xx_LocationSearchDialogCrossPlatform_0.getOpenedMap());
			}

		}
		public override void show()
		{
			if (mErr == null)
				list.showDisplayable();
			else
				Log.logError(StringTable.mError_0096, mErr);
		}

	}

	}

} // Namespace
