/*
 * Runs tour searches and shows their results. The form turns its settings and the current search
 * coordinate into a request, a background SearchToursTask stores the result in the static
 * lastSearchResult, and the rows are shown in a list kept on TrackSearch.mThis. Choosing a row
 * runs UITask__2, which loads the tour, finds a map covering its start and opens the track. A
 * ticker on the form marks a running search, and the static mIsShown flag decides whether a
 * finished search switches to the results list. While the results widget is added, a location
 * listener turns search coordinates into new searches.
 */
using System;
using System.Collections.Generic;
using shared.valderen.microedition.lcdui;
using pelvabex.location;
using javax.microedition.lcdui;
using shared.valderen.location;
using shared.valderen.io;
using pelvabex.apps.common;
using shared.valderen.lang;
using shared.valderen.track.tour;
using shared.valderen.util;
using shared.valderen.util.notification;
using shared.valderen.track;
using pelvabex.license;
using pelvabex.track.tour;
using pelvabex.track.tour.provider;
using pelvabex.track.tour.ui;
using pelvabex.util;
using pelvabex.map.descriptor;
using pelvabex.map;
using pelvabex.gui;
using pelvabex.history;
using shared.valderen.io;
using java.lang;

namespace pelvabex.plugins.TrackSearch
{
	public class TrackSearchDialog : FormLegacy, CommandListener, Runnable
	{
		/// <summary>
		/// The constructor calls this first, so the item commands, ticker and location listener
		/// exist before setItems builds the form.
		/// </summary>
		private void initMembers()
		{
			mItemCommands = new Command[] { CMD_INFO, CMD_ADD_TO_BOOKMARKS };
			progressIsActive = false;
			mTicker = new Ticker("...");
			This = this;
			mChangedListener = new LocationChangedListener(this);
		}

		public static Command CMD_SEARCH = new Command(StringTable.mLocSearchDlg_Search, Command.OK, 2);
		public static Command CMD_NEW_SEARCH = new Command(StringTable.mLocSearchDlg_SearchNew, Command.SCREEN, 3);
		public static Command CMD_BACK = GuiMaster.BACK_CMD;

		public static Command CMD_INFO = new Command(StringTable.mChoiceTourInfo, Command.HELP, 6);
		public static Command CMD_ADD_TO_BOOKMARKS = new Command(StringTable.mAddBookmark, Command.HELP, 6);

		/// <summary>
		/// Attached to every result row by createListItem, so INFO and bookmark actions reach
		/// commandAction with the results list as their source.
		/// </summary>
		public Command[] mItemCommands;

		public TourSearchSettings mTourSearchSettings;

		public Coordinate mCoordinate;

		public bool progressIsActive;

		public Ticker mTicker;

		public TrackSearchDialog This;

		public const int NET_MODE_NOT_SET = 0;

		public const int NET_MODE_ONLINE = 1;

		public const int NET_MODE_OFFLINE = 2;

		/// <summary>
		/// Holds one of the NET_MODE_* values; in this code it only chooses which error text is
		/// logged when a search fails.
		/// </summary>
		public int mOnlineMode;

		/// <summary>
		/// Static and shared by all dialogs: SearchToursTask.init writes it and
		/// fillLastSearchResult shows it again.
		/// </summary>
		public static TourSearchResult lastSearchResult;

		/// <summary>
		/// Holds the items behind the results rows in the same order, so a selected row index maps
		/// straight to its TrackItem.
		/// </summary>
		public VectorNS<TrackItem> filledItems;

		public TrackSearchDialog(int mode)
			: base(StringTable.mChoiceTourSearch)
		{
			initMembers();
			setTicker(null);

			This = this;
			mOnlineMode = mode;

			// Without an application or a map, mCoordinate stays null and search() then returns
			// without doing anything.
			if (TrackSearch.mApp != null && TrackSearch.mApp.getMap() != null)
			{
				mCoordinate = TrackSearch.mApp.getMap().getLocation();
			}

			addCommand(CMD_SEARCH);
			addCommand(CMD_BACK);
			setCommandListener(this);
			setItems();
		}

		/// <summary>
		/// Static, so dialogs and listeners share it: false makes showResult leave the current
		/// screen as it is, true lets it switch to the results list.
		/// </summary>
		public static bool mIsShown = true;

		/// <summary>
		/// Rebuilds the form from scratch. The settings object is created once and reused, so
		/// earlier choices survive a rebuild, and the stored request is then applied on top of
		/// them.
		/// </summary>
		public virtual void setItems()
		{
			deleteAll();
			if (mTourSearchSettings == null)
			{
				mTourSearchSettings = new TourSearchSettings(TourProvider.getInstance(), true, true);
			}
			mTourSearchSettings.addToFrom(this);

			loadChoiceSettings();
		}

		public virtual void loadChoiceSettings()
		{
			mTourSearchSettings.applySearchRequest(TourProvider.getInstance().getSearchSettings());
		}

		public virtual void storeChoiceSettings()
		{
			TourProvider.getInstance().storeSearchSettings(fillSearchRequest());
		}

		public static bool hasLastSearchResult()
		{
			return lastSearchResult != null && lastSearchResult.getTrackItems().size() > 0;
		}

		/// <summary>
		/// Shows the previous result without running a new search; mIsShown is cleared first so
		/// that showResult does not change the current screen.
		/// </summary>
		public virtual bool fillLastSearchResult()
		{
			if (hasLastSearchResult())
			{
				mIsShown = false;
				showItems(lastSearchResult);
				return true;
			}
			return false;
		}

		public virtual void run()
		{
			setTicker(null);
		}

		public override void hide()
		{
			setTicker(null);
			GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
		}

		/// <summary>
		/// Reuses an existing results list after emptying it, and creates one only when none
		/// exists; the command listener and commands are set again each time.
		/// </summary>
		public virtual void initResultsList()
		{
			string title = StringTable.mSearchResult;
			if (TrackSearch.mThis.mResultsList != null)
			{
				// reset list
				TrackSearch.mThis.mResultsList.deleteAll();
			}
			else
			{
				TrackSearch.mThis.mResultsList = new ToursWidgetList(title, 243, this);
			}
			TrackSearch.mThis.mResultsList.setCommandListener(this);
			TrackSearch.mThis.mResultsList.setFitPolicy(1);
			TrackSearch.mThis.mResultsList.addCommand(CMD_BACK);
			TrackSearch.mThis.mResultsList.addCommand(CMD_NEW_SEARCH);
		}

		/// <summary>
		/// Each item becomes one row; an empty result gets a single text row instead.
		/// </summary>
		public virtual void fillList(RichList list, VectorNS<TrackItem> items)
		{
			bool hasTourLicense = Permissions.getPERMISSION_MAP_LIC(0);
			if (items.size() > 0)
			{
				foreach (TrackItem it in items)
				{
					list.appendEx(createListItem(hasTourLicense, it));
				}
			}
			else
			{
				list.append(StringTable.mLocSearchDlg_NoResults, null);
			}
			if (list.size() > 1)
			{
				TrackSearch.mThis.mResultsList.setSelectedIndex(0, true);
			}
			filledItems = items; // memorize, to work with index if user hit "OK"
		}

		public virtual void showItems(TourSearchResult searchResult)
		{
			initResultsList();
			fillList(TrackSearch.mThis.mResultsList, searchResult.getTrackItems());
			showResult();
		}

		/// <summary>
		/// A paid tour shown to a user without a license gets the type icon requested with true,
		/// and any other tour gets the one requested with false; a missing icon falls back to a
		/// generic waypoint icon.
		/// </summary>
		public virtual ListItem createListItem(bool userHasLiceceForTourService, TrackItem it)
		{
			javax.microedition.lcdui.Image typeIcon;
			if (!it.isFreeTour() && !userHasLiceceForTourService)
			{
				typeIcon = TrackDB.getTypeIcon(it.mTypeIdx, true);
			}
			else
			{
				typeIcon = TrackDB.getTypeIcon(it.mTypeIdx, false);
			}
			if (typeIcon == null)
			{
				typeIcon = Icons.getDialogIcon("wp.svg");
			}
			string extraInfo = "";
			// Distance is added only when both the search coordinate and the item location are
			// known; the integer cast truncates, so a distance of 2750 becomes 2 km.
			if (mCoordinate != null && it.mLocation != null)
			{
				int disKm = (int)(mCoordinate.distance(it.mLocation) / 1000);
				extraInfo = "\n" + StringTable.mDistance + " " + disKm + "km";
			}
			return new ListItem(it.mName, typeIcon, TrackItemUtil.toDisplayableString(it) + extraInfo, it.mExperience + 1, it.mDifficulty + 1) { mCommands = mItemCommands }; // Star Count: List is 0 Based
		}

		/// <summary>
		/// A non-null ticker means a search is already running, so a second request is ignored.
		/// Settings are stored before the request is built from them.
		/// </summary>
		public virtual void search()
		{
			if (getTicker() != null || mCoordinate == null)
			{
				return;
			}
			mTicker.setString(StringTable.mSearchHasStarted);
			This.setTicker(mTicker);

			storeChoiceSettings();
			searchInternal(fillSearchRequest());
		}

		public LocationChangedListener mChangedListener;

		/// <summary>
		/// The same ticker is also put on the results list, if one exists, so a search started from
		/// the list shows progress there. The query itself runs in SearchToursTask through
		/// Executor.
		/// </summary>
		public virtual void searchInternal(TrackSearchRequest searchRequest)
		{
			if (This.getTicker() == null)
			{
				mTicker.setString(StringTable.mSearchHasStarted);
				This.setTicker(mTicker);
			}

			if (TrackSearch.mThis.mResultsList != null)
			{
				TrackSearch.mThis.mResultsList.setTicker(mTicker);
			}
			Executor.exec(new SearchToursTask(searchRequest, this));
		}

		public virtual void showResult()
		{
			if (mIsShown)
			{
				GuiMaster.getDefaultDisplay().setCurrent(TrackSearch.mThis.mResultsList);
			}
		}

		/// <summary>
		/// Builds the request from the current form settings and adds the search coordinate and
		/// whether the user holds a tour service license.
		/// </summary>
		public virtual TrackSearchRequest fillSearchRequest()
		{
			TrackSearchRequest req = mTourSearchSettings.getSearchRequest();
			req.setSearchLocation(mCoordinate);
			req.mHasLicense = LicenseManager.me().isTourenserviceLicense();
			return req;
		}

		/// <summary>
		/// A null position is ignored; otherwise it becomes the new search coordinate before the
		/// search starts.
		/// </summary>
		public virtual void searchPosition(Coordinate pos)
		{
			if (pos != null)
			{
				mCoordinate = pos;
				search();
			}
		}

		/// <summary>
		/// Back from the results list returns to the form only when mIsShown is true. Otherwise the
		/// dialog is hidden and the shared results list is dropped, so the next initResultsList
		/// builds a new one. Any other command coming from the list acts on the selected row.
		/// </summary>
		public virtual void commandAction(Command c, Displayable d)
		{
			try
			{
				if (c == CMD_BACK)
				{
					if (d == TrackSearch.mThis.mResultsList && mIsShown)
					{
						GuiMaster.getDefaultDisplay().setCurrent(This);
					}
					else
					{
						hide();
						TrackSearch.mThis.mResultsList = null;
					}
					setTicker(null);
					storeChoiceSettings();
				}
				else if (c == CMD_SEARCH)
				{
					searchPosition(mCoordinate);
				}
				else if (c == CMD_NEW_SEARCH)
				{
					TrackSearch.askOnOffline();
				}
				else if (d == TrackSearch.mThis.mResultsList)
				{
					if (progressIsActive)
					{
						// click/enter on result list, only if ProgressBar is inactive
						return;
					}
					// An index of -1 means no row is selected.
					int idx = TrackSearch.mThis.mResultsList.getSelectedIndex();
					if (idx >= 0)
					{
						// The default select command loads and opens the tour; INFO and bookmark
						// run the same load with one of their flags set.
						bool addToBookMark = c == CMD_ADD_TO_BOOKMARKS;
						bool showInfo = c == CMD_INFO;
						loadTour(filledItems.elementAt(idx), addToBookMark, showInfo);
					}
				}
			}
			catch (System.Exception ex)
			{
				System.ExceptionEx.printStackTrace(ex);
			}
		}

		/// <summary>
		/// Turns location changes into new searches while the results widget is visible.
		/// </summary>
		public class LocationChangedListener : ObjectJava, IChangedListener<Coordinate>
		{
			public TrackSearchDialog dlg;

			public LocationChangedListener(TrackSearchDialog dlg)
			{
				this.dlg = dlg;
			}

			public virtual void OnChanged(Coordinate newValue)
			{
				if (TrackSearch.mThis != null && TrackSearch.mThis.mResultsList != null)
				{
					IWidget widget = TrackSearch.mThis.mResultsList.getWidget();
					// Only SearchCoordinate values trigger a search, and only while the widget's
					// visible mode is above zero. The search is posted through
					// GuiMaster.callSerially rather than started here.
					if (newValue is SearchCoordinate && widget != null && widget.getVisibleMode() > 0)
					{
						GuiMaster.callSerially(new SearchPositionRunnable(newValue, this));
					}
				}
			}

			/// <summary>
			/// Equality and both hash methods use only the constant name, so every instance of this
			/// listener compares equal to every other one and to any object whose ToString returns
			/// that name.
			/// </summary>
			public override bool Equals(object o)
			{
				return LocationListenerName.Equals(o.ToString());
			}

			public override int hashCode()
			{
				return System.ObjectEx.hashCode(LocationListenerName);
			}

			public override int GetHashCode()
			{
				return this.hashCode();
			}

			public override System.String ToString()
			{
				return LocationListenerName;
			}

			public class SearchPositionRunnable : Runnable
			{
				private Coordinate newValue;
				private LocationChangedListener This_xx_LocationChangedListener_0;

				public SearchPositionRunnable(Coordinate newValue, LocationChangedListener This_xx_LocationChangedListener_0)
				{
					this.newValue = newValue;
					this.This_xx_LocationChangedListener_0 = This_xx_LocationChangedListener_0;
				}

				/// <summary>
				/// Clears mIsShown so the finished search refreshes the list without switching
				/// screens; SearchToursTask.show sets the flag back to true.
				/// </summary>
				public virtual void run()
				{
					mIsShown = false;
					This_xx_LocationChangedListener_0.dlg.searchPosition(newValue);
				}
			}
		}

		public const string LocationListenerName = "SearchLoc";

		public class ToursWidgetList : RichList
		{
			private TrackSearchDialog This_xx_TrackSearchDialog_0;

			public ToursWidgetList(string p0, int p1, TrackSearchDialog This_xx_TrackSearchDialog_0)
				: base(p0, p1)
			{
				this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
			}

			/// <summary>
			/// On Added the listener is removed before it is added again, so a widget that is added
			/// a second time does not register it twice.
			/// </summary>
			public override void onWidgetStatusChanged(WidgetStatus newStatus)
			{
				if (newStatus == WidgetStatus.Added && This_xx_TrackSearchDialog_0.mChangedListener != null)
				{
					Application.getInstance().getLocationChangeNotifications().removeListener(This_xx_TrackSearchDialog_0.mChangedListener);
					Application.getInstance().getLocationChangeNotifications().addListener(This_xx_TrackSearchDialog_0.mChangedListener);
				}

				// Removing the widget unregisters the listener and hides the dialog.
				if (newStatus == WidgetStatus.Removed)
				{
					if (This_xx_TrackSearchDialog_0.mChangedListener != null)
					{
						Application.getInstance().getLocationChangeNotifications().removeListener(This_xx_TrackSearchDialog_0.mChangedListener);
						This_xx_TrackSearchDialog_0.hide();
					}
				}
			}

			public override string getWidgetId()
			{
				return "tourswidget";
			}

			public override string getIconName()
			{
				return "pager_toursearch.svg";
			}
		}

		/// <summary>
		/// Runs the search: init fetches the results into the static lastSearchResult and refreshes
		/// the search menu's checks, and show clears both tickers and then either displays the
		/// results or reports mErr.
		/// </summary>
		public class SearchToursTask : UITask
		{
			private TrackSearchRequest searchRequest;
			private TrackSearchDialog This_xx_TrackSearchDialog_0;

			public SearchToursTask(TrackSearchRequest searchRequest, TrackSearchDialog This_xx_TrackSearchDialog_0)
			{
				this.searchRequest = searchRequest;
				this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
			}

			public SearchToursTask(bool p0, TrackSearchRequest searchRequest, TrackSearchDialog This_xx_TrackSearchDialog_0)
				: base(p0)
			{
				this.searchRequest = searchRequest;
				this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
			}

			public override void init()
			{
				lastSearchResult = TourProvider.getInstance().getTracks(searchRequest);
				TrackSearch.mApp.getMenuManager().getSearchMenu().updateHiddenChecks();
			}

			public override void show()
			{
				This_xx_TrackSearchDialog_0.setCommandListener(This_xx_TrackSearchDialog_0.This);

				This_xx_TrackSearchDialog_0.This.setTicker(null);
				if (TrackSearch.mThis.mResultsList != null)
				{
					TrackSearch.mThis.mResultsList.setTicker(null);
				}
				// On success, showItems runs while mIsShown still holds the caller's value, so a
				// location-triggered search refreshes the list in place; only after that is the
				// flag set back to true.
				if (mErr == null)
				{
					This_xx_TrackSearchDialog_0.showItems(TrackSearchDialog.lastSearchResult);
					mIsShown = true;
				}
				else
				{
					// An InvalidFileVersionException also starts a reload of the net maps, which
					// asks the user first.
					if (mErr is InvalidFileVersionException)
					{
						Application.getInstance().reloadNetMapsGui(new ReloadMapsParams().setAskUser(true));
					}
					ExceptionEx.printStackTrace(mErr);
					// The logged text depends on whether the dialog was opened in online mode.
					if (This_xx_TrackSearchDialog_0.mOnlineMode == NET_MODE_ONLINE)
					{
						Log.logError(StringTable.mError_0159, mErr);
					}
					else
					{
						Log.logError(StringTable.mError_0160, mErr);
					}
				}
			}
		}

		/// <summary>
		/// Compares by track name only: the tour counts as opened when the open track has a
		/// non-null name equal to the tour track's name.
		/// </summary>
		public static bool isTourAlreadyOpened(TrackSearchContent trackContent)
		{
			Track curTrack = TrackSearch.mApp.getTrack().getOpenedTrackApp();
			return curTrack != null && curTrack.getName() != null && curTrack.getName().Equals(trackContent.mTrack.getName());
		}

		public static bool isNoneFreeTourWithoutLicense(TrackItem it)
		{
			return !it.isFreeTour() && !Permissions.getPERMISSION_MAP_LIC(0);
		}

		/// <summary>
		/// Null items are ignored. Each accepted load increments the open-tour counter as soon as
		/// the task is handed to Executor.
		/// </summary>
		public virtual void loadTour(TrackItem it, bool addToBookMark, bool showInfo)
		{
			TrackSearchDialog _this = this;
			if (it != null)
			{
				Executor.exec(new UITask__2(it, addToBookMark, showInfo, _this));
				ApemapAnalytics.values().mOpenTourCount += 1;
			}
		}

		/// <summary>
		/// Loads one selected tour: create starts the progress display, init fetches the content
		/// and then either bookmarks it or opens a covering map and the track, and show stops the
		/// progress display and handles errors.
		/// </summary>
		public class UITask__2 : UITask
		{
			private TrackItem it;
			private bool addToBookMark;
			private bool showInfo;
			private TrackSearchDialog This_xx_TrackSearchDialog_0;

			public UITask__2(TrackItem it, bool addToBookMark, bool showInfo, TrackSearchDialog This_xx_TrackSearchDialog_0)
			{
				this.it = it;
				this.addToBookMark = addToBookMark;
				this.showInfo = showInfo;
				this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
			}

			public UITask__2(bool p0, TrackItem it, bool addToBookMark, bool showInfo, TrackSearchDialog This_xx_TrackSearchDialog_0)
				: base(p0)
			{
				this.it = it;
				this.addToBookMark = addToBookMark;
				this.showInfo = showInfo;
				this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
			}

			/// <summary>
			/// A non-null title means loading is in progress, and progressIsActive then blocks row
			/// selection in commandAction. When phone flag 512 is set, the ticker goes on the given
			/// displayable; otherwise the global progress animation ticker is used.
			/// </summary>
			public virtual void setProgress(Displayable disp, System.String title)
			{
				This_xx_TrackSearchDialog_0.progressIsActive = title != null;

				if (PhoneInfo.getPhone().IsFlagSet(512))
				{
					if (title != null)
					{
						disp.setTicker(new Ticker(title));
					}
					else
					{
						disp.setTicker(null);
					}
				}
				else
				{
					if (title != null)
					{
						GuiMaster.startProgressAnimationTicker(true, title);
					}
					else
					{
						GuiMaster.startProgressAnimationTicker(false, null);
					}
				}
			}

			public override void create()
			{
				setProgress(TrackSearch.mThis.mResultsList, StringTable.mLoadTour);
			}

			public override void init()
			{
				TrackSearchContent trackContent = TourProvider.getInstance().getContent(it);
				if (trackContent == null)
				{
					throw new System.Exception("Load Failed!");
				}
				// The track opens in full widget mode when info was requested, when the list is
				// already in full mode, when the tour is paid and the user has no license, or when
				// a track with the same name is already open.
				bool fullWidgetMode = showInfo || TrackSearch.mThis.mResultsList.isWidgetModeFull() || TrackSearchDialog.isNoneFreeTourWithoutLicense(it) || TrackSearchDialog.isTourAlreadyOpened(trackContent);

				// Bookmarking stores only the tour's directory and skips opening any map or track.
				if (addToBookMark)
				{
					new HistoryFolderUtil(Application.getInstance().getBookmarkManager()).addBookmarkToFolder(new TrackItem(trackContent.mTrack.getDirectory()));
				}
				else
				{
					Coordinate pos = trackContent.mTrack.getTrackPoint(0);

					bool mapIsAlreadyOpen = false;

					// The type index from the list item overrides the loaded track's own value.
					trackContent.mTrack.mTypeIdx = it.mTypeIdx;

					// If the user has canceled the progress animation, nothing is opened and the
					// task ends without an error.
					if (!GuiMaster.isProgressAnimationCanceled())
					{
						MapDescriptorBase mapParam = null;

						// Maps are tried in this order. First comes the opened map, if it contains
						// the start point; mapParam then stays null and no map is reopened. Next
						// comes a map found for the track's bounding box, and last the first map
						// from MapAtlas.getMaps(3) that the start point filter keeps.
						MapDescriptor curOpenedMap = TrackSearch.mApp.getMap().getOpenedMapZoom();
						if (curOpenedMap != null && curOpenedMap.containsLocation(pos))
						{
							mapIsAlreadyOpen = true;
						}

						if (! mapIsAlreadyOpen)
						{
							MapLoader.MapEntry mapEntry = MapLoader.findMap(trackContent.mTrack.getTopLeft(), trackContent.mTrack.getBottomRight());
							if (mapEntry != null)
							{
								mapParam = MapLoader.getAtlasNet(mapEntry);
								if (mapParam != null)
								{
									mapIsAlreadyOpen = true;
								}
							}
							if (! mapIsAlreadyOpen)
							{
								MapDescriptorBase[] maps = MapAtlas.filterMaps(MapAtlas.getMaps(3), pos);
								if (maps != null && maps.Length > 0)
								{
									mapParam = maps[0];
									if (mapParam != null)
									{
										mapIsAlreadyOpen = true;
									}
								}
							}
						}

						// When no map is found, the load stops with the no-map message, and show
						// then logs that message.
						if (! mapIsAlreadyOpen)
						{
							throw new System.Exception(StringTable.mNoMapFound);
						}

						// The current track is closed before any map is opened, and the new track
						// is opened after the map.
						Application.getInstance().getTrack().closeTrackApp();

						if (mapParam != null)
						{
							pelvabex.apps.common.Application.getInstance().openMap(mapParam, pelvabex.map.MapLayerState.fromLocation(pos), pelvabex.map.IMapLayerImpl.EMapType.MAP_TYPE_2D);
						}

						// Waits 50 ms before opening the track; an interruption of the wait is
						// ignored.
						try
						{
							java.lang.Thread.sleep(50);
						}
						catch (System.Exception)
						{}
						trackContent.mTrack.setPrintName(it.mName);
						TrackSearch.mApp.getTrack().openTrackApp(trackContent.mTrack, fullWidgetMode, OpenTrackReason.ByUserDirectly);
						GuiMaster.startProgressAnimationTicker(false, null);
						GuiMaster.This.mLayerCanvas.repaint();
					}
				}
			}

			/// <summary>
			/// The progress display is stopped first in every case. An IOException offers a retry
			/// dialog and returns early, which skips the iPhone hide; other errors are only logged.
			/// </summary>
			public override void show()
			{
				setProgress(TrackSearch.mThis.mResultsList, null);

				if (mErr != null)
				{
					Log.logErrorNoUi(StringTable.mError_0162, mErr);
					ExceptionEx.printStackTrace(mErr);

					if (mErr is java.io.IOException)
					{
						AlertBox.showYesNo(StringTable.mChoiceConnectErr, StringTable.mChoiceConnectErrDetails, new CommandListener__1(this, This_xx_TrackSearchDialog_0));
						return;
					}
				}

				if (valderen.platform.Platform.Instance.isIphone())
				{
					This_xx_TrackSearchDialog_0.hide();
				}
			}

			/// <summary>
			/// Handles the retry dialog: the search dialog is hidden for either answer, and Yes
			/// runs the same load task again.
			/// </summary>
			public class CommandListener__1 : CommandListener
			{
				private UITask ui;
				private TrackSearchDialog This_xx_TrackSearchDialog_0;

				public CommandListener__1(UITask ui, TrackSearchDialog This_xx_TrackSearchDialog_0)
				{
					this.ui = ui;
					this.This_xx_TrackSearchDialog_0 = This_xx_TrackSearchDialog_0;
				}

				public virtual void commandAction(Command c, Displayable d)
				{
					This_xx_TrackSearchDialog_0.hide();
					if (c == AlertBox.YES)
					{
						Executor.exec(ui);
					}
				}
			}
		}
	}
}
