/*
 * Searches one of several record sources, chosen in a choice group, and pages the matches sixteen
 * at a time in a separate results list, then moves to the chosen location. A search saves the
 * form's state, shows a ticker and runs SearchTask through the executor. Its show step fills the
 * list through appendNext, and Next and Previous rows or commands page through the enumeration
 * shared in currentEnumeration. mResult keeps the records now listed and mOffset counts the
 * navigation rows above them, so a selected row index minus mOffset gives the record. Picking a
 * record, or entering a coordinate when the text is blank, calls gotoLocation, which records
 * history and then either opens the location directly or lists candidate maps for the subclass's
 * openMap.
 */
using System;
using pelvabex.lang;
using pelvabex.util;
using shared.valderen.util;
using pelvabex.db;
using shared.valderen.location;
using shared.valderen.lang;

namespace pelvabex.location{
	
	/**
	 * <pre>Used for searching map names or POIs.
	 * It has the ability to search multiple data bases, given
	 * at load time as a vector of location search dbs.
	 * 
	 * The results list contains entries for going to the next and previous results.
	 * </pre>
	 */
	
	public abstract class LocationSearchDialog : javax.microedition.lcdui.Form, javax.microedition.lcdui.CommandListener, javax.microedition.lcdui.ItemCommandListener {
		
		/// <summary>
		/// The flags are bits tested with &amp;, so they combine: passing 3 both skips map
		/// selection and jumps straight to a single match.
		/// </summary>
		public static int FLAG_NO_MAP_SELECTION = 1;
		public static int FLAG_AUTO_CHOOSE_IF_ONE_ENTRY = 2;
		
		
		/// <summary>
		/// Attached to every result item by createListItem; commandAction maps it to the selected
		/// record's POI for editing.
		/// </summary>
		public static javax.microedition.lcdui.Command CmdEditPoi = new javax.microedition.lcdui.Command(StringTable.mPoiDetails, javax.microedition.lcdui.Command.ITEM, 2);

		public javax.microedition.lcdui.TextField mLocationSearchField;
		public shared.valderen.microedition.lcdui.RichList mResultsList;
		public java.util.Vector<pelvabex.db.FileRecord> mResult;
		/// <summary>
		/// Set only by the parameterless constructor; getResultsList reads it and initStatic clears
		/// it.
		/// </summary>
		public static LocationSearchDialog Instance = null;
		/// <summary>
		/// Self reference used by the nested helpers; initMembers resets it to null, and the
		/// constructor assigns it again afterwards.
		/// </summary>
		public LocationSearchDialog This;
		/// <summary>
		/// Cursor shared by SearchTask, appendNext and appendPrevious; paging relies on where it
		/// was left by the previous page.
		/// </summary>
		public FileRecordEnumeration currentEnumeration;
		public static javax.microedition.lcdui.Command CMD_RESET = new shared.valderen.microedition.lcdui.ItemButtonCommand("X");
		public static javax.microedition.lcdui.Command CMD_SEARCH = new javax.microedition.lcdui.Command(StringTable.mLocSearchDlg_Search, javax.microedition.lcdui.Command.OK, 1);
		public static javax.microedition.lcdui.Command CMD_NEXT = new javax.microedition.lcdui.Command(StringTable.mLocSearchDlg_Next, javax.microedition.lcdui.Command.SCREEN, 1);
		public static javax.microedition.lcdui.Command CMD_PREVIOUS = new javax.microedition.lcdui.Command(StringTable.mLocSearchDlg_Prev, javax.microedition.lcdui.Command.SCREEN, 1);
		public static javax.microedition.lcdui.Command CMD_BACK = pelvabex.gui.GuiMaster.BACK_CMD;
		/// <summary>
		/// Parallel to mDBList: the factory at a given choice index is the source searched when
		/// that choice is selected.
		/// </summary>
		public VectorNS<FileRecordEnumerationFactory> mDbEntries;
		/// <summary>
		/// Set by showProgress while a map opens; commandAction then ignores every command except
		/// Back.
		/// </summary>
		public bool lockUI;
		public javax.microedition.lcdui.ChoiceGroup mDBList;
		/// <summary>
		/// Number of non-record rows above the records in mResultsList (0, or 1 for a Previous
		/// row); row index minus mOffset indexes mResult.
		/// </summary>
		public int mOffset;
		public Coordinate mCurCoordinate;
		/// <summary>
		/// Static, so the chosen source index outlives this instance; it is written when Back
		/// leaves the dialog.
		/// </summary>
		public static int mLastPos;
		public int mFlags;
		public string mResultListTitle;
		/// <summary>
		/// Non-null once searchDirect has run; Back from the results list then leaves the dialog
		/// instead of returning to the form.
		/// </summary>
		public String mSearchDirectString;

		/// <summary>
		/// Page size: at most this many records are listed per page.
		/// </summary>
		public const int MAXDISPLAY_RECORD_NUM = 16;
		public const String PROPERTY_LASTSEARCH_STATE = "prop_lastsearch_state";	 


		public LocationSearchDialog():this(0, StringTable.mLocSearchDlg_List)
		{
			Instance = this;			
		}
		/**<pre>Constructor
		 * 
		 * @param   flags
		 * 
		 * FLAG_NO_MAP_SELECTION Will just go to the location, loading the map
		 *   the map beeing given by the search entry. Handy for foreign map requests
		 *   explicitly requested
		 *  
		 *  FLAG_AUTO_CHOOSE_IF_ONE_ENTRY Will directly goto the entry if search returns
		 *  1 exact match
		 *   
		 * @param result_list_titel  
		 * </pre>
		 */
		public LocationSearchDialog(int flags, String result_list_titel):base(StringTable.mCmdSearch, shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup)
		{
			// Runs first so field defaults exist before the items below are built; because it
			// nulls This, This is assigned after it.
			initMembers();

			setTicker(null);			
			mFlags = flags;
			mResultListTitle = result_list_titel;

			This = this;
			mLocationSearchField = new javax.microedition.lcdui.TextField(StringTable.mLocSearchDlg_Location, "", 32, javax.microedition.lcdui.TextField.ANY);
			addCommand (CMD_SEARCH);

			mLocationSearchField.addCommand(CMD_RESET);
			mLocationSearchField.setItemCommandListener(this);
			
			append (mLocationSearchField);
			append (new javax.microedition.lcdui.Spacer (5,5));

			mDBList = new javax.microedition.lcdui.ChoiceGroup(
					StringTable.mLocSearchDlg_Dir,
					javax.microedition.lcdui.ChoiceGroup.EXCLUSIVE);
			append (mDBList);
			
			// Needs mResultListTitle, so it must follow that assignment.
			initResultsList();

			addCommand (CMD_BACK);
			// The form and the results list both report to this listener, so commandAction tells
			// them apart by the displayable.
			setCommandListener(this);
			
		}


		private  void initMembers() {
			mResult = new java.util.Vector<pelvabex.db.FileRecord>();
			This = null;
			mDbEntries = null;
			lockUI = false;
			mDBList = null;
			mOffset = 0;
		}
		public static void initStatic()
		{
			Instance = null;
		}
		public static LocationSearchDialog getInstance()
		{
			return Instance;
		}
		public static shared.valderen.microedition.lcdui.RichList getResultsList() {
			// Only a list with more than one row is handed out; a lone row, such as the no-results
			// message, yields null. Handing it out also clears lockUI.
			if (Instance != null && Instance.mResultsList != null && Instance.mResultsList.size() > 1) {
				Instance.lockUI = false;
				return Instance.mResultsList;
			}
			return null;
		}
		/**
		 * searchDirect
		 * @param search_text
		 */
		public virtual void searchDirect(String search_text)
		{
			// Null text is ignored; otherwise the text is kept so that Back skips the search form.
			if (search_text != null)
			{
				mSearchDirectString = search_text;
				search(search_text);
			}
		}
		public virtual void showDisplayable() {
			
			pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(this);
			// Returning to the form clears any lock left by showProgress.
			lockUI = false;
		}
		public abstract override void hide();
		public abstract pelvabex.map.descriptor.MapDescriptorBase getOpenedMap();
		public abstract bool openMap(pelvabex.map.descriptor.MapDescriptorBase map, Coordinate point);

		public virtual void setLocation(Coordinate c)
		{
			mCurCoordinate = c;
		}

		/**
		 * load
		 * @param dbentries
		 */
		public virtual void load(VectorNS<FileRecordEnumerationFactory> dbentries){

			// Rebuilt on each load; choices and mDbEntries are filled in the same order, so
			// SearchTask can use the selected index directly.
			mDBList.deleteAll ();
		    
			VectorNS<FileRecordEnumerationFactory> v = new VectorNS<FileRecordEnumerationFactory>();
			foreach (FileRecordEnumerationFactory fileRecordEnumerationFactory in dbentries) {
				mDBList.append (fileRecordEnumerationFactory.getName(), null);
				v.addElement (fileRecordEnumerationFactory);
			}
			mDbEntries = v;
			// The first source is the default until saved state is restored below.
			if (mDBList.size() > 0)
				mDBList.setSelectedIndex(0, true);
			
			// Restored after the choices exist, so a saved selection can refer to one of them;
			// search writes the same property.
			shared.valderen.microedition.lcdui.ItemPersistor.loadStateFromProperty(PROPERTY_LASTSEARCH_STATE, getControlsForStoringState());							
		}

		/**
		 * initResultsList
		 */	
		public virtual void initResultsList() {

			// Each page builds a fresh list; the old one is emptied first.
			if (mResultsList != null)
				mResultsList.deleteAll();

			// The vendor check picks the list type; showProgress branches on the same check.
			mResultsList = new shared.valderen.microedition.lcdui.RichList(mResultListTitle, 
					pelvabex.apps.common.PhoneInfo.isVendor(5)?shared.valderen.microedition.lcdui.RichList.IMPLICIT:shared.valderen.microedition.lcdui.RichList.EXPLICIT);
			mResultsList.setCommandListener(this);
			mResultsList.setFitPolicy(javax.microedition.lcdui.List.TEXT_WRAP_ON);
			mResultsList.addCommand (CMD_BACK);
		}
		/**
		 * 
		 * @param key
		 */
		public virtual void search(String key) {
			
			// Saves the chosen source and text before searching, for load to restore later.
			shared.valderen.microedition.lcdui.ItemPersistor.storeStateInProperty(PROPERTY_LASTSEARCH_STATE, getControlsForStoringState());				
			
			// The ticker marks a running search: commandAction ignores all commands until
			// SearchTask.show removes it.
			setTicker(new javax.microedition.lcdui.Ticker(StringTable.mLocSearchDlg_Search + "..."));
			
			pelvabex.util.Executor.exec (new SearchTask(key, this));

		}
		
		public virtual shared.valderen.microedition.lcdui.ListItem createListItem(pelvabex.db.FileRecord r)
		{
			shared.valderen.util.IconStyle iconstyle = pelvabex.util.Icons.mIconStyleSet.ListsStyleNoBox;
			String dist = "";
			// Distance is truncated to whole kilometres: 12,345 m gives 12 and the label "[12km]".
			// With no current location the label stays empty.
			if (mCurCoordinate != null)
			{
				//Distance in Kilometer
				int di = (int)(mCurCoordinate.distance(r.getCoordinate())/1000);
				dist = "[" +di +"km]";
			}
			// Every item carries CmdEditPoi, so a record's POI can be edited straight from the
			// list.
			return new shared.valderen.microedition.lcdui.ListItem(r.getKey(),
					pelvabex.util.Icons.getIcon (iconstyle, shared.valderen.util.IconState.Default, r.getImageName()),
					dist, -1, false, true){mCommands = new javax.microedition.lcdui.Command[]{CmdEditPoi}};
		}
		
		/// <summary>
		/// Lists the next page from the cursor. Example with 40 matches: the first page (first
		/// true) has no Previous row, 16 records and a Next row, so mOffset is 0. After Next, the
		/// second page has a Previous row at 0, 16 records and Next, giving 18 rows and mOffset 1,
		/// so row 5 is mResult element 4.
		/// </summary>
		public virtual void appendNext(bool first) {

			int i = 0;

			mOffset = 0;
			initResultsList ();
			mResult.removeAllElements();

			//only add previous link if its really possible
			if (first && currentEnumeration.hasPreviousElement() )
			{
				// On the first page the Previous row appears only when the enumeration already has
				// records before the cursor; inserting it at 0 sets mOffset.
				mResultsList.addCommand(CMD_PREVIOUS);
				mResultsList.insert (0, CMD_PREVIOUS.getLabel(), null);	
				mOffset = 1;
			}

			while (currentEnumeration.hasNextElement()) {
				pelvabex.db.FileRecord r = currentEnumeration.getNextRecord();
				mResultsList.append (createListItem(r));

				mResult.addElement(r);

				// Stops after sixteen records, leaving the cursor on the last one listed.
				if (++i == MAXDISPLAY_RECORD_NUM)
					break;
			}
			//only add previous link if its really possible
			if (!first && currentEnumeration.hasPreviousElement())
			{
				// Checked after reading, so it reflects the records just consumed; inserting at 0
				// shifts every record down one row.
				mResultsList.addCommand(CMD_PREVIOUS);
				mResultsList.insert (0, CMD_PREVIOUS.getLabel(), null);	
				if (mOffset == 0)
					mOffset = 1;
			}
			
			
			if (currentEnumeration.hasNextElement())
			{
				mResultsList.addCommand(CMD_NEXT);
				mResultsList.append(CMD_NEXT.getLabel(), null);
			}
		
			// With the auto-choose flag and exactly one record, the list is never shown;
			// gotoLocation takes over.
			if ( mResult.size() == 1 && (mFlags & LocationSearchDialog.FLAG_AUTO_CHOOSE_IF_ONE_ENTRY) > 0)
			{
				pelvabex.db.FileRecord r = mResult.elementAt(0);
				gotoLocation(r.getKey(), r.getCoordinate());
				return;
			}

			int size = mResultsList.size();
			if (size > 1){ //Makes no sense with only one entry (possible to select this one entry)
				
				for (i=0;i<size;i++)
				{
					mResultsList.setFont(i, pelvabex.gui.GuiMaster.FONT_SMALL);
				}
		
				// Selects the top row, which is the Previous row when one was inserted.
				mResultsList.setSelectedIndex(0, true);
			}
			pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(mResultsList);
		}
		
		/// <summary>
		/// Lists the page before the current one. Example with 16 records listed: the first loop
		/// steps back 15 times, the read loop takes up to 16 earlier records, and the last loop
		/// steps forward once fewer than the number read.
		/// </summary>
		public virtual void appendPrevious() {

			int i = 0;

			// The cursor sits on the last record shown; step back to the first one, so reading
			// starts before it.
			for (i = mResult.size(); i > 1 && currentEnumeration.hasPreviousElement(); i--)
				currentEnumeration.getPreviousRecord();
			// i is reused as the count of records read.
			i = 0;

			mOffset = 0;
			initResultsList ();
			mResult.removeAllElements();
			
			while (currentEnumeration.hasPreviousElement()) {
				pelvabex.db.FileRecord r = currentEnumeration.getPreviousRecord();
				// Records arrive in reverse while reading backwards; inserting each at 0 restores
				// forward order before the items are appended.
				mResult.insertElementAt (r, 0);

				if (++i == MAXDISPLAY_RECORD_NUM)
					break;
			}
			int size = mResult.size();
			i = 0;
			for (;i < size; i++) {
				pelvabex.db.FileRecord r = mResult.elementAt(i); 
				mResultsList.append (createListItem(r));
			}
			
			
			//only add previous link if its really possible
			if (currentEnumeration.hasPreviousElement())
			{
				// mOffset is 1 only when this row is inserted; otherwise records start at row 0.
				mResultsList.addCommand(CMD_PREVIOUS);
				mResultsList.insert (0, CMD_PREVIOUS.getLabel(), null);	
				mOffset = 1;
			}
			// The cursor sits on the first record shown; move forward to the last one, so Next
			// continues after it.
			for (i = 1; i < size; i++)
				currentEnumeration.getNextRecord();

			if (currentEnumeration.hasNextElement())
			{
				mResultsList.addCommand(CMD_NEXT);
				mResultsList.append(CMD_NEXT.getLabel(), null);
			}

			// Same single-row rule as appendNext, but fonts are left unchanged here.
			if (mResultsList.size() > 1) {
				mResultsList.setSelectedIndex(0, true);
			}
			
			pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(mResultsList);
		}

		
		/// <summary>
		/// Called while OpenMapTask opens a map. One vendor gets a ticker on the list; the others
		/// get a single waiting row in place of the results. lockUI then blocks further commands.
		/// </summary>
		public virtual void showProgress() {

			if (!pelvabex.apps.common.PhoneInfo.isVendor(5)) {
				mResultsList.deleteAll();
				mResultsList.append(StringTable.mWaiting, pelvabex.util.Icons.getDialogIcon ("hourglass.svg"));
			} else {
				mResultsList.setTicker(new javax.microedition.lcdui.Ticker(StringTable.mCmdSearch));
			}
		
			pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(mResultsList);
			
			lockUI = true;
			mOffset = 0;
		}
		
		/// <summary>
		/// Parses text such as "(8.5;47.3)": the characters (, ; and ) split it, the first token is
		/// the longitude and the second the latitude. A missing or unparsable value stays -1 and is
		/// logged, but a coordinate is still returned.
		/// </summary>
		public virtual Coordinate parsCoord(byte[] c)
		{
			String s = java.lang.StringJava.createString (c);

			shared.valderen.util.StringTokenizer st;				
			st = new shared.valderen.util.StringTokenizer(s, "(;)");

			double longitude = -1;
			double latitude = -1;
			
			try{
				longitude = st.hasMoreTokens()? java.lang.DoubleJava.parseDouble(st.nextToken()):-1;
				latitude = st.hasMoreTokens()? java.lang.DoubleJava.parseDouble(st.nextToken()):-1;
			}catch(System.Exception e){
				shared.valderen.util.Log.logErrorNoUi("Location DB Error " + e);
			}
			
			if (longitude == -1 || latitude == -1)
				shared.valderen.util.Log.logErrorNoUi("Location DB Error" );
			
			
			return new Coordinate(longitude, latitude, -1);
		}
		
		public virtual void commandAction (javax.microedition.lcdui.Command c, javax.microedition.lcdui.Item item) 
		{
			// Clears only the text; the chosen source and any results remain.
			if (c == CMD_RESET)
			{
				mLocationSearchField.setString("");
			}
		}
		
		public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d) {
	
			try{
				// Even Back is ignored until SearchTask.show clears the ticker.
				if (getTicker() != null)  //A search is in progress
					return;
				
				if (c == CMD_BACK) {
					
					// From the results list, Back returns to the form unless the search came from
					// searchDirect. From the form it leaves the dialog and keeps the source index
					// in mLastPos.
					if (d == mResultsList && mSearchDirectString == null)
					{
						showDisplayable();
						return; /* go back to search results */
					}else{
						mLastPos = mDBList.getSelectedIndex();
						hide();
						return; /* go back to where this search was created */
					}
				}
				
				// Checked after Back, so a lock from showProgress still allows leaving.
				if (lockUI)
					return;
				
				if (c == CMD_SEARCH) {

					// Blank or whitespace-only text switches to entering a coordinate by hand.
					if (StringEx.trim(mLocationSearchField.getString()).Equals(""))
					{
						CoordinateDialog a = new CoordinateEntryDialog(StringTable.mTrackDlg_AddPoint, null, 0, this);
						a.showDisplayable(null);
					}
					else
						search (mLocationSearchField.getString());
					lockUI = false;
				} else if (c == CMD_NEXT) {
					appendNext(false);
				} else if (c == CMD_PREVIOUS) {
					appendPrevious();
				} else if (c == CmdEditPoi) {
					
					// Example: with a Previous row at 0 (mOffset 1), row 3 edits mResult element
					// 2; row 0 gives -1 and is ignored.
					int pos = mResultsList.getSelectedIndex();
					pelvabex.db.FileRecord r = null;
					shared.valderen.mapobject.Poi poi = null;

					if (pos - mOffset >= 0)
					{
						r = mResult.elementAt (pos - mOffset);
						poi = r.getPoi();
					}else{
						return; /* no row items like for back link or other help texts */
					}

					if (poi != null)
						pelvabex.track.TrackManagementDialog.editTrackPoint(null, pelvabex.apps.common.Application.getRepaintMapRunnable(), poi);
					
				} else if (d == mResultsList) {
						
					int pos = mResultsList.getSelectedIndex();
					// Navigation rows are plain text rows, so they are recognised by matching the
					// Next or Previous label.
					String key = mResultsList.getString(pos);
					
					if (key.Equals(CMD_NEXT.getLabel()))
					{
						appendNext(false);
						return;
					}else if (key.Equals(CMD_PREVIOUS.getLabel()))
					{
						appendPrevious();
						return;
					}
					
					// Same mapping as for CmdEditPoi; the trailing Next row is handled above and
					// never indexes mResult.
					if (pos - mOffset >= 0)
					{
						pelvabex.db.FileRecord r = mResult.elementAt(pos - mOffset);
						gotoLocation(key, r.getCoordinate());
					}else{
						return; /* no row items like for back link or other help texts */
					}
				}
			}catch (Exception e){
				// A failure in any handler is printed and logged rather than passed to the caller
				// of the listener.
				ExceptionEx.printStackTrace(e);
				shared.valderen.util.Log.logError (StringTable.mError_0078, e);
			}
		}

		/** <pre> gotoLocation
		 * 
		 * When search has found entry the current search hierarchy is cleared and the main.gui is shown
		 * with the location found here.
		 * 
		 * Here the map for this search entry is searched. When more than one map 
		 * matches the location a list is opened to let the user choose. When
		 * search resolves to only one map directly the map will be opened.
		 * 
		 * </pre>
		 */
		public virtual void gotoLocation(String name, Coordinate coord) {

			
			// Coordinates entered by hand arrive without a name, so the coordinate's text becomes
			// the history label.
			if (name == null)
				name= coord.ToString();

			pelvabex.apps.common.Application.getInstance().getHistoryManager().add(
					new pelvabex.history.LocationEntry(
							name, coord)
			);
			
			// Opens directly with no map descriptor and skips the map list.
			if ((mFlags&FLAG_NO_MAP_SELECTION)!=0){
				This.openMap(null, coord);
				return;
			}
			
			// InitMapsTask fills this list and shows it from its show step; picking a map
			// continues in LocationMapList.selected.
			pelvabex.map.MapList list = new LocationMapList(coord, this);
			
			pelvabex.util.Executor.exec(
					new InitMapsTask(list, coord, this));			
			
		}
		/// <summary>
		/// This order is the order ItemPersistor stores and restores; load and search both use this
		/// method.
		/// </summary>
		public virtual object[] getControlsForStoringState()
		{
			return new object[]{mDBList, mLocationSearchField};
		}
	
	
		/// <summary>
		/// Searches the source selected in the form: init stores the enumeration for the key in
		/// currentEnumeration, and show clears the ticker and fills the results through
		/// appendNext(true).
		/// </summary>
		public class SearchTask : shared.valderen.util.UITask {
			
			
			
			string key;
			private LocationSearchDialog owner;
			public SearchTask(string key, LocationSearchDialog owner) {
				this.key = key;
				this.owner = owner;
			}
			public SearchTask(bool flag, string key, LocationSearchDialog owner) : base(flag){
				this.key = key;
				this.owner = owner;
			}
			
			public string path;
			public override void  init() {
				pelvabex.db.FileRecordEnumerationFactory fr = owner.mDbEntries.elementAt (owner.mDBList.getSelectedIndex());
				owner.currentEnumeration = fr.getRecords(key);
			}
			
			public override void  show() {
				owner.setTicker(null);
				
				if (mErr == null && owner.currentEnumeration != null)
				{
					if (!owner.currentEnumeration.hasNextElement())
					{
						owner.mResultsList.deleteAll();
						owner.mResult.removeAllElements();
						// The no-results message is a lone row at index 0; mOffset 1 maps its
						// index to -1, so selecting it does nothing.
						owner.mOffset = 1;
						owner.mResultsList.append(StringTable.mLocSearchDlg_NoResults+"'"+key+"'", null);
						pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(owner.mResultsList);
						return;
					}
					// Paging errors are stored in mErr, so the logging below reports them the same
					// way as search errors.
					try{
						owner.appendNext (true);
					}catch (System.Exception e){
						mErr = e;
					}
				}
				
				if (mErr != null)
				{
					// The log text depends on whether path contains "net".
					if (path != null && StringEx.indexOf (path, "net") != -1) {
						shared.valderen.util.Log.logError ("Netz/Verbindungsfehler:", mErr);
					} else {
						shared.valderen.util.Log.logError (StringTable.mError_0176, mErr);
					}
				}
			}
			
		}
		
		/// <summary>
		/// Lets the user type a coordinate instead of a name; OK moves to it and Back returns to
		/// the search form.
		/// </summary>
		public class CoordinateEntryDialog : pelvabex.location.CoordinateDialog {
			private LocationSearchDialog owner;
			
			public CoordinateEntryDialog(string title, shared.valderen.location.Coordinate coordinate, LocationSearchDialog owner) : base(title, coordinate){
				this.owner = owner;
			}

			public CoordinateEntryDialog(string title, shared.valderen.location.Coordinate coordinate, int flags, LocationSearchDialog owner) : base(title, coordinate, flags){
				this.owner = owner;
			}
			/// <summary>
			/// Every parsed coordinate is taken; commandAction goes to it.
			/// </summary>
			public override bool onValueEntered(shared.valderen.location.Coordinate coord)
			{
				return true;
			}

			public override void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
			{
				// d is cast without a check, so this handler expects to be registered only on
				// coordinate dialogs.
				pelvabex.location.CoordinateDialog dlg = (pelvabex.location.CoordinateDialog)d;
				if (c == pelvabex.location.CoordinateDialog.CMD_BACK)
				{
					owner.This.showDisplayable();
					return;
				}
				
				if (c == pelvabex.location.CoordinateDialog.CMD_OK)
				{
					// A false result keeps the coordinate dialog open.
					if (!dlg.onValueEnteredInt())
						return;
					
					if (dlg.getCoordinate() != null)
					{
						owner.This.gotoLocation(null, dlg.getCoordinate());
						return;
					}
					
					// With no coordinate, the search form is shown again.
					owner.This.showDisplayable();
				}
			}
			
		}
		
		/// <summary>
		/// Map chooser for a found location: selecting a map opens it in a task, and hiding the
		/// list returns to the search form.
		/// </summary>
		public class LocationMapList : pelvabex.map.MapList {
			private shared.valderen.location.Coordinate coord;
			private LocationSearchDialog owner;
			
			public LocationMapList(shared.valderen.location.Coordinate coord, LocationSearchDialog owner){
				this.coord = coord;
				this.owner = owner;
			}
			/// <summary>
			/// A null map means none was chosen; the list hides, which shows the search form again.
			/// </summary>
			public override void selected(int idx, pelvabex.map.descriptor.MapDescriptorBase map)
			{
				if (map != null)
				{
					owner.This.showProgress();
		
					pelvabex.util.Executor.exec(
							new OpenMapTask(map, coord, owner));
				}else
					this.hide();
			}
			
			/// <summary>
			/// Opens the chosen map. init sets an atlas's map index from the coordinate, then calls
			/// the subclass's openMap. show removes the progress ticker and closes the dialog on
			/// success.
			/// </summary>
			public class OpenMapTask : shared.valderen.util.UITask {
				private pelvabex.map.descriptor.MapDescriptorBase map;
				private shared.valderen.location.Coordinate coord;
				private LocationSearchDialog owner;
				public OpenMapTask(pelvabex.map.descriptor.MapDescriptorBase map, shared.valderen.location.Coordinate coord, LocationSearchDialog owner){
					this.map = map;
					this.coord = coord;
					this.owner = owner;
				}
				public OpenMapTask(bool flag, pelvabex.map.descriptor.MapDescriptorBase map, shared.valderen.location.Coordinate coord, LocationSearchDialog owner) : base(flag){
					this.map = map;
					this.coord = coord;
					this.owner = owner;
				}
				public override void init()
				{
					if (this.map is pelvabex.map.descriptor.MapAtlas)
					{
						((pelvabex.map.descriptor.MapAtlas)this.map).setMapIndex(coord);
					}
					owner.This.openMap(this.map, coord);
				}
				
				public override void show()
				{
					owner.mResultsList.setTicker(null);
					if (mErr == null)
					{
						owner.This.hide();
					}else{
						shared.valderen.util.Log.logError("ERR:",mErr);
					}
				}
				
				
			}

			/// <summary>
			/// Hiding the list shows the search form again.
			/// </summary>
			public override void hide()
			{
				owner.This.showDisplayable();
			}
			
		}
		
		/// <summary>
		/// Fills the map list for the coordinate, passing the currently opened map, then shows the
		/// list or logs the error.
		/// </summary>
		public class InitMapsTask : shared.valderen.util.UITask {
			private pelvabex.map.MapList list;
			private shared.valderen.location.Coordinate coord;
			private LocationSearchDialog owner;
			
			public InitMapsTask(pelvabex.map.MapList list, shared.valderen.location.Coordinate coord, LocationSearchDialog owner){
				this.list = list;
				this.coord = coord;
				this.owner = owner;
			}
			public InitMapsTask(bool flag, pelvabex.map.MapList list, shared.valderen.location.Coordinate coord, LocationSearchDialog owner) : base(flag){
				this.list = list;
				this.coord = coord;
				this.owner = owner;
			}
			public override void init()
			{
				list.initMaps (coord, owner.getOpenedMap());
			}
			public override void show()
			{
				if (mErr == null)
				{
					list.showDisplayable();
				}else{
					shared.valderen.util.Log.logError (StringTable.mError_0096, mErr);
				}
			}
		}
	}
}
