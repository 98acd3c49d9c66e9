/*
 * Adds a search-menu item that opens a form listing the platform's heart-rate services, with a
 * popup, a value line and Start and Stop buttons. Start stores the chosen service in
 * mCurrentService and begins receiving with a receiver whose callbacks are queued onto the UI
 * thread through callSerially. State and sample callbacks overwrite the form's value line. Each
 * offered device goes into a lazily built choice list and a matching vector. Picking from that
 * list stores the choice and connects, any other command stops receiving, and then the list is
 * dropped. init must run first, because the menu callback reaches the plugin only through the
 * static mInst.
 */
namespace pelvabex.plugins.HeartRate
{
    using System;
    using Runnable = java.lang.Runnable;

    using javax.microedition.lcdui;
    using javax.microedition.io;

    using shared.valderen.io;
    using shared.valderen.lang;
    using shared.valderen.services;
    using shared.valderen.util;

    using pelvabex.apps.common;
    using pelvabex.gui;
    using pelvabex.history;

    /// <summary>
    /// Plugin page for heart-rate sensors: pick a service, start receiving, choose a found device,
    /// see state and readings.
    /// </summary>
    public class HeartRate : java.lang.ObjectJava
    {
        /// <summary>
        /// Set by init and cleared by uninit; this plugin's own members do not read it after
        /// registering the menu item.
        /// </summary>
        public static IApplication mApp;
        /// <summary>
        /// The menu callback holds no reference of its own and reads this static each time the item
        /// is selected.
        /// </summary>
        public static HeartRate mInst;

        public static string getPluginName()
        {
            return "HeartRate";
        }

        public static void init(IApplication app)
        {
            mApp = app;

            mInst = new HeartRate();

            // The callback carries no state, so every selection works on whatever mInst holds at
            // that moment.
            mApp.getMenuManager().getSearchMenu().addItem(new shared.valderen.mainmenu.MenuItemDef(StringTable.mHeartRatePlugin_Title, "history.svg", new StartHeartRateCallback()), true);
        }

        public class StartHeartRateCallback : shared.valderen.mainmenu.IMenuCallback
        {
            public virtual void onMenuItemSelected(object context)
            {
                mInst.startHeartRate();
            }
        }

        /// <summary>
        /// Only the statics are cleared; the registered menu item and any service that is still
        /// receiving are left as they are.
        /// </summary>
        public static void uninit(IApplication app)
        {
            mApp = null;
            mInst = null;
        }

        /// <summary>
        /// Null means no device list exists; the next device reported by a receiver builds and
        /// shows a new one.
        /// </summary>
        public javax.microedition.lcdui.ListLegacy mDeviceChoiceList;
        /// <summary>
        /// Filled in step with mDeviceChoiceList, so position i in both refers to the same device
        /// choice.
        /// </summary>
        public pelvabex.util.VectorNS mDeviceChoiceVector;

        /// <summary>
        /// Built lazily on the first device found; the list is shown at once and remembers the
        /// screen it covered for the way back.
        /// </summary>
        public virtual ListLegacy getDeviceChoiceList()
        {
            if (mDeviceChoiceList == null)
            {
                mDeviceChoiceVector = new pelvabex.util.VectorNS();
                mDeviceChoiceList = new ListLegacy(StringTable.mHeartRateDevices, Choice.IMPLICIT);
                // Captured before the list is made current, so Back or Select returns to the
                // screen the list covered.
                Displayable back = GuiMaster.getDefaultDisplay().getCurrent();
                GuiMaster.getDefaultDisplay().setCurrent(this.mDeviceChoiceList);
                mDeviceChoiceList.setTicker(new Ticker(StringTable.mHeartRateBtLe_SearchForDevices));
                mDeviceChoiceList.addCommand(GuiMaster.BACK_CMD);
                mDeviceChoiceList.setCommandListener(new DeviceChoiceListener(back, this));
            }
            return mDeviceChoiceList;
        }

        public class DeviceChoiceListener : javax.microedition.lcdui.CommandListener
        {
            /// <summary>
            /// The screen to restore after any command, whether or not a device was chosen.
            /// </summary>
            private javax.microedition.lcdui.Displayable previousDisplayable;
            private HeartRate This_xx_HeartRate_0;

            public DeviceChoiceListener(javax.microedition.lcdui.Displayable previousDisplayable, HeartRate This_xx_HeartRate_0)
            {
                this.previousDisplayable = previousDisplayable;
                this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
            }

            /// <summary>
            /// Select connects to the chosen device; Back stops receiving. Either way the list is
            /// dropped so the next search builds a new one.
            /// </summary>
            public virtual void commandAction(Command c, Displayable d)
            {
                try
                {
                    if (c == ListLegacy.SELECT_COMMAND)
                    {
                        // For example, selecting the second entry gives 1, which picks the second
                        // choice added to the vector.
                        int sel = This_xx_HeartRate_0.mDeviceChoiceList.getSelectedIndex();
                        // The vector and the list are filled together, so the list index picks the
                        // matching choice.
                        IHeartRateChoice deviceChoice = (IHeartRateChoice) This_xx_HeartRate_0.mDeviceChoiceVector.elementAt(sel);
                        Log.println("deviceChoice: " + deviceChoice);
                        if (deviceChoice != null)
                        {
                            //###JAVA2CS_IGNORE_BEGIN
                            platform.services.ServiceManager.me().storeHeartRateServiceChoice(This_xx_HeartRate_0.mCurrentService, deviceChoice);
                            //###JAVA2CS_IGNORE_END
                        }

                        // The service that started the search is the one asked to connect.
                        This_xx_HeartRate_0.mCurrentService.connectToDevice(deviceChoice, 0);
                    }
                    else
                    {
                        // Any command other than SELECT, not only Back, ends up here.
                        This_xx_HeartRate_0.mCurrentService.stopReceive();
                    }
                    // The screen is restored before the list is dropped; both steps are skipped if
                    // connecting or stopping throws.
                    GuiMaster.getDefaultDisplay().setCurrent(previousDisplayable);
                    // Only the list reference is cleared; the vector is replaced together with the
                    // list when getDeviceChoiceList next builds one.
                    This_xx_HeartRate_0.mDeviceChoiceList = null;
                }
                catch (Exception ex)
                {
                    // On failure the device list stays on screen and keeps its entries, so later
                    // found devices are appended to it.
                    Log.logError("#Chose Device failed!", ex);
                }
            }
        }

        /// <summary>
        /// Null until the first Start click; it keeps the last started service after Stop, so a
        /// later Stop calls that same service again.
        /// </summary>
        public IHeartRateService mCurrentService;

        /// <summary>
        /// Lists the platform heart-rate services in a popup with Start and Stop buttons; an index
        /// in the popup matches the services array.
        /// </summary>
        public virtual void startHeartRate()
        {
            Log.println("HeartRate - onMenuItemSelected");
            // Services are read again each time the form opens, so the popup reflects the current
            // platform list.
            IHeartRateService[] services = platform.services.ServiceManager.me().getHeartRateServices();
            Log.println("HearRateServices found: " + services.Length);

            // The names are built in array order, so popup index i maps to services[i]. With no
            // services the popup is empty and Start returns at once.
            String[] names = new String[services.Length];
            for (int i = 0; i < services.Length; i++)
            {
                Log.println("[" + i + "] " + services[i].getName());
                names[i] = services[i].getName();
            }

            FormLegacy form = new FormLegacy(StringTable.mHeartRatePlugin_Title);
            ChoiceGroup serviceChoice = new ChoiceGroup(StringTable.mHeartRatePlugin_Type, Choice.POPUP, names, null);
            form.append(serviceChoice);

            // The one item that every receiver created by Start writes to, so the newest
            // callback's text replaces the previous one.
            StringItem currentValue = new StringItem(StringTable.mHeartRatePlugin_CurrentValue, "");
            form.append(currentValue);

            // Start receives the same array and popup, which keeps the index mapping between them
            // intact.
            form.append(new StartButton(StringTable.mStart, services, serviceChoice, currentValue, this));

            // Stop works only through the instance field, so it acts on whichever service Start
            // chose last.
            form.append(new StopButton(StringTable.mStop, this));

            // The form is made current without remembering the previous screen, and it adds no
            // Back command.
            GuiMaster.getDefaultDisplay().setCurrent(form);
        }

        public class StartButton : shared.valderen.microedition.lcdui.SimpleButton
        {
            private shared.valderen.services.IHeartRateService[] services;
            private ChoiceGroup serviceChoice;
            private StringItem currentValue;
            private HeartRate This_xx_HeartRate_0;

            public StartButton(string p0, IHeartRateService[] services, ChoiceGroup serviceChoice, StringItem currentValue, HeartRate This_xx_HeartRate_0) : base(p0)
            {
                this.services = services;
                this.serviceChoice = serviceChoice;
                this.currentValue = currentValue;
                this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
            }

            public StartButton(string p0, string p1, IHeartRateService[] services, ChoiceGroup serviceChoice, StringItem currentValue, HeartRate This_xx_HeartRate_0): base(p0, p1)
            {
                this.services = services;
                this.serviceChoice = serviceChoice;
                this.currentValue = currentValue;
                this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
            }

            /// <summary>
            /// Each Start click creates a new receiver bound to the shared value item and to the
            /// plugin instance.
            /// </summary>
            public class ShowHeartRateReceiver : shared.valderen.services.IHeartRateReceiver
            {
                private StringItem currentValue;
                private HeartRate This_xx_HeartRate_0;
                
                public ShowHeartRateReceiver (StringItem currentValue, HeartRate This_xx_HeartRate_0)
                {
                    this.currentValue = currentValue;
                    this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
                }

                /// <summary>
                /// Receiver callbacks can arrive off the UI thread, so each update is passed to
                /// callSerially.
                /// </summary>
                public virtual void onHeartRateStateChanged(int state, string errorInfo)
                {
                    GuiMaster.callSerially(new ShowStateRunnable(currentValue, state, errorInfo));
                }

                public class ShowStateRunnable : java.lang.Runnable
                {
                    private StringItem currentValue;
                    private int state;
                    private String errorInfo;

                    public ShowStateRunnable(StringItem currentValue, int state, String errorInfo)
                    {
                        this.currentValue = currentValue;
                        this.state = state;
                        this.errorInfo = errorInfo;
                    }

                    public virtual void run()
                    {
                        // STATE_CONNECTED is shown as "Running"; any other state as "Not Running",
                        // followed by the error text.
                        currentValue.setText((state == IHeartRateReceiverImpl.STATE_CONNECTED ? "Running" : "Not Running") + " " + errorInfo);
                    }
                }
                
                public virtual void onHeartRateSampleReceived(long estTimestamp, int heartRate)
                {
                    // For example, a heart rate of 72 with estTimestamp 1000 shows as "72 (time:
                    // 1000)".
                    GuiMaster.callSerially(new ShowSampleRunnable(heartRate, currentValue, estTimestamp));
                }

                public class ShowSampleRunnable : java.lang.Runnable
                {
                    private int heartRate;
                    private StringItem currentValue;
                    private long estTimestamp;

                    public ShowSampleRunnable(int heartRate, StringItem currentValue, long estTimestamp)
                    {
                        this.heartRate = heartRate;
                        this.currentValue = currentValue;
                        this.estTimestamp = estTimestamp;
                    }

                    public virtual void run()
                    {
                        currentValue.setText(heartRate + " (time: " + estTimestamp + ")");
                    }
                }
                
                public virtual void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast)
                {
                    // The vector and the list are both updated inside one run on the UI thread, so
                    // they stay in step.
                    GuiMaster.callSerially(new AddDeviceChoiceRunnable(choice, isLast, This_xx_HeartRate_0));
                }
                
                public class AddDeviceChoiceRunnable : java.lang.Runnable
                {
                    private IHeartRateChoice choice;
                    private bool isLast;
                    private HeartRate This_xx_HeartRate_0;

                    public AddDeviceChoiceRunnable(IHeartRateChoice choice, bool isLast, HeartRate This_xx_HeartRate_0)
                    {
                        this.choice = choice;
                        this.isLast = isLast;
                        this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
                    }

                    /// <summary>
                    /// A null choice adds nothing; isLast removes the search ticker when the device
                    /// search is over.
                    /// </summary>
                    public virtual void run()
                    {
                        // The first call builds and shows the list, so even a null choice that has
                        // isLast set opens an empty list.
                        ListLegacy mDeviceChoiceList = This_xx_HeartRate_0.getDeviceChoiceList();
                        if (choice != null)
                        {
                            This_xx_HeartRate_0.mDeviceChoiceVector.addElement(choice);
                            // The name is appended right after the vector element, so both get the
                            // same index.
                            mDeviceChoiceList.append(choice.getName(), null);
                        }
                        if (isLast)
                        {
                            mDeviceChoiceList.setTicker(null);
                        }
                    }
                }
            }

            public override void onClick()
            {
                // A negative index means no service is selected, so nothing starts.
                int idx = serviceChoice.getSelectedIndex();
                if (idx < 0)
                {
                    return;
                }
                // The service is stored before startReceive, so it stays current even if starting
                // throws, and Stop will then call stopReceive on it.
                This_xx_HeartRate_0.mCurrentService = services[idx];
                try
                {
                    IHeartRateChoice choice = null;
                    // Receiving starts with no device choice, so device selection is left to the
                    // service, which reports candidates through the receiver.
                    This_xx_HeartRate_0.mCurrentService.startReceive(new ShowHeartRateReceiver(currentValue, This_xx_HeartRate_0), choice, 0);
                }
                catch (Exception ex)
                {
                    Log.logError("startReceive", ex);
                }
            }
        }

        public class StopButton : shared.valderen.microedition.lcdui.SimpleButton
        {
            private HeartRate This_xx_HeartRate_0;

            public StopButton(string p0, HeartRate This_xx_HeartRate_0): base(p0)
            {
                this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
            }

            public StopButton(string p0, string p1, HeartRate This_xx_HeartRate_0): base(p0, p1)
            {
                this.This_xx_HeartRate_0 = This_xx_HeartRate_0;
            }

            /// <summary>
            /// Stop does nothing until Start has chosen a service; failures are only logged.
            /// </summary>
            public override void onClick()
            {
                if (This_xx_HeartRate_0.mCurrentService != null)
                {
                    try
                    {
                        This_xx_HeartRate_0.mCurrentService.stopReceive();
                    }
                    catch (Exception ex)
                    {
                        Log.logError("Stop", ex);
                    }
                }
            }
        }

        //@Override
        public override string ToString()
        {
            // Uses the same name that getPluginName reports.
            return getPluginName();
        }
    }
}
