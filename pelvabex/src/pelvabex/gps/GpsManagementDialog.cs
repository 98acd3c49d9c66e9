/*
 * Shows a list menu for managing the GPS connection and reacts to changes in the location
 * provider's state; subclasses supply the actual connect, disconnect, search and listener
 * operations. show(true) rebuilds the menu from isGpsConnected() and records each entry's index,
 * which commandAction compares with the selected index to choose an action. Long operations first
 * call showProgress, which swaps the list for a waiting item and sets mLockUI, then run as UITask
 * objects whose show() clears the lock again. A static field holds the most recently constructed
 * dialog, and the mHideOnce flag lets one later location update or task completion close the
 * dialog.
 */
using java.lang;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gps;
namespace pelvabex.gps
{
    public abstract class GpsManagementDialog : RichList, CommandListener, ILocationListener
    {
    /// <summary>
    /// member variables definition part
    /// attribute variables
    /// </summary>
    /// <summary>
    /// menu indices which are set inside show()
    /// </summary>
        public int mConnectIdx;
        public int mConnectEmuIdx;
        public int mDisconnectIdx;
        public int mSearchIdx;
        public int mWatchIdx;
    /// <summary>
    /// references to other classes
    /// </summary>
        public IApplication mApp;
    /// <summary>
    /// state variable: hide dialog inside locationUpdated() once
    /// </summary>
        public bool mHideOnce;
    /// <summary>
    /// state variable: a synchroneous operation is in progress: lock UI to avoid any user action
    /// </summary>
        public bool mLockUI;
    /// <summary>
    /// subdialogs
    /// </summary>
        public GpsWatchDialog mWatchDlg;
        /// <summary>
        /// Listener registered with the location provider in showDisplayable; the constructor sets
        /// it to the dialog itself, and a later instance uses it to unregister this one.
        /// </summary>
        public ILocationListener mGpsInfoListener;
        // command id constants
        public static Command mBackCommand = GuiMaster.BACK_CMD;
        /// <summary>
        /// Shared by all instances as the list's select command; commandAction tells it apart from
        /// every other command by reference.
        /// </summary>
        public static Command mSelCommand = new Command(StringTable.mSelect, Command.OK, 2);
        // singleton
        public static GpsManagementDialog This = null;
    /// <summary>
    /// initialize this object: setting all member variables
    /// </summary>
        private void initMembers()
        {
            // -1 marks an entry as absent from the menu until show(true) appends it and stores its
            // real index.
            this.mConnectIdx = this.mConnectEmuIdx = this.mDisconnectIdx = this.mSearchIdx = this.mWatchIdx = -1;
            this.mHideOnce = false;
            this.mLockUI = false;
            this.mWatchDlg = null;
            this.mGpsInfoListener = null;
        }
    /// <summary>
    /// constructor
    /// </summary>

        public GpsManagementDialog(IApplication app)
            : base(StringTable.mGpsManagementTitle, 1)
        {
            // initialize session state variables, initialized first
            this.initMembers();
            // When a dialog already exists, its listener is unregistered before the static field
            // is replaced, so the older dialog stops receiving location updates once this one
            // becomes the current instance.
            if (This != null)
            {
                this.removeLocationListener(This.mGpsInfoListener);
            }
            This = this;
            // handle arguments
            this.mApp = app;
            // handle commands
            this.addCommand(GpsManagementDialog.mBackCommand);
            this.setSelectCommand(GpsManagementDialog.mSelCommand);
            this.setCommandListener(this);
            // handle variables defaulted by non-null
            this.mGpsInfoListener = this;
        }
    /// <summary>
    /// provide singleton
    /// </summary>
    /// <returns></returns>

        public static GpsManagementDialog getInstance()
        {
            // Returns null before any dialog is constructed, and after initStatic() until the next
            // construction.
            return GpsManagementDialog.This;
        }
        public static void initStatic()       {
            // Only clears the reference; any listener the old dialog registered stays registered.
            GpsManagementDialog.This = null;
        }
    /// <summary>
    /// functional methods
    /// </summary>
        public virtual void showProgress()     {
            // show(false) has to run before mLockUI is set, because show returns without
            // displaying anything while the lock is on; from then on commandAction and show ignore
            // input until a task's show() clears the lock.
            this.deleteAll();
            this.append(StringTable.mWaiting, Icons.getDialogIcon("hourglass.svg"));
            this.show(false);
            this.mLockUI = true;
        }
    /// <summary>
    /// general action executed by triggering the select command of this list
    /// </summary>

        public virtual void commandAction(Command c, Displayable d)     {
            if (c == GpsManagementDialog.mSelCommand)
            {
                // Blocks a second selection while a connect, disconnect or search is still
                // running.
                if (this.mLockUI)
                {
                    return;
                }
                int selIdx = this.getSelectedIndex();
                if (selIdx == this.mConnectIdx)
                {
                    this.showProgress();
                    // Arms hideOnce, so the dialog closes after the connect task finishes or after
                    // the next location update, whichever calls hideOnce first.
                    this.enableHideOnce(true);
                    // Connect is queued without an ExecutorId, unlike disconnect and search, which
                    // both go to ExecutorId.LOCATION_PROVIDER.
                    Executor.exec(new ConnectTask(this));
                    return;
                }
                if (selIdx == this.mDisconnectIdx)
                {
                    this.showProgress();
                    Executor.exec(new DisconnectTask(this), ExecutorId.LOCATION_PROVIDER);
                    return;
                }
                if (selIdx == this.mSearchIdx)
                {
                    this.showProgress();
                    Executor.exec(new SearchDevicesTask(this), ExecutorId.LOCATION_PROVIDER);
                    return;
                }
                if (selIdx == this.mWatchIdx)
                {
                    // The watch dialog is created on first use and reused afterwards;
                    // locationUpdated forwards positions to it only while it is enabled.
                    if (this.mWatchDlg == null)
                    {
                        this.mWatchDlg = new WatchDialog();
                    }
                    this.mWatchDlg.showDisplayable();
                }
            }
            else
            {
                // hide
                this.hide();
            }
        }
        /// <summary>
        /// While locked, this returns without touching the list or the display. With update false,
        /// the existing entries are shown again unchanged.
        /// </summary>
        public virtual void show(bool update)     {
            if (this.mLockUI)
            {
                return;
            }
            if (update)
            {
                // clear table
                this.deleteAll();
                this.mConnectIdx = this.mConnectEmuIdx = this.mDisconnectIdx = this.mSearchIdx = -1;
                bool active = this.isGpsConnected();
                if (active == false)
                {
                    // append returns the new item's index. When disconnected, connect is 0 and
                    // search is 1. When connected, disconnect is 0, watch is 1 and search is 2.
                    this.mConnectIdx = this.append(StringTable.mGpsConnect, Icons.getDialogIcon("open_gps.svg"));
                }
                else
                {
                    this.mDisconnectIdx = this.append(StringTable.mGpsDisconnect, Icons.getDialogIcon("close_gps.svg"));
                    this.mWatchIdx = this.append(StringTable.mGpsWatch, Icons.getDialogIcon("gps.svg"));
                }
                this.mSearchIdx = this.append(StringTable.mGpsSearch, Icons.getDialogIcon("search_gps.svg"));
            }
            GuiMaster.getDefaultDisplay().setCurrent(this);
        }
        /// <summary>
        /// Clears any armed hide-once first, so location updates that arrive after the menu opens
        /// do not close it at once; then it rebuilds the menu and registers mGpsInfoListener with
        /// the provider.
        /// </summary>
        public virtual void showDisplayable()       {
            // show gps status values
            this.enableHideOnce(false);
            this.show(true);
            this.addGpsInformationListener(this.mGpsInfoListener);
        }
        /// <summary>
        /// Clears the flag before queueing the hide, so repeated calls close the dialog at most
        /// once until enableHideOnce(true) arms it again; the hide itself runs later through
        /// GuiMaster.callSerially.
        /// </summary>
        public virtual void hideOnce()       {
            // hide
            if (this.mHideOnce == true)
            {
                this.mHideOnce = false;
                GuiMaster.callSerially(new HideTask(this));
            }
        }
        public abstract void hide();
        public virtual void enableHideOnce(bool f)       {
            this.mHideOnce = f;
        }
    /// <summary>
    /// implementation of interface ILocationListener
    /// </summary>
    /// <param name="gps_information"></param>

        public virtual void locationUpdated(ILocationProvider provider, ILocation gps_information)       {
            // Updates without a provider are ignored; otherwise the provider's state decides
            // between hiding, restarting and forwarding.
            if (provider != null)
            {
                int state = provider.getState();
                if (state == 2)
                {
                    // hide dialog to turn on gps dongle
                    this.hideOnce();
                    return;
                }
                if (state == 3)
                {
                    // unable to recover. reinit
                    provider.stop();
                    // re-establish gps location provider
                    this.show(true);
                    return;
                }
                if (state == 1)
                {
                    // A position is forwarded to the open watch dialog instead of hiding it; a
                    // null location in this state falls through to hideOnce.
                    if (this.mWatchDlg != null && this.mWatchDlg.isEnabled())
                    {
                        if (gps_information != null)
                        {
                            this.mWatchDlg.setLocation(gps_information);
                            return;
                        }
                    }
                    // close dialog: gps is now ready for use
                    this.hideOnce();
                    return;
                }
                // Any other state also calls hideOnce, which does nothing unless the flag is
                // armed.
                this.hideOnce();
            }
        }
        public virtual int getPriority()       {
            return 1;
        }
        public abstract void GpsConnect();
        public abstract void GpsConnectEmu();
        public abstract void GpsDisconnect();
        public abstract void GpsSearchDevices();
        public abstract bool isGpsConnected();
        public abstract void addGpsInformationListener(ILocationListener listener);
        public abstract void removeLocationListener(ILocationListener listener);
        /// <summary>
        /// init runs the subclass connect. show clears the UI lock, since show(bool) and
        /// commandAction would otherwise stay blocked, then fires the armed hide-once and logs any
        /// error the task recorded in mErr.
        /// </summary>
        private class ConnectTask : UITask
        {
            private GpsManagementDialog mDialog;
            public ConnectTask(GpsManagementDialog dialog)
            {
                mDialog = dialog;
            }
            public ConnectTask(bool flag, GpsManagementDialog dialog)
                : base(flag)
            {
                mDialog = dialog;
            }
            public override void init()
            {
                mDialog.GpsConnect();
            }
            public override void show()
            {
                mDialog.mLockUI = false;
                mDialog.hideOnce();
                if (mErr != null)
                {
                    Log.logError(StringTable.mError_0017, mErr);
                }
            }
        }
        /// <summary>
        /// On success the dialog is hidden. On failure only the error is logged, and the list still
        /// holds the waiting item from showProgress until show(true) rebuilds it.
        /// </summary>
        private class DisconnectTask : UITask
        {
            private GpsManagementDialog mDialog;
            public DisconnectTask(GpsManagementDialog dialog)
            {
                mDialog = dialog;
            }
            public DisconnectTask(bool flag, GpsManagementDialog dialog)
                : base(flag)
            {
                mDialog = dialog;
            }
            public override void init()
            {
                mDialog.GpsDisconnect();
            }
            public override void show()
            {
                mDialog.mLockUI = false;
                if (mErr == null)
                {
                    mDialog.hide();
                    return;
                }
                Log.logError(StringTable.mError_0019, mErr);
            }
        }
        /// <summary>
        /// On failure, hideOnce is called, which closes the dialog only if hide-once is armed, and
        /// the error is both printed and logged.
        /// </summary>
        private class SearchDevicesTask : UITask
        {
            private GpsManagementDialog mDialog;
            public SearchDevicesTask(GpsManagementDialog dialog)
            {
                mDialog = dialog;
            }
            public SearchDevicesTask(bool flag, GpsManagementDialog dialog)
                : base(flag)
            {
                mDialog = dialog;
            }
            public override void init()
            {
                mDialog.GpsSearchDevices();
            }
            public override void show()
            {
                mDialog.mLockUI = false;
                if (mErr == null)
                {
                    mDialog.hide();
                    return;
                }
                mDialog.hideOnce();
                System.ExceptionEx.printStackTrace(mErr);
                Log.logError(StringTable.mError_0020, mErr);
            }
        }
        /// <summary>
        /// Leaving the watch view disables it, which stops locationUpdated from forwarding
        /// positions, and shows the current singleton dialog again without rebuilding its menu.
        /// </summary>
        private class WatchDialog : GpsWatchDialog
        {
            public WatchDialog()
            {
            }
            public override void hide()
            {
                setEnabled(false);
                GpsManagementDialog.This.show(false);
            }
            public override void showDisplayable()
            {
                setEnabled(true);
                GuiMaster.getDefaultDisplay().setCurrent(this);
            }
        }
        /// <summary>
        /// Runnable queued by hideOnce so that the subclass hide() runs through
        /// GuiMaster.callSerially rather than inside the caller.
        /// </summary>
        private class HideTask : Runnable
        {
            private GpsManagementDialog mDialog;
            public HideTask(GpsManagementDialog dialog)
            {
                mDialog = dialog;
            }
            public virtual void run()
            {
                mDialog.hide();
            }
        }
    }

}
