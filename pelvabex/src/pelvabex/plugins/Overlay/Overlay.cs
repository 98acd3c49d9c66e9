/*
 * Lets the user choose which overlay files the tiled map postprocessor has open, toggles raster
 * overlay visibility, and shows flight-zone info for the current location. init registers a
 * track-menu entry that opens a checkbox form, an app command that flips raster overlays, and a
 * location listener; all three reach the plugin through the static mInst. The form lists overlay
 * maps from the atlas and overlay files in the overlays directory, pre-ticks the ones already
 * open, and on leaving reopens the selection in a background task only if it changed or a sync
 * modified local files.
 */
namespace pelvabex.plugins.Overlay
{
    using System;
    using System.Threading;
    using java.lang;
    using java.util;
    using javax.microedition.lcdui;
    using shared.valderen.appcmd;
    using shared.valderen.io;
    using shared.valderen.lang;
    using shared.valderen.map.overlay;
    using shared.valderen.map.overlay.importexport;
    using shared.valderen.microedition.lcdui;
    using shared.valderen.util;
    using shared.valderen.util.notification;
    using pelvabex.apps.common;
    using pelvabex.gui;
    using pelvabex.history;
    using pelvabex.license;
    using pelvabex.map;
    using pelvabex.map.descriptor;
    using pelvabex.plugins.FileSync;
    using shared.valderen.location;
using pelvabex.io;
using pelvabex.map.overlay.importexport;
using pelvabex.util;
    using IApplication = pelvabex.apps.common.IApplication;

    using shf = shared.valderen.util.StringHelper;

    public class Overlay : java.lang.ObjectJava
    {
        public static IApplication mApp;
        public static Overlay mInst;

        /// <summary>
        /// Info-pane slot that updateCurrentFlightZones writes flight-zone text to and later
        /// clears.
        /// </summary>
        public const int INFO_PANE_SLOT_FOR_FLIGHT_ZONES = 1;

        public static string getPluginName()
        {
            return "Overlay";
        }

        public ListLegacy mDeviceChoiceList;
        public VectorNS mDeviceChoiceVector;
        /// <summary>
        /// Screen shown before the overlay form opened; the form listener returns to it on any
        /// command other than Sync.
        /// </summary>
        public Displayable mPreviousDisplayable;

        public static void init(IApplication app)
        {
            mApp = app;

            mInst = new Overlay();

            mApp.getMenuManager().getTrackMenu().addItem(new shared.valderen.mainmenu.MenuItemDef(HelpInfo.HelpTrack_Overlays, new ShowOverlaysCallback()), true);
            mApp.getAppCommandManager().registerAppCommand(new ToggleRasterOverlaysCommand(shared.valderen.util.HelpInfo.HelpDefault_ToggleRasterOverlays, shared.valderen.appcmd.AppCommandVisibility.BottomRight));

            app.getLocationChangeNotifications().addListener(new UpdateFlightZonesListener(app));
        }


        public static void uninit(IApplication app)
        {
            mApp = null;
            mInst = null;
        }

        /// <summary>
        /// Starts the overlay synchronisation (as the overlay dialog's Sync command does); finished
        /// runs when the sync dialog is closed.
        /// </summary>
        public static void startSync(IAction0 finished)
        {
            new SyncFinishedDialog(8, finished).showDisplayable();
        }

        /// <summary>
        /// Sync dialog whose only extra behaviour is to call the given action when it is hidden.
        /// </summary>
        public class SyncFinishedDialog : FileSyncDialog
        {
            private IAction0 finished;

            public SyncFinishedDialog(int syncSteps, IAction0 finished) : base(syncSteps)
            {
                this.finished = finished;
            }

            public override void onHide(bool localfileModifications)
            {
                // Runs regardless of localfileModifications, so the caller is notified even when
                // the sync changed nothing.
                finished.apply();
            }
        }

        public class ShowOverlaysCallback : shared.valderen.mainmenu.IMenuCallback
        {
            public virtual void onMenuItemSelected(object context)
            {
                mInst.showOverlaysDialog();
            }
        }

        public class ToggleRasterOverlaysCommand : pelvabex.apps.common.AppCommand
        {
            public ToggleRasterOverlaysCommand(HelpInfo p0, AppCommandVisibility p1): base(p0, p1)
            {
            }

            public override object execute(shared.valderen.appcmd.AppCommandExecutionContext context, IAppCommand cmd)
            {
                // Reads the current raster-overlay visibility, stores its negation and refreshes
                // the map so the change is drawn at once.
                TiledMapPostprocessorManager.getInstance().setRasterOverlaysVisible(!TiledMapPostprocessorManager.getInstance().areRasterOverlaysVisible());
                Application.getInstance().getMap().refreshApp();
                return null;
            }

            public override void setVisibility(shared.valderen.appcmd.AppCommandVisibility visibility)
            {
                base.setVisibility(visibility);
                // Hiding the command forces raster overlays back on, so overlays switched off by
                // this command are not left off once the command is hidden.
                if (visibility == shared.valderen.appcmd.AppCommandVisibility.Hidden)
                {
                    TiledMapPostprocessorManager.getInstance().setRasterOverlaysVisible(true);
                    Application.getInstance().getMap().refreshApp();
                }
            }

            public override TriStateBoolean isSelected()
            {
                // The command's selected state mirrors the current visibility rather than a stored
                // flag.
                return TriStateBoolean.fromBool(TiledMapPostprocessorManager.getInstance().areRasterOverlaysVisible());
            }
        }

        public class UpdateFlightZonesListener : shared.valderen.util.notification.IChangedListener<Coordinate>
        {
            private IApplication app;

            public UpdateFlightZonesListener(IApplication app)
            {
                this.app = app;
            }

            public virtual void OnChanged(Coordinate newValue)
            {
                // mInst is read and checked on every change, so location updates arriving after
                // uninit are ignored.
                Overlay theOverlay = mInst;
                if (theOverlay != null)
                {
                    theOverlay.updateCurrentFlightZones(app, newValue);
                }
            }
        }

        /// <summary>
        /// True while the flight-zone slot holds text set by updateCurrentFlightZones; lets the
        /// empty case clear the slot once instead of on every location change.
        /// </summary>
        public bool mFlightZonesDisplayed;



        public virtual void updateCurrentFlightZones(IApplication app, Coordinate newValue)
        {
            Log.println("Location changed: " + newValue.getLatitude() + ", " + newValue.getLongitude());

            VectorNS<FlightZoneOverlay> list = new VectorNS<FlightZoneOverlay>();
            // Fills list with the flight zones covering the new coordinate; their count decides
            // whether the slot is set or cleared.
            TiledMapPostprocessorManager.getInstance().getFlightZones(newValue, list);
            Log.println("Location changed(2): " + list.size());

            if (list.size() > 0)
            {
                bool matchedOnce = false;
                StringBuilder sb = new StringBuilder();
                foreach (FlightZoneOverlay ovl in list)
                {
                    // Entries are separated by "<br>\n", so two zones A and B yield "* A<br>\n*
                    // B".
                    if (sb.Length() > 0)
                    {
                        sb.append("<br>\n");
                    }

                    bool matchesForHeight = ovl.doesMatchForAltitude(newValue.getAltitude());
                    string notch = "* ";

                    if (matchesForHeight && !matchedOnce)
                    {
                        matchedOnce = false;
                        notch = "* ";
                    }
                    sb.append(notch).append(ovl.getInfo());
                    Log.println(" ovl: " + ovl);

                }
                app.getGui().setInfoPaneText(sb.ToString(), Overlay.INFO_PANE_SLOT_FOR_FLIGHT_ZONES, false);
                mFlightZonesDisplayed = true;
            }
            else
            {
                // With no zones, the slot is cleared only if text was set earlier, so a run of
                // locations outside any zone triggers a single clear.
                if (mFlightZonesDisplayed)
                {
                    app.getGui().setInfoPaneText(null, Overlay.INFO_PANE_SLOT_FOR_FLIGHT_ZONES);
                    mFlightZonesDisplayed = false;
                }
            }
        }

        //###JAVA2CS_IGNORE_BEGIN
        public static Command CmdSynchronizeOverlays = new Command("Sync", Command.OK, 2);
        //###JAVA2CS_IGNORE_END

        public bool mForceReopenOverlayFiles;

        public virtual void fillOverlayFilesToForm(FormLegacy form)
        {
            try
            {
                // Clears the form first, so a refill after a sync does not duplicate entries.
                form.deleteAll();

                foreach (MapDescriptorBase mapDescriptor in MapAtlas.getMaps(1))
                {
                    if (mapDescriptor.isOverlay())
                    {
                        // Atlas overlays are tagged with their file path string, and directory
                        // files below with their FileListEntry; getFileName resolves both kinds to
                        // a name.
                        form.append(new CheckBoxItem(mapDescriptor.getMapName(), mapDescriptor.getFilePath()));
                    }
                }

                string overlaysDir = mApp.getDirectory("overlays");
                FileList fileList = new FileList(1, new string[] { overlaysDir });
                int j = fileList.getFileCount();
                for (int i = 0; i < j; i++)
                {
                    FileList.FileListEntry file = fileList.getFile(i);
                    // Deleted entries, and files whose name OverlayReaderFactory does not
                    // recognise as an overlay format, are left out.
                    if (!file.isDeletedFile())
                    {
                        string fileName = file.getFileName();
                        if (OverlayReaderFactory.isKnownOverlayFile(fileName))
                        {
                            form.append(new CheckBoxItem(fileName, file));
                        }
                    }
                }


                // Ticks the checkboxes whose file names are among the overlay files already open,
                // so the form starts out showing the current state.
                applySelectedOverlays(form, TiledMapPostprocessorManager.getInstance().getOpenedOverlayFiles());
            }
            catch (Exception ex)
            {
                // A failure is logged without a UI message and can leave the form only partly
                // filled.
                Log.logErrorNoUi("#fillOverlayFilesToForm", ex);
            }
        }

        /// <summary>
        /// Handles both commands of the overlay form; it keeps the form and the owning plugin so it
        /// can refill the form and read the reopen flag.
        /// </summary>
        public class OverlaysFormListener : javax.microedition.lcdui.CommandListener
        {
            private FormLegacy form;
            private Overlay This_xx_Overlay_0;

            public OverlaysFormListener(FormLegacy form, Overlay This_xx_Overlay_0)
            {
                this.form = form;
                this.This_xx_Overlay_0 = This_xx_Overlay_0;
            }

            public virtual void commandAction(Command c, Displayable d)
            {
                // Sync opens a sync dialog and returns at once, keeping the form on screen; the
                // form is refreshed from the dialog's onHide.
                if (c == CmdSynchronizeOverlays)
                {
                    new SyncOverlaysDialog(FileSyncClient.SYNC_OVERLAYS_TOCLT, form, This_xx_Overlay_0).showDisplayable();
                    return;
                }

                // Every other command, Back included, leaves the form and then applies the
                // selection.
                GuiMaster.getDefaultDisplay().setCurrent(This_xx_Overlay_0.mPreviousDisplayable);

                string[] selectedOverlays = Overlay.getSelectedOverlays(form);
                string[] openedOverlaysArr = TiledMapPostprocessorManager.getInstance().getOpenedOverlayFiles();

                // Overlays are reopened only when the ticked names differ from the opened ones, or
                // when a sync modified local files since the form opened; otherwise leaving costs
                // nothing.
                bool proceed = This_xx_Overlay_0.mForceReopenOverlayFiles || !StringHelper.Equals(selectedOverlays, openedOverlaysArr);

                if (proceed)
                {
                    // The progress ticker started here is stopped by OpenOverlaysTask.show.
                    GuiMaster.startProgressAnimationTicker(true, StringTable.mOverlayPlugin_UpdateOverlays);
                    Executor.exec(new OpenOverlaysTask(selectedOverlays));
                }
            }

            public class SyncOverlaysDialog : FileSyncDialog
            {
                private FormLegacy form;
                private Overlay This_xx_Overlay_0;

                public SyncOverlaysDialog(FormLegacy form, Overlay This_xx_Overlay_0)
                {
                    this.form = form;
                    this.This_xx_Overlay_0 = This_xx_Overlay_0;
                }

                public SyncOverlaysDialog(int p0, FormLegacy form, Overlay This_xx_Overlay_0): base(p0)
                {
                    this.form = form;
                    this.This_xx_Overlay_0 = This_xx_Overlay_0;
                }

                //@Override
                public override void onHide(bool localfileModifications)
                {
                    // On local changes the form is rebuilt so new or removed files show up, and a
                    // reopen is forced because files behind unchanged names may have been
                    // replaced.
                    if (localfileModifications)
                    {
                        This_xx_Overlay_0.fillOverlayFilesToForm(form);
                        This_xx_Overlay_0.mForceReopenOverlayFiles = true;
                    }
                }
            }

            public class OpenOverlaysTask : shared.valderen.util.UITask
            {
                public OpenOverlaysTask(bool p0, string[] selectedOverlayFiles): base(p0)
                {
                    this.selectedOverlayFiles = selectedOverlayFiles;
                }

                private string[] selectedOverlayFiles;

                public OpenOverlaysTask(string[] selectedOverlayFiles)
                {
                    this.selectedOverlayFiles = selectedOverlayFiles;
                }


                //@Override
                public override void init()
                {
                    long t1 = System.SystemJava.currentTimeMillis();
                    // Hands the selected file names to the postprocessor manager, then redraws the
                    // map.
                    TiledMapPostprocessorManager.getInstance().openOverlayFiles(selectedOverlayFiles);
                    Application.getInstance().getMap().refreshApp();
                    long dur = System.SystemJava.currentTimeMillis() - t1;
                    // Pads the task to at least one second: if opening took 300 ms, it sleeps the
                    // remaining 700 ms; at 1000 ms or more it does not sleep.
                    long remainingMsec = 1000 - dur;
                    Log.println("Dur: " + dur);
                    if (remainingMsec > 0)
                    {
                        java.lang.Thread.sleep(remainingMsec);
                    }
                }

                //@Override
                public override void show()
                {
                    // Stops the progress ticker that commandAction started before executing this
                    // task.
                    GuiMaster.startProgressAnimationTicker(false, null);
                }
            }
        }

        public virtual void showOverlaysDialog()
        {
            try
            {
                // Each opening of the form starts with the forced reopen off; only a sync that
                // changes local files turns it on.
                mForceReopenOverlayFiles = false;

                FormLegacy form = new FormLegacy(StringTable.mOverlayPlugin_Title);

                fillOverlayFilesToForm(form);

                form.addCommand(GuiMaster.BACK_CMD);
                form.addCommand(CmdSynchronizeOverlays);
                form.setCommandListener(new OverlaysFormListener(form, this));

                // Captured before the form is made current; otherwise the form itself would be
                // recorded and Back would return to it.
                mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
                GuiMaster.getDefaultDisplay().setCurrent(form);
            }
            catch (Exception ex)
            {
                Log.logError("#Overlay.onMenuItemSelected() failed!", ex);
            }
        }

        public static string[] getSelectedOverlays(FormLegacy form)
        {
            VectorNS<string> answer = new VectorNS<string>();
            int j = form.size();

            for (int i = 0; i < j; i++)
            {
                Item item = form.get(i);
                // Only ticked CheckBoxItems contribute, in form order; with none ticked, the
                // result is an empty array.
                if (item is CheckBoxItem)
                {
                    CheckBoxItem ovl = (CheckBoxItem)item;

                    if (ovl.isSelected())
                    {
                        string fileName = getFileName(ovl);
                        answer.addElement(fileName);
                    }
                }
            }
            int k = answer.size();
            return answer.toArray<string>(new string[k]);
        }

        public static void applySelectedOverlays(FormLegacy form, string[] selectedOverlays)
        {
            // A null list leaves every checkbox as it is.
            if (selectedOverlays == null)
            {
                return;
            }
            // Names are put into a table so each checkbox is looked up by its file name instead of
            // by scanning the array.
            Hashtable<string, bool> selectedOverlaysMap = new Hashtable<string, bool>();

            foreach (string file in selectedOverlays)
            {
                selectedOverlaysMap.put(file, BooleanJava.createBoolean(true));
            }

            int j = form.size();

            for (int i = 0; i < j; i++)
            {
                Item item = form.get(i);
                if (item is CheckBoxItem)
                {
                    CheckBoxItem ovl = (CheckBoxItem)item;
                    string fileName = getFileName(ovl);
                    bool isSelected = selectedOverlaysMap.get(fileName);
                    ovl.setSelectedIndex(isSelected);
                }
            }
        }

        public static string getFileName(CheckBoxItem checkBoxItem)
        {
            // Directory entries carry a FileListEntry whose file name is returned; atlas overlays
            // carry the path string itself.
            if (checkBoxItem.mTag is FileList.FileListEntry)
            {

                return ((FileList.FileListEntry)checkBoxItem.mTag).getFileName();
            }
            else
            {
                return (string)checkBoxItem.mTag;
            }
        }

        //@Override
        public override string ToString()
        {
            return getPluginName();
        }
    }
}
