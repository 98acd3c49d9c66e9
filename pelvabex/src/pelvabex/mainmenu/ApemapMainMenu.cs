/*
 * Builds the application's main menu from fixed menu item definitions and routes the user's
 * selections back to the application. The constructor creates every definition and attaches
 * visibility checks. It then adds the home, search, store, track and waypoint submenus to the
 * given IMainMenu, plus the NMS submenu when the platform supports it. Each added submenu is
 * wrapped so that every item gets two extra commands and has its app command registered.
 * Selections arrive in onMenuItemSelected, which tries one handler per submenu by comparing the
 * selected object to the stored definitions by reference, and then handles the per-item extra
 * commands. The NMS submenu is filled later by initNmsMenu, which loads templates in a task and
 * rebuilds the submenu from them.
 */
using System;
using App = pelvabex.apps.common.Application;
using TrackSearchDialog = pelvabex.plugins.TrackSearch.TrackSearchDialog;
using IncompleteDownloadUtil = pelvabex.download.IncompleteDownloadUtil;
using NMS = pelvabex.nms.NMS;
#region

using pelvabex.apps.common;
using pelvabex.apps.navBrowser;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.mainmenu;
using shared.valderen.lang;
using shared.valderen.appcmd;
using shared.valderen.util;
using shared.valderen.io;
using javax.microedition.lcdui;
using valderen.platform;
using shared.valderen.track;
using pelvabex.track.operation;

#endregion

namespace pelvabex.mainmenu
{
    using shared.valderen.util;

    public class ApemapMainMenu : java.lang.ObjectJava, IMenuManager, IMenuCallback
    {
        /// <summary>
        /// Collects only the definitions made through create(HelpInfo); the six top-level
        /// definitions made with create(name, icon) are not added here.
        /// </summary>
        public VectorNS<MenuItemDef> mDefs;

        //! built in actions
        public MenuItemDef mHomeMenuItemDef;
        public MenuItemDef mSearchItemDef;
        public MenuItemDef mStoreMenuItemDef;
        public MenuItemDef mTrackMenuItemDef;
        public MenuItemDef mWpMenuItemDef;
        public MenuItemDef mNmsMenuItemDef;

        /// <summary>
        /// Every handle*Actions method compares the selected object with these fields by reference,
        /// so each field must remain the same instance that was added to a submenu.
        /// </summary>
        public MenuItemDef CMD_GPS;

        public MenuItemDef CMD_MAPS;
        public MenuItemDef CMD_HELP;
        public MenuItemDef CMD_PROPERTIES;
        public MenuItemDef CMD_EXIT;

        public MenuItemDef CMD_DB;
        public MenuItemDef CMD_DB_RESULT;

        public MenuItemDef CMD_TRACK_OPEN;
        public MenuItemDef CMD_TRACK_DRAW;
        public MenuItemDef CMD_TRACK_RECORD;
        public MenuItemDef CMD_TRACK_OPERATIONS;
        public MenuItemDef CMD_TRACK_CLOSE;

        public MenuItemDef CMD_SET_DEST_PT;
        public MenuItemDef CMD_CLEAR_DEST_PT;
        public MenuItemDef CMD_ADD_PT;
        public MenuItemDef CMD_LIST_PT;

        public MenuItemDef CMD_STORE_MAP_WEB;
        public MenuItemDef CMD_STORE_MAP;
        public MenuItemDef CMD_DELETE_MAP;
        public MenuItemDef CMD_STORE_TRACK;
        public MenuItemDef CMD_STORE_LOCATIONS;
        public MenuItemDef CMD_STORE_INCOMPLETE_DOWNLOADS;

        public MenuItemDef CMD_NMS_SEND;
        public MenuItemDef CMD_NMS_MSGS;
        public MenuItemDef CMD_NMS_CREATE_SOS;

        public MenuItemDef CommandShowHotButton;
        public MenuItemDef CommandShowOnlineHelp;

        /// <summary>
        /// Filled by LoadNmsTemplatesTask.init and read back in its show; stays null until that
        /// task has loaded something.
        /// </summary>
        public NMS[] loadedNsm;

        /// <summary>
        /// Construction.
        /// </summary>
        private void InitInstanceFields()
        {
            //! built in actions
            mDefs = new VectorNS<MenuItemDef>();
            // Top-level entries get a text key, an icon and this class as callback, and are not
            // stored in mDefs.
            mHomeMenuItemDef = create("MENU", "home.svg");
            mSearchItemDef = create("SUCHE", "search_a.svg");
            mStoreMenuItemDef = create("SPEICHERN", "download.svg");
            mTrackMenuItemDef = create("TRACK", "track.svg");
            mWpMenuItemDef = create("WP", "wp.svg");
            mNmsMenuItemDef = create("NMS", "nms.svg");

            // Each command takes its text and help from a HelpInfo constant and is recorded in
            // mDefs by create(HelpInfo).
            CMD_GPS = create(HelpInfo.HelpDefault_Gps);
            // setHotDefaultVisibility returns the definition, so the call can be chained; the maps
            // command gets bottom-left as its default hot placement.
            CMD_MAPS = create(HelpInfo.HelpDefault_LayerSwitch).setHotDefaultVisibility(AppCommandVisibility.BottomLeft);
            CMD_HELP = create(HelpInfo.HelpDefault_Help);
            CMD_PROPERTIES = create(HelpInfo.HelpDefault_Properties);
            CMD_EXIT = create(HelpInfo.HelpDefault_Exit);

            CMD_DB = create(HelpInfo.HelpSearch_Location);
            CMD_DB_RESULT = create(HelpInfo.HelpSearch_LastSearch);


            CMD_TRACK_OPEN = create(HelpInfo.HelpTrack_OpenTrack);
            CMD_TRACK_DRAW = create(HelpInfo.HelpTrack_DrawTrack);
            CMD_TRACK_RECORD = create(HelpInfo.HelpTrack_StartRecord);
            CMD_TRACK_OPERATIONS = create(HelpInfo.HelpTrack_Operations);
            CMD_TRACK_CLOSE = create(HelpInfo.HelpTrack_CloseTrack);

            CMD_SET_DEST_PT = create(HelpInfo.HelpPois_SetDestPt);
            CMD_CLEAR_DEST_PT = create(HelpInfo.HelpPois_ClearDestPt);
            CMD_ADD_PT = create(HelpInfo.HelpPois_Add);
            CMD_LIST_PT = create(HelpInfo.HelpPois_ShowList);

            CMD_STORE_MAP_WEB = create(HelpInfo.HelpStoreOperations_StoreMapWeb);
            CMD_STORE_MAP = create(HelpInfo.HelpStoreOperations_StoreMapArea);
            CMD_DELETE_MAP = create(HelpInfo.HelpStoreOperations_DeleteMapArea);
            CMD_STORE_TRACK = create(HelpInfo.HelpStoreOperations_StoreMapTrack);
            CMD_STORE_LOCATIONS = create(HelpInfo.HelpStoreOperations_StoreLocations);
            CMD_STORE_INCOMPLETE_DOWNLOADS = create(HelpInfo.HelpStoreOperations_StoreIncompleteDownloads);


            CMD_NMS_SEND = create(HelpInfo.HelpNmsOperations_Send);
            CMD_NMS_MSGS = create(HelpInfo.HelpNmsOperations_Manage);
            CMD_NMS_CREATE_SOS = create(HelpInfo.HelpNmsOperations_CreateSos);

            // These two commands are attached to every submenu item by
            // AddItemCommandsPostProcessor and are recognized later in handleMenuItemActions by
            // reference; the hot-button command has no icon.
            CommandShowHotButton = create(StringTable.mAppCmdsTitle, null);
            CommandShowOnlineHelp = create(StringTable.mOnlineHelp, "help.svg");
        }

        /// <summary>
        /// Set by the constructor; onBeforeShow still checks it for null before writing the border
        /// text.
        /// </summary>
        public IMainMenu mMainMenu;

        public ISubMenu mHomeMenuItem;
        public ISubMenu mSearchItem;
        public ISubMenu mTrackMenuItem;
        public ISubMenu mWpMenuItem;
        /// <summary>
        /// Stays null unless the constructor added the NMS submenu, and initNmsMenu(NMS[]) returns
        /// early in that case.
        /// </summary>
        public ISubMenu mNmsMenuItem;

        public ISubMenu mStoreMenuItem;

        public ApemapMainMenu(IMainMenu menu)
        {
            // The definitions must exist before setupHiddenChecks and the addItem calls below use
            // them.
            InitInstanceFields();
            this.mMainMenu = menu;

            setupHiddenChecks();

            // Each submenu is filled with addItem(..., false), and rebuild is called once after
            // all of its items are in.
            mHomeMenuItem = addItem(menu, mHomeMenuItemDef);
            mHomeMenuItem.addItem(CMD_MAPS, false);
            mHomeMenuItem.addItem(CMD_GPS, false);
            mHomeMenuItem.addItem(CMD_PROPERTIES, false);
            mHomeMenuItem.addItem(CMD_HELP, false);

            // The exit command is left out when the phone reports flag 1024.
            if (!(PhoneInfo.getPhone().IsFlagSet(1024)))
            {
                mHomeMenuItem.addItem(CMD_EXIT, false);
            }

            mHomeMenuItem.rebuild();

            mSearchItem = addItem(menu, mSearchItemDef);
            mSearchItem.addItem(CMD_DB, false);
            mSearchItem.addItem(CMD_DB_RESULT, false);
            mSearchItem.rebuild();

            mStoreMenuItem = addItem(menu, mStoreMenuItemDef);
            mStoreMenuItem.addItem(CMD_STORE_MAP_WEB, false);

            mStoreMenuItem.addItem(CMD_STORE_MAP, false);
            mStoreMenuItem.addItem(CMD_DELETE_MAP, false);
            mStoreMenuItem.addItem(CMD_STORE_TRACK, false);
            mStoreMenuItem.addItem(CMD_STORE_LOCATIONS, false);
            mStoreMenuItem.addItem(CMD_STORE_INCOMPLETE_DOWNLOADS, false);
            mStoreMenuItem.rebuild();

            mTrackMenuItem = addItem(menu, mTrackMenuItemDef);
            mTrackMenuItem.addItem(CMD_TRACK_RECORD, false);
            mTrackMenuItem.addItem(CMD_TRACK_DRAW, false);
            mTrackMenuItem.addItem(CMD_TRACK_OPEN, false);
            mTrackMenuItem.addItem(CMD_TRACK_CLOSE, false);
            mTrackMenuItem.addItem(CMD_TRACK_OPERATIONS, false);
            mTrackMenuItem.rebuild();

            mWpMenuItem = addItem(menu, mWpMenuItemDef);
            mWpMenuItem.addItem(CMD_ADD_PT, false);
            mWpMenuItem.addItem(CMD_LIST_PT, false);
            mWpMenuItem.addItem(CMD_SET_DEST_PT, false);
            mWpMenuItem.addItem(CMD_CLEAR_DEST_PT, false);
            mWpMenuItem.rebuild();


            // No items are added here; the NMS submenu stays empty until initNmsMenu(NMS[]) fills
            // it.
            if ((!(Platform.Instance.isIphone())) && App.getInstance().isNmsSupported())
            {
                mNmsMenuItem = addItem(menu, mNmsMenuItemDef);
            }

            //! update additional info
            mWpMenuItem.updateHiddenChecks();
        }

        //! add like built in item
        public virtual ISubMenu addItem(IMainMenu mainMenu, MenuItemDef item)
        {
            // The adapter runs AddItemCommandsPostProcessor for each item added to the returned
            // submenu. That gives the item the hot-button and online-help commands and registers
            // its app command.
            return MainMenuUtil.createSubMenuAdapter(mainMenu.addItem(item), new AddItemCommandsPostProcessor(this));
        }

        /// <summary>
        /// Loads the NMS templates on the location-provider executor, then fills the NMS submenu in
        /// LoadNmsTemplatesTask.show; a failure to start the task is only logged.
        /// </summary>
        public virtual void initNmsMenu()
        {
            try
            {
                pelvabex.util.Executor.exec(new LoadNmsTemplatesTask(this), ExecutorId.LOCATION_PROVIDER);
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("NMS not found!", e);
            }
        }

        /// <summary>
        /// Rebuilds the NMS submenu from scratch: one item per template marked as emergency, then
        /// the generic send and manage commands. Example: three templates, one of them an
        /// emergency, give that one item plus send and manage, three items in all. With no
        /// emergency template, the generic create-SOS command takes the first place instead.
        /// </summary>
        public virtual void initNmsMenu(NMS[] nmsList)
        {
            if (mNmsMenuItem == null)
            {
                return;
            }

            mNmsMenuItem.removeAll();

            HelpInfo.HelpNmsOperations_CreateSos.cloneReset();
            for (int i = 0; i < nmsList.Length; i++)
            {
                NMS nms = nmsList[i];
                if (nms.isTemplate() && (nms.isEmergency()))
                {
                    // A null message becomes an empty string; the template's name and message go
                    // into a clone of the create-SOS help info.
                    HelpInfo clone = HelpInfo.HelpNmsOperations_CreateSos.clone(nmsList[i].getName(),
                                                                              nmsList[i].getMessage() != null
                                                                                  ? nmsList[i].getMessage()
                                                                                  : "");
                    // Each item carries its own SendNmsCallback, so selecting it opens the send
                    // dialog for that template rather than going through onMenuItemSelected.
                    mNmsMenuItem.addItem(
                        new MenuItemDef(clone, new SendNmsCallback(nms)), true);
                }
            }

            // Counts only the emergency items added by the loop, because removeAll emptied the
            // submenu first.
            if (mNmsMenuItem.getItemCount() == 0)
            {
                mNmsMenuItem.addItem(CMD_NMS_CREATE_SOS, false);
            }

            mNmsMenuItem.addItem(CMD_NMS_SEND, false);
            mNmsMenuItem.addItem(CMD_NMS_MSGS, false);
            mNmsMenuItem.rebuild();
        }

        /// <summary>
        /// Unlike create(HelpInfo), this overload does not add the definition to mDefs.
        /// </summary>
        public virtual MenuItemDef create(String name, String icon)
        {
            //! builtin items usually do not need a help info
            return new MenuItemDef(name, icon, this);
        }

        public virtual MenuItemDef create(HelpInfo helpInfo)
        {
            MenuItemDef ploy;
            ploy = new MenuItemDef(helpInfo, this);
            mDefs.add(ploy);

            return ploy;
        }


        /// <summary>
        /// Asks the definition for its app command under the given help info. When one exists, its
        /// registration is queued on the UI thread through NavBrowser once the app is ready. Any
        /// exception is logged without a dialog.
        /// </summary>
        public virtual void assignHelpInfoAndRegisterAppCommand(MenuItemDef itemDef, HelpInfo helpInfo)
        {
            try
            {
                IAppCommand cmd = itemDef.getAppCommand(helpInfo);
                if (cmd != null)
                {
                    NavBrowser.executeWhenAppIsReadyStatic(new RegisterAppCommandRunnable(cmd), MultiInputTrigger.UI_THREAD);
                }
            }
            catch (Exception e)
            {
                Log.logErrorNoUi("#assignHelpInfoAndRegisterAppCommand", e);
            }
        }


        /// <summary>
        /// default menu item for the home menu
        /// </summary>
        /// <returns></returns>
        public virtual ISubMenu getHomeMenu()
        {
            return mHomeMenuItem;
        }

        /// <summary>
        /// Builds a new property viewer on every call. If initializing the property manager throws,
        /// the error is logged and the viewer is still returned.
        /// </summary>
        public virtual ISubMenu getPropertyMenu()
        {
            PropertyViewerMe mler = new PropertyViewerMe();
            try
            {
                mler.initPropertyManager();
            }
            catch (Exception e)
            {
                Log.logError(StringTable.mError_0045, e);
            }
            return mler;
        }

        public virtual ISubMenu getSearchMenu()
        {
            return mSearchItem;
        }

        public virtual ISubMenu getTrackMenu()
        {
            return mTrackMenuItem;
        }

        public virtual ISubMenu getWpMenu()
        {
            return mWpMenuItem;
        }

        public virtual ISubMenu getStartMenu()
        {
            return StartMenu.getAdditionalStartMenuItems();
        }


        /// <summary>
        /// One HiddenWithoutOpenedTrack instance holds no state, so it is shared by the track
        /// operations and close commands. Set-destination is hidden while a track is open,
        /// clear-destination unless a single-point track is open, and last-result unless some
        /// search result exists.
        /// </summary>
        public virtual void setupHiddenChecks()
        {
            IHiddenChecker hideUnless = new HiddenWithoutOpenedTrack();

            CMD_DB_RESULT.setHiddenCheck(new HiddenWithoutSearchResult());
            CMD_TRACK_OPERATIONS.setHiddenCheck(hideUnless);
            CMD_TRACK_CLOSE.setHiddenCheck(hideUnless);
            CMD_SET_DEST_PT.setHiddenCheck(new HiddenWithOpenedTrack());
            CMD_CLEAR_DEST_PT.setHiddenCheck(new HiddenUnlessSinglePointTrack());
        }

        /// <summary>
        /// Property shall be called in the UI-Thread! (Crash with BB!)
        /// </summary>
        public virtual void showPropertyDialog()
        {
            // Loading and display both happen in ShowPropertyDialogTask, which creates its own
            // viewer.
            pelvabex.util.Executor.exec(new ShowPropertyDialogTask());
        }

        /// <summary>
        /// Handlers are tried in a fixed order, and the first one that returns true ends the chain.
        /// Anything unmatched, such as the per-item command tuples, reaches handleMenuItemActions.
        /// </summary>
        public virtual void onMenuItemSelected(Object item)
        {
            if (handleHomeMenuActions(item))
            {
                return;
            }

            if (handleSearchMenuActions(item))
            {
                return;
            }

            if (handleStoreMenuActions(item))
            {
                return;
            }

            if (handleTrackMenuActions(item))
            {
                return;
            }

            if (handleWpMenuActions(item))
            {
                return;
            }

            if (handleNmsActions(item))
            {
                return;
            }

            handleMenuItemActions(item);
        }


        /// <summary>
        /// Writes the build's version text onto the menu border each time the menu is about to
        /// show.
        /// </summary>
        public virtual void onBeforeShow()
        {
            if (mMainMenu != null)
            {
                mMainMenu.setBorderText(BuildInfo.getVersionsInfo());
            }
        }

        public virtual bool handleHomeMenuActions(Object item)
        {
            if (item == CMD_MAPS)
            {
                App.getInstance().getGui().showLayerSwitchDialog();
                return true;
            }
            else if (item == CMD_GPS)
            {
                App.getInstance().showGpsDialog();
                return true;
            }
            else if (item == CMD_PROPERTIES)
            {
                showPropertyDialog();
                return true;
            }
            else if (item == CMD_HELP)
            {
                App.getInstance().showHelpDialog();
                return true;
            }
            else if (item == CMD_EXIT)
            {
                App.getInstance().requestExitApplication();
                return true;
            }

            return false;
        }

        public virtual bool handleSearchMenuActions(Object item)
        {
            // Returns true even when no results list exists, so the selection is consumed with
            // nothing shown.
            if (item == CMD_DB_RESULT)
            {
                ListLegacy resultsList = pelvabex.location.LocationSearchDialogCrossPlatform.getResultsList();
                if (resultsList != null)
                {
                    GuiMaster.getDefaultDisplay().setCurrent(resultsList);
                }
                return true;
            }
            else if (item == CMD_DB)
            {
                App.getInstance().showLocationSearchDialog();
                return true;
            }

            return false;
        }

        public virtual bool handleStoreMenuActions(Object item)
        {
            // Every matched branch falls through to return true; only an unmatched item returns
            // false.
            if (item == CMD_STORE_MAP_WEB)
            {
                AlertBox.openUrl(ServerUrlManager.WikiPaketMaps);
            }
            else if (item == CMD_STORE_MAP)
            {
                App.getInstance().beginDownloadMap();
            }
            else if (item == CMD_DELETE_MAP)
            {
                App.getInstance().beginDeleteMap();
            }
            else if (item == CMD_STORE_TRACK)
            {
                App.getInstance().showStoreTrackDialog();
            }
            else if (item == CMD_STORE_LOCATIONS)
            {
                App.getInstance().showDownloadLocationsDialog();
            }
            else if (item == CMD_STORE_INCOMPLETE_DOWNLOADS)
            {
                IncompleteDownloadUtil.showIncompleteDownloads(App.getInstance(), false);
            }
            else
            {
                return false;
            }
            return true;
        }

        public virtual bool handleTrackMenuActions(Object item)
        {
            if (item == CMD_TRACK_OPEN)
            {
                App.getInstance().getTrack().openTrackGuiApp();
            }
            else if (item == CMD_TRACK_CLOSE)
            {
                App.getInstance().getTrack().closeTrackApp();
            }
            else if (item == CMD_TRACK_RECORD)
            {
                App.getInstance().getGui().showTrackRecordingWidget();
            }
            else if (item == CMD_TRACK_DRAW)
            {
                App.getInstance().getGui().requestEditOrDrawTrack();
            }
            else if (item == CMD_TRACK_OPERATIONS)
            {
                // The currently opened track is wrapped in TrackNameOrTrack and passed to the
                // track operations meant for the current-track menu.
                TrackOperationsUtil.showTrackOperations(App.getInstance(), TrackOperationVisibility.CurrentTrackMenu,
                                                        new TrackNameOrTrack(App.getInstance().getTrack().
                                                                                 getOpenedTrackApp()));
            } else {
                return false;
            }
            return true;
        }

        public virtual bool handleWpMenuActions(Object item)
        {
            if (item == CMD_SET_DEST_PT)
            {
                App.getInstance().showSetDestinationPointDialog();
            }
            else if (item == CMD_CLEAR_DEST_PT)
            {
                // Clearing the destination makes the same closeTrackApp call as CMD_TRACK_CLOSE;
                // the command is visible only while a single-point track is open.
                App.getInstance().getTrack().closeTrackApp();
            }
            else
            {
                return false;
            }
            return true;
        }

        public virtual bool handleNmsActions(Object item)
        {


            if (item == CMD_NMS_MSGS)
            {
                App.getInstance().showNmsDialog();
            }
            else if (item == CMD_NMS_CREATE_SOS)
            {
                // Create-SOS and send both open the send dialog without a preset message and
                // differ only in the boolean argument.
                App.getInstance().showNmsSendDialog(null, false);
            }
            else if (item == CMD_NMS_SEND)
            {
                App.getInstance().showNmsSendDialog(null, true);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Searches every registered app command and returns the first whose help info id matches.
        /// Returns null when the definition has no help info or nothing matches.
        /// </summary>
        public virtual IAppCommand findAppCommand(MenuItemDef itemDef)
        {
            HelpInfo hi = itemDef.getHelpInfo();
            if (hi != null)
            {
                foreach (IAppCommand apc in App.getInstance().getAppCommandManager().getAllAppCommands())
                {
                    if (apc.getHelpInfo().getId() == hi.getId())
                    {
                        return apc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Handles the two per-item commands, which arrive as a MenuItemDefTuple whose parent is
        /// the item and whose child is the command. Always returns false, and onMenuItemSelected
        /// ignores the result.
        /// </summary>
        public virtual bool handleMenuItemActions(Object item)
        {
            if (item is MenuItemDefTuple)
            {
                MenuItemDefTuple tt = (MenuItemDefTuple)item;
                if (tt.getChild() == CommandShowHotButton)
                {
                    try
                    {
                        // The hot-button command opens a view holding only the app command found
                        // for the parent item; nothing happens when none is registered.
                        IAppCommand cmd = findAppCommand(tt.getParent());
                        if (cmd != null)
                        {
                            new pelvabex.apps.common.AppCommandView(
                                new IAppCommand[]
                                    {
                                        cmd
                                    }, true).showDisplayable();
                        }
                    }
                    catch (Exception e)
                    {
                        Log.logErrorNoUi("Launch AppCmd failed!", e);
                    }
                }
                else if (tt.getChild() == CommandShowOnlineHelp)
                {
                    // Online help opens the help info's own URL, or a fixed wiki start page when
                    // it has none; items without help info do nothing.
                    if (tt.getParent().getHelpInfo() != null)
                    {
                        AlertBox.showIntent(tt.getParent().getHelpInfo().getInfoUrl() != null
                                                ? tt.getParent().getHelpInfo().getInfoUrl()
                                                : "http://maps-wiki.example/wiki/index.php/Hauptseite");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the enclosing menu so that every item added through addItem gets the menu's shared
        /// command instances, which handleMenuItemActions recognizes by reference.
        /// </summary>
        public class AddItemCommandsPostProcessor : ISubMenuItemPostProcessor
        {
            public AddItemCommandsPostProcessor(ApemapMainMenu enclosing)
            {
                InitBlock(enclosing);
            }

            private void InitBlock(ApemapMainMenu enclosing)
            {
                this.This_xx_ApemapMainMenu_0 = enclosing;
            }

            private ApemapMainMenu This_xx_ApemapMainMenu_0;

            public virtual void onAfterItemAdded(MenuItemDef itemDef, ISubMenuItem subMenuItem)
            {
                subMenuItem.addCommand(This_xx_ApemapMainMenu_0.CommandShowHotButton);
                subMenuItem.addCommand(This_xx_ApemapMainMenu_0.CommandShowOnlineHelp);

                This_xx_ApemapMainMenu_0.assignHelpInfoAndRegisterAppCommand(itemDef, itemDef.getHelpInfo());
            }
        }

        /// <summary>
        /// Splits NMS loading into two steps: init loads the templates into the shared loadedNsm
        /// field, and show builds the submenu only when that load returned a non-null list.
        /// </summary>
        public class LoadNmsTemplatesTask : UITask
        {
            public LoadNmsTemplatesTask(ApemapMainMenu enclosing)
            {
                InitBlock(enclosing);
            }

            private void InitBlock(ApemapMainMenu enclosing)
            {
                this.This_xx_ApemapMainMenu_0 = enclosing;
            }

            private ApemapMainMenu This_xx_ApemapMainMenu_0;

            public LoadNmsTemplatesTask(bool wait, ApemapMainMenu enclosing)
                : base(wait)
            {
                this.This_xx_ApemapMainMenu_0 = enclosing;
            }

            public override void init()
            {
                This_xx_ApemapMainMenu_0.loadedNsm = NMS.load(NMS.TYPE_TEMPLATE);
            }

            public override void show()
            {
                if (This_xx_ApemapMainMenu_0.loadedNsm != null)
                {
                    This_xx_ApemapMainMenu_0.initNmsMenu(This_xx_ApemapMainMenu_0.loadedNsm);
                }
            }
        }

        /// <summary>
        /// Holds one template; the context passed on selection is ignored, and the send dialog
        /// opens with that template.
        /// </summary>
        public class SendNmsCallback : IMenuCallback
        {
            public SendNmsCallback(NMS curNms)
            {
                InitBlock(curNms);
            }

            private void InitBlock(NMS curNms)
            {
                this.curNms = curNms;
            }

            private NMS curNms;

            public virtual void onMenuItemSelected(Object context)
            {
                App.getInstance().showNmsSendDialog(curNms, true);
            }
        }

        /// <summary>
        /// Queued by assignHelpInfoAndRegisterAppCommand; registration errors are caught and logged
        /// here, separately from the errors that method catches itself.
        /// </summary>
        public class RegisterAppCommandRunnable : java.lang.Runnable
        {
            public RegisterAppCommandRunnable(IAppCommand cmd)
            {
                InitBlock(cmd);
            }

            private void InitBlock(IAppCommand cmd)
            {
                this.cmd = cmd;
            }

            private IAppCommand cmd;

            public virtual void run()
            {
                try
                {
                    App.getInstance().getAppCommandManager().registerAppCommand(cmd);
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("#assignHelpInfoAndRegisterAppCommand-register", e);
                }
            }
        }

        public class HiddenWithoutOpenedTrack : IHiddenChecker
        {
            public virtual bool isHidden()
            {
                return App.getInstance().getTrack().getOpenedTrackApp() == null;
            }
        }

        /// <summary>
        /// Hidden only when both sources are empty: there is no location search results list and no
        /// last track search result.
        /// </summary>
        public class HiddenWithoutSearchResult : IHiddenChecker
        {
            public virtual bool isHidden()
            {
                return pelvabex.location.LocationSearchDialogCrossPlatform.getResultsList() == null && !TrackSearchDialog.hasLastSearchResult();
            }
        }

        public class HiddenWithOpenedTrack : IHiddenChecker
        {
            public virtual bool isHidden()
            {
                return App.getInstance().getTrack().getOpenedTrackApp() != null;
            }
        }

        /// <summary>
        /// Hidden when no track is open or when the open track is not a single point.
        /// </summary>
        public class HiddenUnlessSinglePointTrack : IHiddenChecker
        {
            public virtual bool isHidden()
            {
                Track trackApp = App.getInstance().getTrack().getOpenedTrackApp();
                return trackApp == null || !trackApp.isSinglePoint();
            }
        }

        /// <summary>
        /// Creates its own viewer at construction and initializes its property manager in init. In
        /// show, it displays the viewer only when mErr, inherited from UITask, is null, and
        /// otherwise logs that error.
        /// </summary>
        public class ShowPropertyDialogTask : UITask
        {
            public ShowPropertyDialogTask()
                : base()
            {
                InitBlock();
            }

            public PropertyViewerMe dlg;

            public ShowPropertyDialogTask(bool wait)
                : base(wait)
            {
                InitBlock();
            }

            private void InitBlock()
            {
                dlg = new PropertyViewerMe();
            }

            public override void init()
            {
                dlg.initPropertyManager();
            }

            public override void show()
            {
                if (mErr == null)
                {
                    dlg.showDisplayable();
                }
                else
                {
                    Log.logError(StringTable.mError_0045, mErr);
                }
            }
        }
    }
}
