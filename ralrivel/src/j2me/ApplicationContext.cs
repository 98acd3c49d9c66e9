using System;
using System.IO;

using j2me;

using shared.valderen.appcmd;
using shared.valderen.io;
using shared.valderen.location;
using shared.valderen.mainmenu;
using shared.valderen.mapobject;
using shared.valderen.microedition.io;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.util.notification;
using shared.valderen.web;

using amgui.settings;
using amgui.sync;

using valderen;


using pelvabex.apps.common;
using pelvabex.apps.common.events;
using pelvabex.authentication;
using pelvabex.authentication.impl;
using pelvabex.gui;
using pelvabex.history;
using pelvabex.map;
using pelvabex.map.descriptor;
using pelvabex.nms;
using pelvabex.util;
using pelvabex.io;

using dradevex;
using dradevex.gui;

using javax.microedition.io.file;
using javax.microedition.midlet;
using java.lang;

namespace j2me {
    /// <summary>
    /// One object acts as the application, its context, the POI source and the directory-path
    /// provider, which is why getPois hands back this same instance.
    /// </summary>
    public class J2meApplicationContext : MIDlet, IApplication, Runnable, IApplicationContext, IAbsoluteDirectoryPathProvider, IPoi {
        /// <summary>
        /// Must run before get() or Application.getInstance() is used. It also sets the file-system
        /// default root to the local root folder as a plain path, not a URL.
        /// </summary>
        public static void init()
        {
            // Registering first means get() already returns this instance during the remaining
            // setup steps.
            Application.setInstance(new J2meApplicationContext());
            FileSystemRegistry.DefaultRoot = getRoot();
            Executor.initStatic();

            // Called only for its side effect; the returned display is discarded.
            pelvabex.gui.GuiMaster.getDefaultDisplay();
            // Routes the phone-side log handlers to dradevex.Log. The third handler passes only the
            // message to logErrorUi and drops the exception object.
            valderen.J2MeLog.setup(
                (msg) => dradevex.Log.println(msg),
                (msg) => dradevex.Log.logErrorNoUi(msg),
                (msg, ex) =>
                {
                    dradevex.Log.logErrorUi(msg);
                },
                (msg) => dradevex.Log.println(msg));
        }

        #region sync

        /// <summary>
        /// A second call finds the connector already set and returns, so at most one connector is
        /// ever started per context.
        /// </summary>
        public void startFileSync()
        {
            if (fileSyncConnector != null)
            {
                return;
            }
			fileSyncConnector = new FileSyncConnector(this);
        	fileSyncConnector.start();
        }

        #endregion

        ItemStateStorage itemStateStorage = null;
        public ItemStateStorage getItemStateStorage() {
            if (itemStateStorage == null)
            {
                itemStateStorage = new ItemStateStorageDirectory(FileIo.combinePath(toUrl(getRoot()), "settings"));
            }
            return itemStateStorage;
        }

        /// <summary>
        /// Because of the as cast, this yields null when init() has not run or when another kind of
        /// Application was registered.
        /// </summary>
        public static J2meApplicationContext get()
        {
            return Application.getInstance() as J2meApplicationContext;
        }

        private readonly J2MeMenuManager menuManager = new J2MeMenuManager();
        /// <summary>
        /// Built from the same root path that getRoot uses, but this line does not create the
        /// folder.
        /// </summary>
        private DirectoryManager mDirectoryManager = new DirectoryManager(System.IO.Path.Combine(ApemapDirectories.Pc.Working.Dir, "root"), null, null);
        private pelvabex.apps.common.events.ApplicationEventManager eventManager = new pelvabex.apps.common.events.ApplicationEventManager();

        public J2meApplicationContext()
        {
            
        }

        /// <summary>
        /// Creates the folder, including any missing parents, when it is absent, and then converts
        /// it, so the returned URL always points at an existing folder.
        /// </summary>
        public static string toUrlDir(string dir)
        {
            if (!System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
            return toUrl(dir);
        }

        public static string toUrl(string fileOrDir)
        {
            return "file:///" + fileOrDir.Replace('\\', '/');
        }
        
        /// <summary>
        /// Returns a plain file-system path, not a URL, and creates the folder if it is missing.
        /// Any failure is rethrown with the attempted path in the message and the original
        /// exception as the inner one.
        /// </summary>
        public static string getRoot()
        {
            string root = null;
            try
            {
                root = System.IO.Path.Combine(ApemapDirectories.Pc.Working.Dir, "root");
                if (!System.IO.Directory.Exists(root))
                {
                    System.IO.Directory.CreateDirectory(root);
                }
                return root;
            }
            catch (System.Exception ex)
            {
                // root is still null in this message when Combine itself threw, for example when
                // the working directory is null.
                throw new System.Exception("getRoot(\"" + root + "\")", ex);
            }
        }

        /// <summary>
        /// Three cases: "tracks" maps to the working track folder, which is not created here; "app"
        /// maps to root itself; any other name becomes a subfolder of root, created if absent.
        /// Names are compared case-sensitively, so "Tracks" becomes root\Tracks.
        /// </summary>
        public string getDirectory(string diretory_name)
        {
            if (diretory_name == "tracks")
            {
                return toUrl(ApemapDirectories.Pc.Working.TrackDir);
            }
            else if (diretory_name == "app")
            {
                return J2meApplicationContext.toUrlDir(getRoot());
            }
            return toUrlDir(System.IO.Path.Combine(getRoot(), diretory_name));
        }

        public void exitApplication(bool storeFinal)
        {
            throw new NotImplementedException();
        }

        public MIDlet getMidlet()
        {
            return this;
        }

        public INms getNms()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Map and track access both go through the map view of the main window, Ralrivel.me(), so it must
        /// exist before either is called.
        /// </summary>
        public IMap getMap()
        {
            return Ralrivel.me().getMapView();
        }

        /// <summary>
        /// Turns the point into a layer state with MapLayerState.fromLocation and forwards to the
        /// state-based overload below.
        /// </summary>
        public bool openMap(MapDescriptorBase map, shared.valderen.location.Coordinate point, IMapLayerImpl.EMapType mapType)
        {
            return openMap(map, MapLayerState.fromLocation(point), mapType);
        }

        public void closeMap()
        {
            throw new NotImplementedException();
        }

        public void reloadNetMapsGui(bool askUser)
        {
            throw new NotImplementedException();
        }

        public void openGPS()
        {
            throw new NotImplementedException();
        }

        public bool hasGPS()
        {
            throw new NotImplementedException();
        }

        public void closeGPS()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The same map view object also acts as the track management, so this depends on the main
        /// window in the same way as getMap.
        /// </summary>
        public ITrackManagement getTrack()
        {
            return Ralrivel.me().getMapView();
        }

        /// <summary>
        /// The core's location provider; a desktop computer has no position source, so it
        /// only keeps the listeners and timers the map layer registers.
        /// </summary>
        public IProvider getProvider()
        {
            return pelvabex.location.LocationProvider.getInstance();
        }

        public IPoi getPois()
        {
            return this;
        }

        /// <summary>
        /// Casts the map view's GUI to GuiLayer, so an InvalidCastException follows if that GUI is
        /// any other IGui implementation.
        /// </summary>
        public pelvabex.apps.common.IinfoPane getInfoPane()
        {
            return ((pelvabex.map.GuiLayer)getGui()).mInfoPane;
        }

        public void setInfoText(string txt)
        {
            throw new NotImplementedException();
        }

        public IMenuManager getMenuManager()
        {
            return menuManager;
        }

        public void registerAppCommand(IAppCommand cmd)
        {
            throw new NotImplementedException();
        }

        public int getAppCommandCount()
        {
            throw new NotImplementedException();
        }

        public IAppCommand getAppCommand(int nr)
        {
            throw new NotImplementedException();
        }

        public IAppCommand findAppCommand(int cmd_id)
        {
            throw new NotImplementedException();
        }

        public void registerComponent(string component_name, object component)
        {
            throw new NotImplementedException();
        }

        public object findComponent(string component_name)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Only the exact name "Net" is known and answers the string "true". Every other name,
        /// including "net", gives null.
        /// </summary>
        public string getMidletProperty(string prop_name)
        {
            if (prop_name == "Net")
            {
                return "true";
            }
            return null;
        }

        public int getPluginSupport()
        {
            throw new NotImplementedException();
        }

        public void run()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The layer over the map of the main window's map view.
        /// </summary>
        public IGui getGui()
        {
            return Ralrivel.me().getMapView().getGui();
        }

        public bool openMap(MapDescriptorBase map, shared.valderen.location.Coordinate point, bool show3d)
        {
            throw new NotImplementedException();
        }

        public bool hasGPSPos()
        {
            throw new NotImplementedException();
        }

        public string getPathNoRoot(string path)
        {
            throw new NotImplementedException();
        }


        public override void destroyApp(bool unconditional)
        {
            throw new NotImplementedException();
        }

        public override void startApp()
        {
            throw new NotImplementedException();
        }

        public override void pauseApp()
        {
            throw new NotImplementedException();
        }

        public void closeMap3D()
        {
            throw new NotImplementedException();
        }

        public IAppCommandManager getAppCommandManager()
        {
            return null;
        }

        public void storePoi(Poi wp, Runnable guiCallback)
        {
            throw new NotImplementedException();
        }

        public void removePoi(Poi wp, Runnable guiCallback)
        {
            throw new NotImplementedException();
        }

        public void addPoiGui(Runnable whenFinished)
        {
            throw new NotImplementedException();
        }

        public void enforceReloadPois()
        {
            
        }

        PoiCollection IPoi.getPois()
        {
            throw new NotImplementedException();
        }

        public PoiCollection getLastPois()
        {
            throw new NotImplementedException();
        }

        public bool requestShowWaypoint(TrackPoint wp)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The desktop shows every map in the 2D map view of the main window.
        /// </summary>
        public bool openMap(MapDescriptorBase map, MapLayerState state, IMapLayerImpl.EMapType map_type)
        {
            // map_type is not passed on, and the map view's result is returned unchanged.
            return Ralrivel.me().getMapView().openMap(map, state);
        }

        /// <summary>
        /// Each call builds a new default state. saveApplicationState below stores nothing, so
        /// changes made to the returned object are not kept.
        /// </summary>
        public ApplicationState getApplicationState()
        {
            return new ApplicationState();
        }

        public void saveApplicationState()
        {
            
        }


        public INotificationManager<shared.valderen.location.Coordinate> getLocationChangeNotifications()
        {
            throw new NotImplementedException();
        }


        public bool requestShowWaypoint(Poi poi)
        {
            throw new NotImplementedException();
        }

        public FirstStartAfterUpdateEvent getWasStartedAfterUpdateEvent()
        {
            return null;
        }

        /// <summary>
        /// The desktop context always reports itself as running.
        /// </summary>
        public bool isPaused()
        {
            return false;
        }

        public void reactivateAppIfNotLeftWithHomeButton()
        {
            
        }

        
        /// <summary>
        /// Maps cannot be opened by content id here; the call always answers false.
        /// </summary>
        public bool openMapByContentId(byte[] mapContentId)
        {
            return false;
        }

        public void closeGPSDelayed()
        {
            
        }

        /// <summary>
        /// Filled on the first call to getAccouterManager and reused afterwards.
        /// </summary>
        private IAccountManager accountManager;
        /// <summary>
        /// Set once by startFileSync and never cleared, so a later startFileSync call does nothing.
        /// </summary>
        private FileSyncConnector fileSyncConnector;
        public bool isNmsSupported()
        {
            throw new NotImplementedException();
        }

        public void requestExitApplication()
        {
            throw new NotImplementedException();
        }

        public void showHelpDialog()
        {
            throw new NotImplementedException();
        }

        public void showGpsDialog()
        {
            throw new NotImplementedException();
        }

        public void showLocationSearchDialog()
        {
            throw new NotImplementedException();
        }

        public void showNmsDialog()
        {
            throw new NotImplementedException();
        }

        public void showNmsSendDialog(pelvabex.nms.NMS nms, bool addPosition)
        {
            throw new NotImplementedException();
        }

        public void showSetDestinationPointDialog()
        {
            throw new NotImplementedException();
        }

        public void showStoreTrackDialog()
        {
            throw new NotImplementedException();
        }

        public void showDownloadLocationsDialog()
        {
            throw new NotImplementedException();
        }

        public void beginDownloadMap()
        {
            throw new NotImplementedException();
        }

        public void beginDeleteMap()
        {
            throw new NotImplementedException();
        }

        public pelvabex.history.IHistoryManager getHistoryManager()
        {
            throw new NotImplementedException();
        }

        public pelvabex.history.IHistoryManager getBookmarkManager()
        {
            throw new NotImplementedException();
        }

        public void simulateIncomingUrl(ReceivedUrl url)
        {
            
        }

        public IMapCommands getMapCommands()
        {
            return null;
        }

        public void showDownloadMapsFullDialog(string atlasName, IAction0 dialogHiddenAction)
        {
            
        }

        public int getUpdateCount()
        {
            return 0;
        }

        public string getApeDirectory(string diretory_name)
        {
            return null;
        }

        public void requestCloseAllOpenedFiles()
        {
            
        }

        /// <summary>
        /// Moves the file into the "recyle" folder that getDirectory creates under root, adding a
        /// millisecond timestamp before the extension. For example, track at time 1700000000000
        /// becomes track-1700000000000 followed by the extension from getExt. Two recycles of one
        /// name within the same millisecond would pick the same target.
        /// </summary>
        public void recycle(string filename)
        {
            try
            {
                // The folder is looked up through the global Application instance rather than
                // through this object.
                FileIo.rename(filename, FileIo.combinePath(Application.getInstance().getDirectory("recyle"), FileIo.getFileFromPathNoExt(filename) + "-" + SystemJava.currentTimeMillis() + FileIo.getExt(filename)));
            }
            catch (System.Exception ex)
            {
                // Failures are logged without UI and swallowed, so the caller is never told that
                // the file stayed where it was.
                shared.valderen.util.Log.logErrorNoUi("Recycle failed " + filename + " / " + ex.getMessage(), ex);
            }
        }

        public IApplicationEventManager getApplicationEventManager()
        {
            return eventManager;
        }

        /// <summary>
        /// The first call also forces creation of the settings storage, because the account manager
        /// is built on it.
        /// </summary>
        public IAccountManager getAccouterManager()
        {
            if (accountManager == null)
            {
                accountManager = new AccountManagerImpl(getItemStateStorage());
            }
            return accountManager;
        }

        /// <summary>
        /// Runs the task at once and synchronously on the caller's thread; executorId is not used.
        /// </summary>
        public void executeWhenAppIsReady(Runnable runnable, ExecutorId executorId)
        {
            runnable.run();
        }
        
        public void reloadNetMapsGui(ReloadMapsParams params2)
        {
        }

        /// <summary>
        /// No check is made; a connection is always reported.
        /// </summary>
        public bool hasNetworkConnection()
        {
            return true;
        }
    }

    #region Helper classes

    /// <summary>
    /// The six submenus are created together with the manager, and each getter returns the same
    /// instance every time, so items added through one call are visible through later calls.
    /// </summary>
    public class J2MeMenuManager : IMenuManager
    {
        public ISubMenu getHomeMenu()
        {
            return homeMenu;
        }

        public ISubMenu getPropertyMenu()
        {
            return propertyMenu;
        }

        public ISubMenu getSearchMenu()
        {
            return searchMenu;
        }

        public ISubMenu getTrackMenu()
        {
            return trackMenu;
        }

        public ISubMenu getWpMenu()
        {
            return wpMenu;
        }

        public ISubMenu getStartMenu()
        {
            return startMenu;
        }

        private readonly J2MeSubMenu homeMenu = new J2MeSubMenu(),
                                     propertyMenu = new J2MeSubMenu(),
                                     searchMenu = new J2MeSubMenu(),
                                     trackMenu = new J2MeSubMenu(),
                                     wpMenu = new J2MeSubMenu(),
                                     startMenu = new J2MeSubMenu();
    }

    /// <summary>
    /// Keeps items in insertion order. The rebuild flag of addItem and the rebuild() method have no
    /// effect.
    /// </summary>
    public class J2MeSubMenu : ISubMenu
    {
        private VectorNS<ISubMenuItem> items = new VectorNS<ISubMenuItem>();

        /// <summary>
        /// Each call wraps the definition in a new item, even if the same definition was added
        /// before, so duplicates are counted twice.
        /// </summary>
        public ISubMenuItem addItem(shared.valderen.mainmenu.MenuItemDef item, bool rebuild)
        {
            J2MeSubMenuItem subMenuItem = new J2MeSubMenuItem(item);
            items.add(subMenuItem);
            return subMenuItem;
        }

        public void removeAll()
        {
            items.clear();
        }

        public int getItemCount()
        {
            return items.size();
        }

        public void updateHiddenChecks()
        {
        }

        /// <summary>
        /// Returns the live list rather than a copy, so a caller that changes it changes the menu.
        /// </summary>
        public VectorNS<ISubMenuItem> getItems()
        {
            return items;
        }

        public void rebuild()
        {
        }
    }

    /// <summary>
    /// Keeps only the definition. Hidden state, extra commands and the list item are not stored, so
    /// isHidden always answers false and getListItem always answers null.
    /// </summary>
    public class J2MeSubMenuItem : ISubMenuItem
    {
        private shared.valderen.mainmenu.MenuItemDef menuItemDef;

        public J2MeSubMenuItem(shared.valderen.mainmenu.MenuItemDef menuItemDef)
        {
            this.menuItemDef = menuItemDef;
        }

        public void setHidden(bool f)
        {
        }

        public bool isHidden()
        {
            return false;
        }

        public void addCommand(shared.valderen.mainmenu.MenuItemDef command)
        {
        }

        public shared.valderen.mainmenu.MenuItemDef getMenuItemDef()
        {
            return menuItemDef;
        }

        public ListItem getListItem()
        {
            return null;
        }

        public void setListItem(ListItem item)
        {
        }
    }

    #endregion

}
