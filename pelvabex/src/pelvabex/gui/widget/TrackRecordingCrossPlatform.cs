/*
 * Builds the track-recording form shown as a widget: start/pause, stop and waypoint buttons, a
 * track-name field, Spur and filter checkboxes, and, when heart-rate services exist, a row for
 * pairing a heart-rate device. Clicks reach the form through nested ButtonItem subclasses that
 * hold a reference to it. startRecording, pauseRecording and stopRecording drive the application's
 * track manager and the StatisticProvider under a lock on the form. Recording-state, statistic and
 * heart-rate callbacks queue runnables through GuiMaster.callSerially instead of changing widgets
 * directly. mIsProgrammaticUiUpdate marks checkbox changes made by code so that itemStateChanged
 * ignores them.
 */
using System;
using System.Drawing;
using platform.services;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.heartrate;
using pelvabex.track;
using pelvabex.util;

using javax.microedition;
using javax.microedition.lcdui;

using Timer = System.Windows.Forms.Timer;

using Color = System.Drawing.Color;
using pelvabex.statistic;
using pelvabex.statistic.values;
using pelvabex.io;


namespace pelvabex.gui.widget
{
    /// <summary>
    /// The form implements the listener interfaces so it can register itself with the statistic
    /// provider, the application, its own items and the heart-rate device chooser.
    /// </summary>
    public class TrackRecordingCrossPlatform : RichForm, IStatisticListener, IApplicationCallback, ItemStateListener, IHeartRateDeviceChooserListener
    {
        public StringItem mCurrentTrackDuration;

        public ButtonItem mStartButton;
        public ButtonItem mStopButton;
        public ButtonItem mPoiButton;
        public TrackNameTextField mNameEdit;
        public CheckBoxItem mSpurCheckBox;
        public StringItem mSpurCheckBoxLabel;
        public CheckBoxItem mFilterCheckBox;
        /// <summary>
        /// Wall-clock milliseconds of the latest start or pause; startRecording compares it with
        /// the current time to decide whether a resume opens a new segment.
        /// </summary>
        public long mPauseTime;




        /// <summary>
        /// A mutable static switch that is read in the constructor, so changing it later does not
        /// add or remove the heart-rate row; when it is false, updateHeartRateDeviceText does
        /// nothing.
        /// </summary>
        public static bool HEARTRATE_DEVICE_ENABLED = true;

        /// <summary>
        /// Passed to service.startReceive as the timeout for a connection attempt.
        /// </summary>
        public const int HEARTRATE_DEVICE_CONNECTION_TIMEOUT = 600000;

        public ButtonItem mConnectHeartRateDeviceButton;

        /// <summary>
        /// Created on the first selectHeartRateDevice call and reused for every later one.
        /// </summary>
        public HeartRateDeviceChooser mHeartRateDeviceChooser;

        public IHeartRateService mSelectedHeartRateService;
        public IHeartRateChoice mSelectedHeartRateDevice;

        /// <summary>
        /// The last connection state reported by the receiver, compared against the
        /// IHeartRateReceiverImpl constants; it is reset to STATE_DISCONNECTED whenever the
        /// selected device changes.
        /// </summary>
        public int mHeartRateDeviceConnectionState;

        /// <summary>
        /// These heart-rate items are created only when the constructor builds the heart-rate row,
        /// and stay null otherwise.
        /// </summary>
        public StringItem mHeartRateItem;
        public StringItem mConnectedHeartRateDeviceItem;

        public CheckBoxItem mHeartRateDevicPairedCheckBox;

        public ButtonItem mHeartRateDeviceHelpButton;

        /// <summary>
        /// Set while code changes item states so that itemStateChanged can tell those changes apart
        /// from user input; it is set and cleared around each programmatic checkbox update.
        /// </summary>
        public bool mIsProgrammaticUiUpdate;


        /// <summary>
        /// ARGB values with full alpha; unchecked is needed because a literal starting 0xFF is
        /// larger than int.MaxValue.
        /// </summary>
        public const int ColorAppleGreen = unchecked((int)0xFF5BC236);
        public const int ColorAppleRed = unchecked((int)0xFFFF0800);
        public const int ColorAppleOrange = unchecked((int)0xFFFFCC00);




        /// <summary>
        /// Items are appended in display order, and listeners are registered before the first
        /// refresh. The stored heart-rate device is restored last, because restoring writes to the
        /// heart-rate items built above.
        /// </summary>
        public TrackRecordingCrossPlatform()
            : base(StringTable.mCmdRecordTrack, VisualisationMode.DisplayAsWidget)
        {


            setHideableAsWidget(false);

            // The form listens to its own items; itemStateChanged reacts to the filter checkbox
            // and the paired checkbox.
            setItemStateListener(this);

            mCurrentTrackDuration = new StringItem("", "");
            append(mCurrentTrackDuration);




            // Each button keeps a reference to this form and calls back into it from
            // commandAction.
            mStartButton = new StartPauseButton(null, StringTable.mTrackRecording_RecordStart, this);

            mStopButton = new StopButton(null, StringTable.mTrackRecording_RecordStop, this);

            mPoiButton = new AddWaypointButton(null, StringTable.mTrackRecording_AddWaypoint, this);



            mStopButton.setItemBackgroundColor(ColorAppleRed);

            HorizontalGrouper horzButtonGrouper = new HorizontalGrouper(new GrouperItem[] { 
                new GrouperItem(mStartButton, 1),
                new GrouperItem(mStopButton, 1),
                new GrouperItem(mPoiButton, 1)
            });
            horzButtonGrouper.appendToForm(this);


            mNameEdit = new TrackNameTextField("", "");
            mNameEdit.setHint(StringTable.mTrackRecording_AddTrackNameHint);
            append(mNameEdit);

            //
            // SPUR-DATEN AUFNEHMEN
            //
            mSpurCheckBox = new CheckBoxItem(null);
            mSpurCheckBoxLabel = new StringItem(null, StringTable.mTrackRecordAddSpurData);

            mFilterCheckBox = new CheckBoxItem(null);



            HorizontalGrouper horz2ButtonGrouper = new HorizontalGrouper(new GrouperItem[] { 
                new GrouperItem(mSpurCheckBox, 1),
                new GrouperItem(mSpurCheckBoxLabel, 999),
                new GrouperItem(mFilterCheckBox, 1),
                new GrouperItem(new StringItem(null, StringTable.mTrackRecording_WithFilter), 30)
            });
            horz2ButtonGrouper.appendToForm(this);



            // The heart-rate row is built only when the static switch is on and at least one
            // heart-rate service exists; an empty array from getHeartRateServices leaves the row
            // out.
            bool is_heartrate_ui_enabled = HEARTRATE_DEVICE_ENABLED && ServiceManager.me().getHeartRateServices().Length != 0;
            if (is_heartrate_ui_enabled)
            {
                mConnectedHeartRateDeviceItem = new StringItem( null, StringTable.mNoHeartRateDeviceConnected);
                
                mConnectHeartRateDeviceButton = new ConnectHeartRateDeviceButton(StringTable.mConnectHeartRateDevice, this);

                mHeartRateDeviceHelpButton = new HeartRateHelpButton("?");


                mHeartRateDevicPairedCheckBox = new CheckBoxItem(null);



                mHeartRateItem = new StringItem(null, "-");


                HorizontalGrouper hrdHorzGrouper = new HorizontalGrouper(new GrouperItem[]{new GrouperItem(mHeartRateDevicPairedCheckBox), 
                new GrouperItem(mConnectedHeartRateDeviceItem, 30),
                new GrouperItem(mHeartRateDeviceHelpButton, 1)});

                hrdHorzGrouper.appendToForm(this);
            }




            // After this registration, statistic changes reach notifyStatisticValueChange, which
            // refreshes the duration text.
            StatisticProvider.getInstance().addListener(this);
            // HINT :
            //   this may happen during the inits BUT also possible if recording is continued but
            // internal statistic provider (uuuh private data) was in stopped state!
            // hence
            try
            {

                // If registration fails, the error is logged and construction goes on, but the
                // form then gets no application events.
                Application.addApplicationListener(this);
            }
            catch (Exception e)
            {
                Log.logError("#Application.addApplicationListener", e);
            }

            // Forces a first duration text and button layout before any event arrives; both calls
            // only queue runnables.
            notifyStatisticValueChange(0);
            updateItemStates();

            if (is_heartrate_ui_enabled)
            {
                restoreHeartRateDevice();
            }
        }



        /// <summary>
        /// Loads the stored service, then the stored choice for that service, and refreshes the
        /// device text. Exceptions are swallowed: if the second call throws, the service has
        /// already been replaced while the device keeps its previous value.
        /// </summary>
        public virtual void restoreHeartRateDevice()
        {
            try
            {
                mSelectedHeartRateService = ServiceManager.me().restoreSelectedHeartRateService();
                mSelectedHeartRateDevice = ServiceManager.me().restoreHeartRateServiceChoice(mSelectedHeartRateService);

                updateHeartRateDeviceText();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hands this form to the chooser as its listener, so the result comes back through
        /// onHeartRateDeviceSelected.
        /// </summary>
        public virtual void selectHeartRateDevice()
        {
            //  create chooser 
            if (mHeartRateDeviceChooser == null)
            {
                mHeartRateDeviceChooser = new HeartRateDeviceChooser();
            }

            mHeartRateDeviceChooser.chooseHeartRateDevice(this);
        }


        /// <summary>
        /// Chooser callback. setSelectedHeartRateDevice already stores the pair, and a non-null
        /// choice is stored once more here; exceptions are printed to the console.
        /// </summary>
        public virtual void onHeartRateDeviceSelected(IHeartRateService service, IHeartRateChoice choice)
        {
            try
            {
                setSelectedHeartRateDevice(service, choice);

                if (choice != null)
                {
                    ServiceManager.me().storeHeartRateServiceChoice(service, choice);
                }
            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
        }

        /// <summary>
        /// With a device selected, shows its name, gives the connect button its disconnect label
        /// and checks the paired box; with no device, shows the no-device text, the connect label
        /// and an unchecked box. While recording is stopped, only the plain name is shown; while
        /// started or paused, the name goes into the connected, connecting or disconnected
        /// template.
        /// </summary>
        public virtual void updateHeartRateDeviceText()
        {

            if (HEARTRATE_DEVICE_ENABLED)
            {

                // Guards the setSelectedIndex calls below so that itemStateChanged does not treat
                // them as the user toggling the checkbox.
                mIsProgrammaticUiUpdate = true;


                if (mSelectedHeartRateDevice != null)
                {
                    string device_name = "";

             
                    if (Application.getInstance().getTrack().getRecordTrackStateApp() == ITrackManagementImpl.RecordingStopped)
                    {
                        device_name = mSelectedHeartRateDevice.getName();
                    }
                    else
                    {

                        // Any state other than connected or connecting falls through to the
                        // disconnected template.
                        if (mHeartRateDeviceConnectionState == IHeartRateReceiverImpl.STATE_CONNECTED)
                        {
                            device_name = StringHelper.replaceVariable(StringTable.mHeartRateDeviceConnected, mSelectedHeartRateDevice.getName());
                        }
                        else if (mHeartRateDeviceConnectionState == IHeartRateReceiverImpl.STATE_CONNECTING)
                        {
                            device_name = StringHelper.replaceVariable(StringTable.mHeartRateDeviceConnecting, mSelectedHeartRateDevice.getName());
                        }
                        else
                        {
                            device_name = StringHelper.replaceVariable(StringTable.mHeartRateDeviceDisconnected, mSelectedHeartRateDevice.getName());
                        }
                    }


                    mConnectedHeartRateDeviceItem.setText(device_name);
                    mConnectHeartRateDeviceButton.setText(StringTable.mDisconnectHeartRateDevice);


               
                    mHeartRateDevicPairedCheckBox.setSelectedIndex(true);
                }
                else
                {

       
                    mConnectedHeartRateDeviceItem.setText(StringTable.mNoHeartRateDeviceConnected);
                    mConnectHeartRateDeviceButton.setText(StringTable.mConnectHeartRateDevice);

                    mHeartRateDevicPairedCheckBox.setSelectedIndex(false);
                }
                

                mIsProgrammaticUiUpdate = false;
            }
        }

        /// <summary>
        /// Redraws only when the state actually changes, so repeated reports of the same state
        /// leave the text alone.
        /// </summary>
        public virtual void setHeartRateDeviceConnectionState(int heartRateDeviceConnectionState)
        {
            if (this.mHeartRateDeviceConnectionState != heartRateDeviceConnectionState)
            {
                this.mHeartRateDeviceConnectionState = heartRateDeviceConnectionState;
                updateHeartRateDeviceText();
            }
        }

        /// <summary>
        /// Switches devices in a fixed order: stop the old service, reset the reading to "-", mark
        /// the connection disconnected, adopt the new pair, store both, and reconnect only while a
        /// recording is started or paused. Passing (null, null) clears the selection and passes the
        /// nulls on to the store calls.
        /// </summary>
        public virtual void setSelectedHeartRateDevice(IHeartRateService service, IHeartRateChoice choice)
        {
            try
            {

                if (mSelectedHeartRateService != null)
                {

                    mSelectedHeartRateService.stopReceive();

                }

                mHeartRateItem.setText("-");


                // set disconnected state so that device text is set to disconnected
                setHeartRateDeviceConnectionState(IHeartRateReceiverImpl.STATE_DISCONNECTED);






                mSelectedHeartRateService = service;
                mSelectedHeartRateDevice = choice;
                updateHeartRateDeviceText();


                ServiceManager.me().storeSelectedHeartRateService(service);

                ServiceManager.me().storeHeartRateServiceChoice(service, choice);

 
                // RecordingStopped is the only state that skips connecting, so a paused recording
                // reconnects as well.
                if (Application.getInstance().getTrack().getRecordTrackStateApp() != ITrackManagementImpl.RecordingStopped)
                {
                    connectToHeartRateDevice(mSelectedHeartRateService, mSelectedHeartRateDevice);
                }

            }
            catch (Exception e)
            {
                e.printStackTrace();
            }
        }
        /// <summary>
        /// A new HeartRateReceiver is made for each connection and reports state changes and
        /// samples back to this form. A null service does nothing, while the choice is passed on as
        /// given.
        /// </summary>
        public virtual void connectToHeartRateDevice(IHeartRateService service, IHeartRateChoice choice)
        {
            if (service != null)
            {

                IHeartRateReceiver receiver = new HeartRateReceiver(this);



                service.startReceive(receiver, choice, HEARTRATE_DEVICE_CONNECTION_TIMEOUT);

                // Refreshes the text right away; the connection state itself changes only when the
                // receiver reports a new state.
                updateHeartRateDeviceText();

            }
        }
        /// <summary>
        /// Errors from stopReceive are printed, not rethrown, so stopRecording still goes on to
        /// stop statistics and the track.
        /// </summary>
        public virtual void disconnectHeartRateDevice(IHeartRateService service)
        {

            if (service != null)
            {
                try
                {
                    service.stopReceive();
                }
                catch (Exception e)
                {
                    e.printStackTrace();
                }
            }
        }

        //////////////////////////////
        // IApplicationCallback

        public virtual void notifyCurrentRecordingTrackChangedExternally(Track track)
        {

            // Buttons and fields are recomputed from the track manager's current state.
            updateItemStates();
        }

        //
        ///////////////////////////////



        public virtual void itemStateChanged(Item item)
        {

            //
            // FILTER SET
            //
            if (item == mFilterCheckBox)
            {
                // The filter setting is first saved as the "use filter" property, so it persists
                // even when nothing is recording, and is then applied to the current recording
                // track if one exists.
                try
                {

                    bool value = mFilterCheckBox.isSelected();

                    ITrackManagement tm = Application.getInstance().getTrack();
                    PropertyManagerMe.getInstance().setProperty("use filter", value ? "true" : "false");

                    if (tm != null)
                    {

                        Track t = tm.getRecordingTrackApp();
                        if (t != null)
                        {
                            t.setFilter(value);
                        }
                    }

                }
                catch (Exception e)
                {
                    Log.logErrorNoUi("#mFilterCheckBox.onCheckedChanged", e);
                }
            }


            //
            // HEARTRATE DEVICE PAIRED
            //
            if (item == mHeartRateDevicPairedCheckBox && !mIsProgrammaticUiUpdate)
            {
                // Checking the box opens the chooser and then unchecks the box at once; it becomes
                // checked only when updateHeartRateDeviceText runs after a device is chosen.
                // Unchecking it clears the selection.
                if (mHeartRateDevicPairedCheckBox.isSelected())
                {
                 
                    selectHeartRateDevice();


                    // The flag keeps this reset from re-entering the handler as a user uncheck,
                    // which would clear the selection.
                    mIsProgrammaticUiUpdate = true;
                    mHeartRateDevicPairedCheckBox.setSelectedIndex(false);
                    mIsProgrammaticUiUpdate = false;

                }
                else
                {

                    setSelectedHeartRateDevice(null, null);
                }
            }
        }


        /// <summary>
        /// Toggles recording: in any state other than RecordingStarted (stopped or paused) it
        /// starts or resumes, and while recording is running it pauses.
        /// </summary>
        public class StartPauseButton : ButtonItem
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public StartPauseButton(String p0, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }
            public StartPauseButton(String p0, String p1, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0, p1)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public override void commandAction(Command c, Item item)
            {
                if (Application.getInstance().getTrack().getRecordTrackStateApp() != ITrackManagementImpl.RecordingStarted)
                {
                    This_xx_TrackRecordingCrossPlatform_0.startRecording();
                }
                else
                {

                    This_xx_TrackRecordingCrossPlatform_0.pauseRecording();
                }
            }

        }
        /// <summary>
        /// Stops recording through the outer form, whatever the current state.
        /// </summary>
        public class StopButton : ButtonItem
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public StopButton(String p0, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }
            public StopButton(String p0, String p1, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0, p1)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public override void commandAction(Command c, Item item)
            {
                This_xx_TrackRecordingCrossPlatform_0.stopRecording();
            }
        }
        /// <summary>
        /// Adds a waypoint through the outer form, which calls TrackManagementDialog.addTrackPoint.
        /// </summary>
        public class AddWaypointButton : ButtonItem
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public AddWaypointButton(String p0, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }
            public AddWaypointButton(String p0, String p1, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0, p1)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public override void commandAction(Command c, Item item)
            {
                This_xx_TrackRecordingCrossPlatform_0.addPoiToRecording();
            }
        }
        public class ConnectHeartRateDeviceButton : ButtonItem
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public ConnectHeartRateDeviceButton(String p0, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }
            public ConnectHeartRateDeviceButton(String p0, String p1, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                : base(p0, p1)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public override void commandAction(Command c, Item item)
            {
                This_xx_TrackRecordingCrossPlatform_0.selectHeartRateDevice();
            }
        }
        /// <summary>
        /// Holds no form reference; its command only opens a help page through AlertBox.showIntent.
        /// </summary>
        public class HeartRateHelpButton : ButtonItem
        {
            public HeartRateHelpButton(String p0)
                : base(p0)
            {

            }
            public HeartRateHelpButton(String p0, String p1)
                : base(p0, p1)
            {

            }

            public override void commandAction(Command c, Item item)
            {
                AlertBox.showIntent("http://mapwiki.example/wiki/index.php/Pulsgurte_verwenden");
            }
        }

        /// <summary>
        /// Display changes are queued through GuiMaster.callSerially, while each heart-rate sample
        /// is passed straight to the current recording track on the calling thread.
        /// </summary>
        public class HeartRateReceiver : IHeartRateReceiver
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public HeartRateReceiver(TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public virtual void onHeartRateStateChanged(int state, string errorInfo)
            {
                GuiMaster.callSerially(new ShowConnectionStateRunnable(state, This_xx_TrackRecordingCrossPlatform_0));
            }

            public virtual void onHeartRateSampleReceived(long estTimestamp, int heartRate)
            {
                // The display update is queued but the sample is recorded immediately; when no
                // track manager or recording track exists, the sample is only displayed.
                GuiMaster.callSerially(new ShowHeartRateRunnable(heartRate, This_xx_TrackRecordingCrossPlatform_0));

                ITrackManagement tm = Application.getInstance().getTrack();
                if (tm != null)
                {
                    Track t = tm.getRecordingTrackApp();
                    if (t != null)
                    {
                        t.onHeartRateSampleReceived(estTimestamp, heartRate);
                    }
                }
            }

            public virtual void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast)
            {
            }

            /// <summary>
            /// Keeps the state captured at callback time, so the queued update applies exactly that
            /// value even if later reports follow.
            /// </summary>
            public class ShowConnectionStateRunnable : java.lang.Runnable
            {
                int state;
                TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
                public ShowConnectionStateRunnable(int state, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                {
                    this.state = state;
                    this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
                }

                public virtual void run()
                {
                    This_xx_TrackRecordingCrossPlatform_0.setHeartRateDeviceConnectionState(state);
                }
            }

            public class ShowHeartRateRunnable : java.lang.Runnable
            {
                int heartRate;
                TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
                public ShowHeartRateRunnable(int heartRate, TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
                {
                    this.heartRate = heartRate;
                    this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
                }

                public virtual void run()
                {
                    // Shows the plain number, for example 72, with no unit.
                    This_xx_TrackRecordingCrossPlatform_0.mHeartRateItem.setText(java.lang.IntegerJava.ToString(heartRate));
                }
            }
        }

        /// <summary>
        /// Only queues the refresh; the widgets change later, when updateItemStatesSync runs.
        /// </summary>
        public virtual void updateItemStates()
        {
            GuiMaster.callSerially(new UpdateItemStatesRunnable(this));
        }

        public class UpdateItemStatesRunnable : java.lang.Runnable
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public UpdateItemStatesRunnable(TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }

            public virtual void run()
            {
                This_xx_TrackRecordingCrossPlatform_0.updateItemStatesSync();
            }

        }
        /// <summary>
        /// Stopped enables the name field and the Spur controls, clears the name, shows a green
        /// Start and disables Stop and the waypoint button. Paused locks the name and Spur
        /// controls, shows a green Resume and enables only Stop. Started shows an orange Pause and
        /// enables Stop and the waypoint button. Any other state leaves these controls as they are.
        /// </summary>
        public virtual void updateItemStatesSync()
        {

            try
            {

                switch (Application.getInstance().getTrack().getRecordTrackStateApp())
                {

                    case ITrackManagementImpl.RecordingStopped:

                        mNameEdit.setEnabled(true);

                        // Clearing the name means the next recording gets a default name unless
                        // the user types one.
                        mNameEdit.setString("");

                        mSpurCheckBox.setEnabled(true);
                        mSpurCheckBoxLabel.setEnabled(true);

                        mStartButton.setItemBackgroundColor(ColorAppleGreen);

                        mStartButton.setText(StringTable.mTrackRecording_RecordStart);

                        mStopButton.setEnabled(false);
                        mPoiButton.setEnabled(false);
                        break;

                    case ITrackManagementImpl.RecordingPaused:

                        mNameEdit.setEnabled(false);
                        // Fills the locked field with the recording track's file name, but only if
                        // the field is empty.
                        updateNameEditTrackName();

                        mSpurCheckBox.setEnabled(false);
                        mSpurCheckBoxLabel.setEnabled(false);

                        mStartButton.setItemBackgroundColor(ColorAppleGreen);

                        mStartButton.setText(StringTable.mTrackRecording_RecordResume);
                        mStopButton.setEnabled(true);
                        mPoiButton.setEnabled(false);
                        break;

                    case ITrackManagementImpl.RecordingStarted:

                        mNameEdit.setEnabled(false);
                        updateNameEditTrackName();

                        mSpurCheckBox.setEnabled(false);
                        mSpurCheckBoxLabel.setEnabled(false);

                        mStartButton.setItemBackgroundColor(ColorAppleOrange);

                        mStartButton.setText(StringTable.mTrackRecording_RecordPause);
                        mStopButton.setEnabled(true);

                        mPoiButton.setEnabled(true);
                        break;
                }

                // The filter box is refreshed from the saved property on every pass, whatever the
                // recording state.
                mFilterCheckBox.setSelectedIndex(PropertyManagerMe.getInstance().getPropertyBool("use filter"));
            }
            catch (Exception e)
            {
                // A failure is logged without a UI message and can leave the controls only partly
                // updated.
                Log.logErrorNoUi("#updateItemStates", e);
            }
        }

        /// <summary>
        /// Keeps any name the user typed. Only an empty or null field is filled, with
        /// FileIo.getFileFromPath of the recording track's name, and only when a recording track
        /// exists.
        /// </summary>
        public virtual void updateNameEditTrackName()
        {
            string name = mNameEdit.getString();
            if (StringHelper.isNullOrEmpty(name))
            {
                Track t = Application.getInstance().getTrack().getRecordingTrackApp();
                if (t != null)
                {
                    name = FileIo.getFileFromPath(t.getName());
                    mNameEdit.setString(name);
                }
            }
        }

        // IApplicationCallBack
        public virtual void onApplicationEvent(ApplicationEvent reason, Object context)
        {

            // Start, pause and stop all lead to the same refresh; other events are ignored.
            if (reason == IApplicationCallbackImpl.EVENT_TRACK_START)
            {
                updateItemStates();
            }
            else if (reason == IApplicationCallbackImpl.EVENT_TRACK_PAUSE)
            {
                updateItemStates();
            }
            else if (reason == IApplicationCallbackImpl.EVENT_TRACK_STOP)
            {
                updateItemStates();
            }

        }

        //
        //
        // INTERFACE IStatisticListener
        public virtual void notifyStatisticValueChange(int reason)
        {
            // The reason is not examined; the duration is read again when the queued runnable
            // runs, so several quick notifications each show the then-current value.
            GuiMaster.callSerially(new ShowDurationRunnable(this));
        }

        public class ShowDurationRunnable : java.lang.Runnable
        {
            TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0;
            public ShowDurationRunnable(TrackRecordingCrossPlatform This_xx_TrackRecordingCrossPlatform_0)
            {
                this.This_xx_TrackRecordingCrossPlatform_0 = This_xx_TrackRecordingCrossPlatform_0;
            }
            public virtual void run()
            {

                //  CALLED PERIODICALLY

                if (StatisticProvider.getInstance().isStarted())
                {
                    // While statistics are started, shows the duration label, a space and the
                    // formatted time value.
                    This_xx_TrackRecordingCrossPlatform_0.mCurrentTrackDuration.setText(StringTable.mTrackStatistic_Duration + " " + StatisticProvider.getInstance().getStatistcValue(StatisticValueTime.KEY).getFromatedValue());
                }
                else
                {
                    // When isStarted is false, the fixed mEmptyDuration is shown, so the label
                    // reads zero time.
                    This_xx_TrackRecordingCrossPlatform_0.mCurrentTrackDuration.setText(StringTable.mTrackStatistic_Duration + " " + mEmptyDuration);
                }


            }
        };

        /// <summary>
        /// Placeholder in hours:minutes:seconds, shown whenever statistics are not started.
        /// </summary>
        public const String mEmptyDuration = "00:00:00";

        //////////////////


        public virtual void stopRecording()
        {
            // The lock on the form keeps stop, start and pause from interleaving. The order is:
            // disconnect the heart-rate device, stop statistics for the current recording track,
            // then stop the track manager's recording. A failure in either of the last two steps
            // is logged, and the steps after it are skipped.
            lock (this)
            {
                try
                {
                    disconnectHeartRateDevice(mSelectedHeartRateService);

                    StatisticProvider.getInstance().stop((pelvabex.apps.common.Application.getInstance().getTrack().getRecordingTrackApp()));

                    Application.getInstance().getTrack().stopRecordTrackApp(true);
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi(e.ToString());
                }
            }
        }




        public virtual void startRecording()
        {
            // Under the form lock, this connects the heart-rate device only when starting from
            // stopped. It creates a Track when none is recording, or on resume may open a new
            // segment. Then it starts the track manager and statistics and records the start time
            // in mPauseTime.
            lock (this)
            {
                try
                {
                    ITrackManagement tm = Application.getInstance().getTrack();
                    Track t = tm.getRecordingTrackApp();

                    if (tm.getRecordTrackStateApp() == ITrackManagementImpl.RecordingStopped)
                    {
                        // Only a start from the stopped state connects the device; a resume keeps
                        // whatever connection exists.
                        connectToHeartRateDevice(mSelectedHeartRateService, mSelectedHeartRateDevice);
                    }



                    // Spur recording is decided only when a new track is created; on resume false
                    // is passed to startRecordTrackApp.
                    bool spur = false;
                    long unix_time = SystemJava.currentTimeMillis();

                    if (t == null)
                    {
                        string name = mNameEdit.getString();

                        // A blank name is replaced by the default track name, which is also
                        // written back into the field. Otherwise each '/' becomes '_', so the name
                        // stays a single path element; for example, "a/b" gives "a_b.trk".
                        if (name.Trim().Length == 0)
                        {
                            name = TrackUtil.getDefaultTrackName();
                            mNameEdit.setString(name);
                        }
                        else
                        {
                            name = name.Replace('/', '_');
                        }

                        //
                        // LEGACY
                        //
                        String path;
                        // A "use ape dir" value of exactly 1 selects the ape tracks directory; any
                        // other value selects the normal tracks directory.
                        if (PropertyManagerMe.getInstance().getPropertyInt("use ape dir") == 1)
                        {
                            path = Application.getInstance().getApeDirectory("tracks");
                        }
                        else
                        {
                            path = Application.getInstance().getDirectory("tracks");
                        }
                        // The file path is the directory, the name and ".trk" joined with no
                        // separator added, so "tracks/" and "Walk" give "tracks/Walk.trk"; the
                        // directory string must therefore already end with a separator.
                        t = new Track(TrackParameterFactory.getInstance().getParameters(true, false),
                            path + name + ".trk");


                        spur = mSpurCheckBox.isSelected();
                    }
                    else
                    {
                        // mPauseTime was set by pauseRecording. A 5000 ms pause exceeds 3000 and
                        // starts a new segment, while after a 2000 ms pause recording continues in
                        // the old segment.
                        if ((unix_time - mPauseTime) > 3000)
                        {
                            t.startSegment(true);
                        }
                    }

                    // The filter is taken from the checkbox before the track manager starts
                    // recording, so new and resumed tracks both follow the current setting.
                    t.setFilter(mFilterCheckBox.isSelected());
                    tm.startRecordTrackApp(t, spur);

                    StatisticProvider.getInstance().start(t);

                    // Also set on start, so the field always holds the time of the latest start or
                    // pause.
                    mPauseTime = unix_time;



                    updateItemStates();

                    // After starting, the user is warned if the platform reports power-save mode
                    // or a GPS background problem; neither check stops the recording.
                    if (valderen.platform.Platform.Instance.isPowerSaveModeEnabled()) {
                        AlertBox.showInfo2(null, StringTable.mGpsPowerSaveModeEnabled, true);
                    }

                    if (valderen.platform.Platform.Instance.hasGPSBackgroundIssue())
                    {
                        AlertBox.showInfoWithLinkToUrlAndNoShowOption("Huawei: Android 8 Fehler",
                            "Dieses Huawei Gerät hat möglicherweise ein fehlerhaftes Android 8 Huawei-SW-Update, welches den GPS Hintergrund-Prozess nicht unterstützt.\n" +
                            "Dadurch kann es bei der Aufzeichung zu GPS Ausfällen kommen, unter 'Mehr Info' in den FAQs sind mögliche Lösungen zu finden \n",
                            "Mehr Info",
                            "http://mapwiki.example/wiki/index.php/Fragen_und_Antworten#Warum_bricht_die_Track-Aufzeichnung_auf_meinen_Huawei_Ger.C3.A4t_ab.3F");
                    }

                    // Runs last, so the heart-rate text reflects the recording state that has just
                    // been set.
                    updateHeartRateDeviceText();
                }
                catch (Exception e)
                {

                    // Any failure is logged without a UI message, and the steps after it,
                    // including the button refresh, are skipped.
                    Log.logErrorNoUi(e.ToString());

                }
            }
        }





        /// <summary>
        /// The waypoint button that calls this is enabled only while recording is started, as set
        /// in updateItemStatesSync.
        /// </summary>
        public virtual void addPoiToRecording()
        {
            TrackManagementDialog.addTrackPoint();
        }


        public virtual void pauseRecording()
        {
            lock (this)
            {
                try
                {
                    // The pause time is recorded before the track is paused so the next
                    // startRecording can measure how long the pause lasted; statistics are paused
                    // after the track.
                    mPauseTime = SystemJava.currentTimeMillis();
                    Application.getInstance().getTrack().pauseRecordTrackApp();
                    StatisticProvider.getInstance().pause();
                }
                catch (Exception e)
                {
                    Log.logErrorNoUi(e.ToString());
                }
            }
        }
    }
}
