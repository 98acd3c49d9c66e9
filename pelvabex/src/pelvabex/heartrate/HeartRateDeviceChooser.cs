/*
 * Finds heart-rate devices through the platform's heart-rate services, either by letting the user
 * pick one from a popup form or by searching for a device with a given name. The services are
 * fetched once from the service manager. Scan starts, scan stops and the handling of each reported
 * device are posted through GuiMaster.callSerially, and each report marked as last restarts the
 * scan while mContinueScan is set, so scanning continues until the user cancels. Each new named
 * device becomes a button; a click reports the current service and that device to the listener and
 * hides the form. HeartRateDeviceSearcher performs the named search without UI.
 */
using System;
using java.lang;
using java.util;
using javax.microedition.lcdui;
using shared.valderen.io;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.util;
using pelvabex.gui;
namespace pelvabex.heartrate
{
    public class HeartRateDeviceChooser : ObjectJava , IHeartRateReceiver, ItemStateListener, CommandListener 
    {
        // device chooser
        public IHeartRateDeviceChooserListener mListener;
        public ChoiceGroup mServiceChoice;
        /// <summary>
        /// Devices already shown as buttons; AddChoiceTask checks it to skip repeated reports, and
        /// stopScanImpl empties it together with the buttons.
        /// </summary>
        public VectorNS<object> mFoundDevices;
        public Form mChooserForm;
        public IHeartRateService[] mHeartRateServices;
        public string[] mServiceNames;
        public IHeartRateService mCurrentService;
        public Command mCancelCommand;
        /// <summary>
        /// Cleared on cancel; while it is set, each final report of a scan batch starts another
        /// scan.
        /// </summary>
        public bool mContinueScan;
        public Displayable mPreviousDisplayable;
        public HeartRateDeviceChooser() 
        {
            mFoundDevices = new VectorNS<object>();
        }
        /// <summary>
        /// Fetches the services only on the first call; later calls, including the one from
        /// connectToHeartRateDevice, reuse the same array.
        /// </summary>
        public virtual void initializeServices()
        {
            if (mHeartRateServices == null)
            {
                mHeartRateServices = platform.services.ServiceManager.me().getHeartRateServices();
                // update services name array
                string[] names = new string[mHeartRateServices.Length];
                for (int i = 0; i < mHeartRateServices.Length; i++)
                {
                    Log.println("[" + i + "] " + mHeartRateServices[i].getName());
                    names[i] = mHeartRateServices[i].getName();
                }
            }
        }
        /// <summary>
        /// Builds a fresh form on every call and resets mContinueScan, so a previously cancelled
        /// chooser scans again. Only the first service is scanned at first; with no services the
        /// form is shown but no scan starts.
        /// </summary>
        public virtual void chooseHeartRateDevice(IHeartRateDeviceChooserListener listener)
        {
            mListener = listener;
            mPreviousDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
            mContinueScan = true;
            initializeServices();
            mChooserForm = new Form(shared.valderen.lang.StringTable.mHeartRateBtLe_SearchForDevices, shared.valderen.microedition.lcdui.VisualisationMode.DisplayAsPopup);
            mChooserForm.setItemStateListener(this);
            mChooserForm.setCommandListener(this);
            mCancelCommand = new Command(shared.valderen.lang.StringTable.mBack, Command.BACK, 0);
            mChooserForm.addCommand(mCancelCommand);
            Ticker ticker = new Ticker(shared.valderen.lang.StringTable.mHeartRateBtLe_SearchForDevices);
            mChooserForm.setTicker(ticker);
            mChooserForm.showDisplayable(null);
            // start scan with the first service
            if (mHeartRateServices.Length > 0)
            {
                startScanWithService(mHeartRateServices[0], true);
            }
        }
        public virtual void connectToHeartRateDevice(string name, IHeartRateDeviceChooserListener listener, long timeout)
        {
            initializeServices();
            // A positive timeout in milliseconds becomes an absolute deadline: 30000 passed at
            // time T gives T + 30000. Zero or less stays as it is and means there is no deadline.
            if (timeout > 0)
            {
                timeout += new Date().getTime();
            }
            // Only the first service is searched; with no services, the listener is never called.
            if (mHeartRateServices.Length > 0)
            {
                new HeartRateDeviceSearcher(mHeartRateServices[0], name, timeout, listener).startSearch();
            }
        }
        /// <summary>
        /// Receiver for the search without UI; it ignores state changes and samples and reacts only
        /// to reported devices.
        /// </summary>
        public class HeartRateDeviceSearcher : ObjectJava , IHeartRateReceiver
        {
            public IHeartRateDeviceChooserListener mListener;
            public string mDeviceName;
            public long mTimeout;
            public IHeartRateService mService;
            public long mStartScanTime;
            public HeartRateDeviceSearcher(IHeartRateService service, string deviceName, long timeout, IHeartRateDeviceChooserListener listener)
            {
                mListener = listener;
                mDeviceName = deviceName;
                mTimeout = timeout;
                mService = service;
            }
            /// <summary>
            /// Posts a SearchTask, which stops any running receive before starting a new scan.
            /// </summary>
            public virtual void startSearch()
            {
                // restart scan
                GuiMaster.callSerially(new SearchTask(this, this));
            }
            public virtual void stopSearch()
            {
                try
                {
                    if (mService != null)
                    {
                        mService.stopReceive();
                    }
                }
                catch (Exception e)
                {
                    ExceptionEx.printStackTrace(e);
                }
            }
            public virtual void onHeartRateStateChanged(int state, string errorInfo)
            {
            }
            public virtual void onHeartRateSampleReceived(long estTimestamp, int heartRate)
            {
            }
            /// <summary>
            /// A device whose name equals mDeviceName ends the search and is reported together with
            /// this searcher's service; other reports matter only when they close a batch.
            /// </summary>
            public virtual void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast)
            {
                if (choice != null)
                {
                    if (mDeviceName.Equals(choice.getName()))
                    {
                        stopSearch();
                        mListener.onHeartRateDeviceSelected(mService, choice);
                        return;
                    }
                }
                // continue receiving while the timeout is not reached
                if (isLast)
                {
                    long now = new Date().getTime();
                    // At the end of a batch, receiving restarts until the deadline passes; after
                    // that nothing further happens and the listener is not called. Failures to
                    // restart are swallowed.
                    if (mTimeout <= 0 || (now < mTimeout))
                    {
                        try
                        {
                            mService.startReceive(this, null, 0L);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            private class SearchTask : Runnable
            {
                private IHeartRateReceiver mReceiver;
                private HeartRateDeviceSearcher mSearcher;
                public SearchTask(IHeartRateReceiver receiver, HeartRateDeviceSearcher searcher)
                {
                    mReceiver = receiver;
                    mSearcher = searcher;
                }
                public virtual void run()
                {
                    try
                    {
                        // Stopping first ends any receive still running on the service before the
                        // new scan starts.
                        mSearcher.stopSearch();
                        mSearcher.mService.startScan(mReceiver, 0L);
                        mSearcher.mStartScanTime = new Date().getTime();
                    }
                    catch (Exception e)
                    {
                        ExceptionEx.printStackTrace(e);
                    }
                }
            }
        }
        /// <summary>
        /// Stops receiving on the current service and, when asked, forgets the found devices and
        /// removes every SimpleButton from the form. Exceptions are printed and swallowed.
        /// </summary>
        public virtual void stopScanImpl(bool clearDevices)
        {
            try
            {
                if (mCurrentService != null)
                {
                    mCurrentService.stopReceive();
                }
                if (clearDevices)
                {
                    mFoundDevices.clear();
                    for (int n = 0; n < mChooserForm.size(); n++)
                    {
                        Item i = mChooserForm.get(n);
                        if (i is SimpleButton)
                        {
                            mChooserForm.delete(n);
                            // Deleting shifts later items down, so the index steps back to recheck
                            // the same slot: with buttons at 1 and 2, deleting 1 moves the other
                            // button to 1, which the next pass checks.
                            n--;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionEx.printStackTrace(e);
            }
        }
        /// <summary>
        /// Posted rather than run directly, so it is queued in order with the start-scan and
        /// add-choice tasks.
        /// </summary>
        public virtual void stopScan(bool clearDevices)
        {
            GuiMaster.callSerially(new StopScanTask(clearDevices, this));
        }
        /// <summary>
        /// Queues the service switch; the receiver gets the scan reports, and the two-argument form
        /// passes the chooser itself.
        /// </summary>
        public virtual void startScanWithService(IHeartRateService service, bool clearDevices, IHeartRateReceiver receiver)
        {
            GuiMaster.callSerially(new StartScanTask(service, clearDevices, receiver, this));
        }
        public virtual void startScanWithService(IHeartRateService service, bool clearDevices)
        {
            startScanWithService(service, clearDevices, ((IHeartRateReceiver)this));
        }
        /// <summary>
        /// Only state 4 is handled, by hiding the form and showing an alert; other states are
        /// ignored.
        /// </summary>
        public virtual void onHeartRateStateChanged(int state, string errorInfo)
        {
            // bluetooth not available
            if (state == 4)
            {
                if (mChooserForm != null)
                {
                    mChooserForm.hideDisplayable();
                }
                AlertBox.showInfo(shared.valderen.lang.StringTable.mAttention, shared.valderen.lang.StringTable.mBluetoothNotEnabledMessage);
            }
        }
        public virtual void onHeartRateSampleReceived(long estTimestamp, int heartRate)
        {
        }
        /// <summary>
        /// Reports the device together with the service that was scanning, then hides the form.
        /// </summary>
        public virtual void onHeartRateDeviceSelected(IHeartRateChoice choice)
        {
            mListener.onHeartRateDeviceSelected(mCurrentService, choice);
            if (mChooserForm != null)
            {
                mChooserForm.hideDisplayable();
            }
        }
        public virtual void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast)
        {
            // Service callbacks only queue an AddChoiceTask, so all changes to the form come from
            // the callSerially queue.
            GuiMaster.callSerially(new AddChoiceTask(choice, isLast, this));
        }
        public virtual void itemStateChanged(Item item)
        {
            if (item == mServiceChoice)
            {
                int idx = mServiceChoice.getSelectedIndex();
                // The index is checked against the services array before the chosen service is
                // scanned with the list cleared.
                if (idx < mHeartRateServices.Length)
                {
                    startScanWithService(mHeartRateServices[idx], true);
                }
            }
        }
        public virtual void commandAction(Command c, Displayable d)
        {
            if (c == mCancelCommand)
            {
                // Cleared before the stop is queued, so an AddChoiceTask already waiting in the
                // queue does not restart the scan.
                mContinueScan = false;
                stopScan(true);
                if (mChooserForm != null)
                {
                    mChooserForm.hideDisplayable();
                }
            }
        }
        private class StopScanTask : Runnable
        {
            private bool mClearDevices;
            private HeartRateDeviceChooser mChooser;
            public StopScanTask(bool clearDevices, HeartRateDeviceChooser chooser)
            {
                mClearDevices = clearDevices;
                mChooser = chooser;
            }
            public virtual void run()
            {
                mChooser.stopScanImpl(mClearDevices);
            }
        }
        private class StartScanTask : Runnable
        {
            private IHeartRateService mService;
            private bool mClearDevices;
            private IHeartRateReceiver mReceiver;
            private HeartRateDeviceChooser mChooser;
            public StartScanTask(IHeartRateService service, bool clearDevices, IHeartRateReceiver receiver, HeartRateDeviceChooser chooser)
            {
                mService = service;
                mClearDevices = clearDevices;
                mReceiver = receiver;
                mChooser = chooser;
            }
            public virtual void run()
            {
                try
                {
                    // The previous service is stopped while mCurrentService still refers to it,
                    // and only then is the new service stored and scanned; in the opposite order,
                    // the new service would be the one stopped.
                    mChooser.stopScanImpl(mClearDevices);
                    mChooser.mCurrentService = mService;
                    mChooser.mCurrentService.startScan(mReceiver, 0L);
                }
                catch (Exception e)
                {
                    ExceptionEx.printStackTrace(e);
                }
            }
        }
        private class AddChoiceTask : Runnable
        {
            private IHeartRateChoice mChoice;
            private bool mIsLast;
            private HeartRateDeviceChooser mChooser;
            public AddChoiceTask(IHeartRateChoice choice, bool isLast, HeartRateDeviceChooser chooser)
            {
                mChoice = choice;
                mIsLast = isLast;
                mChooser = chooser;
            }
            public virtual void run()
            {
                // Null choices, choices already shown and choices with an empty or missing name
                // get no button; repeats are detected by the list's contains check.
                if (mChoice != null && !mChooser.mFoundDevices.contains(mChoice))
                {
                    string name = mChoice.getName();
                    if (name != null && StringEx.Length(name) > 0)
                    {
                        mChooser.mChooserForm.append(new DeviceButton(name, mChoice, mChooser));
                        mChooser.mFoundDevices.add(mChoice);
                    }
                }
                // After the last report of a batch, the same service is scanned again without
                // clearing, so existing buttons stay. Any other call, including each non-last
                // report, removes the ticker.
                if (mIsLast && mChooser.mContinueScan)
                {
                    mChooser.startScanWithService(mChooser.mCurrentService, false);
                }
                else
                {
                    // hide ticker
                    mChooser.mChooserForm.setTicker(null);
                }
            }
        }
        /// <summary>
        /// Button for one found device; a click passes its choice to onHeartRateDeviceSelected.
        /// </summary>
        private class DeviceButton : SimpleButton
        {
            private IHeartRateChoice mChoice;
            private HeartRateDeviceChooser mChooser;
            public DeviceButton(string label, IHeartRateChoice choice, HeartRateDeviceChooser chooser)
                : base(label)
            {
                mChoice = choice;
                mChooser = chooser;
            }
            public DeviceButton(string label, string text, IHeartRateChoice choice, HeartRateDeviceChooser chooser)
                : base(label, text)
            {
                mChoice = choice;
                mChooser = chooser;
            }
            public override void onClick()
            {
                mChooser.onHeartRateDeviceSelected(mChoice);
            }
        }
    }

}
