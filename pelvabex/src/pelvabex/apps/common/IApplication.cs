/*
 * Declares the central application object through which the rest of the program reaches its
 * subsystems: map, GPS, tracks, POIs, NMS messaging, menus, history, bookmarks, accounts and event
 * notification. It extends Runnable, so it exposes a run method, and also IApplicationContext.
 * Most members either return a subsystem interface declared alongside it or open a dialog. The
 * rest control the lifecycle, such as exit, saving the state, and opening or closing GPS, or map
 * directory names and paths.
 */
using java.lang;
using javax.microedition.midlet;
using shared.valderen.appcmd;
using shared.valderen.location;
using shared.valderen.util;
using shared.valderen.util.notification;
using shared.valderen.web;
using pelvabex.apps.common.events;
using pelvabex.authentication;
using pelvabex.history;
using pelvabex.license;
using pelvabex.map;
using pelvabex.map.command;
using pelvabex.map.descriptor;
using pelvabex.nms;
using pelvabex.util;
using Runnable = java.lang.Runnable;

namespace pelvabex.apps.common {
    public interface IApplication : Runnable, IApplicationContext {
        /// <summary>
        /// Takes an ExecutorId, the same selector type that IApplicationEventManager.addListener
        /// accepts, together with the Runnable to be executed.
        /// </summary>
        void executeWhenAppIsReady(Runnable runnable, ExecutorId executorId);

        string getDirectory(string diretory_name);

        string getApeDirectory(string diretory_name);

        void recycle(string filename);

        string getPathNoRoot(string path);

        void requestCloseAllOpenedFiles();

        void exitApplication(bool storeFinal);


        MIDlet getMidlet();

        void simulateIncomingUrl(ReceivedUrl url);

        INms getNms();

        bool isNmsSupported();


        IMap getMap();

        IMapCommands getMapCommands();

        IGui getGui();

        bool openMap(MapDescriptorBase map, MapLayerState state, IMapLayerImpl.EMapType map_type);

        bool openMapByContentId(byte[] mapContentId);

        void closeMap();

        void reloadNetMapsGui(ReloadMapsParams params2);


        void openGPS();


        bool hasGPS();


        bool hasGPSPos();


        void closeGPS();


        void closeGPSDelayed();


        bool hasNetworkConnection();


        ITrackManagement getTrack();


        IProvider getProvider();


        IPoi getPois();


        IinfoPane getInfoPane();

        void reactivateAppIfNotLeftWithHomeButton();

        /// <summary>
        /// Listeners registered here are IChangedListener&lt;Coordinate&gt;, so OnChanged receives
        /// a Coordinate.
        /// </summary>
        INotificationManager<Coordinate> getLocationChangeNotifications();

        IApplicationEventManager getApplicationEventManager();

        void setInfoText(string txt);

        IMenuManager getMenuManager();

        /// <summary>
        /// History and bookmarks share the IHistoryManager type and come from separate getters.
        /// </summary>
        IHistoryManager getHistoryManager();

        IHistoryManager getBookmarkManager();

        ApplicationState getApplicationState();

        void saveApplicationState();
        IAppCommandManager getAppCommandManager();

        FirstStartAfterUpdateEvent getWasStartedAfterUpdateEvent();

        string getMidletProperty(string prop_name);

        int getPluginSupport();

        void requestExitApplication();

        void showHelpDialog();

        void showGpsDialog();

        void showLocationSearchDialog();

        void showNmsDialog();

        void showNmsSendDialog(NMS nms, bool addPosition);

        void showSetDestinationPointDialog();

        void showDownloadMapsFullDialog(string atlasName, IAction0 dialogHiddenAction);

        void showStoreTrackDialog();

        void showDownloadLocationsDialog();

        void beginDownloadMap();

        void beginDeleteMap();

        int getUpdateCount();

        IAccountManager getAccouterManager();
    }
}
