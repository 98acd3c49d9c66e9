/*
 * Chooses and builds the GPS reader for a receiver. A name starting with "comm" gives a serial
 * reader. Any other name gives a file reader on Android, and it also makes createReader skip the
 * stored reader. With neither, the user picks a Bluetooth device from a list dialog. createReader
 * first tries the reader serialized in the "gpsreader" property; otherwise it builds a new one and
 * saves its serialized form there. The device dialog blocks on this object's monitor until
 * commandAction records the chosen index and notifies, or until 100 seconds pass.
 */
using System;

using java.lang;
using pelvabex.util;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.protocol.nmea0183;
using pelvabex.gui;
using java.io;
using pelvabex.bluetooth;
using shared.valderen.track;

namespace pelvabex.gps
{
    /// <summary> 
    /// \brief We support different GPS connections: 
    /// \brief1: named connections:
    /// *  - "comm..." (serial connection)
    /// *  - other names: file (Android only)
    /// * 
    /// 2: unnamed connections
    /// *  - device selected from the list of bluetooth devices
    /// 
    /// 
    /// </summary>
    public class GpsReceiver : GpsReceiverBase, javax.microedition.lcdui.CommandListener {
        /// <summary>
        /// Property key for the serialized form of the reader last created, reused on the next
        /// connect.
        /// </summary>
        public const string mPropertyGpsReader = "gpsreader";
        public string mFileName;
        public string mCommUrl;

        /// <summary>
        /// Static so initProperties registers the property type only once per process; initStatic
        /// clears it.
        /// </summary>
        public static bool mPropertiesInitialized;

        /** in case of true, we send start/stop, in case of false we just open/close. */
        public bool mSendStartStop;
        /// <summary>
        /// Index picked in the device dialog; commandAction writes it and createReaderNewNoProgress
        /// reads it after its wait.
        /// </summary>
        public int mIdx;
        private void initMembers() {
            mFileName = null;
            mCommUrl = null;
            mSendStartStop = false;
            mIdx = 0;
        }

        public GpsReceiver() : base() {
            initMembers();
        }

        public override void enableSpecialFilter(bool f) {
            /*UNUSED*/
        }

        public static void initStatic() {
            mPropertiesInitialized = false;
        }
        /// <summary>
        /// Only "filename" is accepted, with a null or string value; any other name or value type
        /// raises IllegalArgumentException.
        /// </summary>
        public override void dbgSetProperty(string property_name, object property_value) {
            if (property_name.Equals("filename")) {
                if (property_value != null && !(property_value is string)) {
                    throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(StringTable.mError_0022, new string[]{property_name}));
                } else {
                    mFileName = (string) property_value;
                }
            } else {
                throw new java.lang.IllegalArgumentException(StringHelper.replaceVariables(StringTable.mError_0023, new string[]{property_name}));
            }
        }
        
        public GpsReceiver(string name, bool send_start_stop) : base() {
            initMembers();
            mSendStartStop = send_start_stop;
            // name must not be null; a value such as "comm1" sets mCommUrl, and anything else is
            // taken as a file name.
            if (name.StartsWith("comm")) {
                mCommUrl = name;
            } else {
            	mFileName = name;
            }
        }

		/* Creates the protocol handler to be used. */
        public override IGpsProtocolHandler createProtocolHandler() {
            return new ProtocolHandler();
        }

        public override IGpsReader createReader(int mode) {
            Log.logInfo("createReader-0", Log.VL_DETAILED);
            IGpsReader reader = null;
            // Traced by mode: MODE_NO_SEARCH returns a stored reader at once; MODE_SEARCH also
            // returns a stored reader, because the new-reader branch is skipped, but the property
            // is cleared first; MODE_FORCE_SEARCH or a set file name always builds a new reader.
            if (mFileName == null && mode != IGpsReceiverImpl.MODE_FORCE_SEARCH) {
                reader = createReaderFromStorage();
                if (mode == IGpsReceiverImpl.MODE_NO_SEARCH) {
                    if (reader != null)
                        return reader;
                }/*reset search, if there is an error connecting, next time we look for */
                PropertyManagerMe.getInstance().setProperty(mPropertyGpsReader, "");
            }
            if (reader == null) {
                Log.logInfo("createReader - No reader created from storage", Log.VL_DETAILED);
                reader = createReaderNew();
                try {
                    if (reader != null) {
                        Log.logInfo("createReader - Store the reader.", Log.VL_DETAILED);
                        // Saving the serialized reader lets the next MODE_NO_SEARCH call rebuild
                        // it without showing the device list.
                        PropertyManagerMe.getInstance().setProperty(mPropertyGpsReader, MyObjectSerializer.doObject2String(reader));
                    }
                    else {
                        Log.logError(StringTable.mError_0024);
                    }
                }
                catch (System.Exception e) {
                    // A reader that was built but could not be stored is closed before rethrowing,
                    // so its connection is not left open.
                    Log.logErrorNoUi("createReader - ???: reader: " + reader, e);
                    if (reader != null) {
                        reader.close();
                    }
                    throw e;
                }
            }
            return reader;
        }

        /* Creates a GPS reader from the current storage, the reader is selected in the props. */
        public virtual IGpsReader createReaderFromStorage() {
            try {
                // Any deserialization failure is logged and turned into null, so createReader
                // falls back to building a new reader.
                return (IGpsReader) MyObjectSerializer.doString2Object(PropertyManagerMe.getInstance().getProperty(mPropertyGpsReader));
            }
            catch (System.Exception e) {
                Log.logInfo("createReaderFromStorage() failed!: " + PropertyManagerMe.getInstance().getProperty(mPropertyGpsReader) + "  " + e, 10);
            }
            return null;
        }

        /* Creates a GPS reader and. */
        public virtual IGpsReader createReaderNew() {
            IGpsReader reader = null;
            try {
                reader = createReaderNewNoProgress();
            }
            catch (System.Exception e) {
                throw e;
            }
            return reader;
        }

        public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d) {
            // The notify must run under lock(this), the monitor that createReaderNewNoProgress
            // waits on, or it would not wake that thread.
            mIdx = ((javax.microedition.lcdui.ListLegacy) d).getSelectedIndex();
            lock (this) {
                notify();
            }
        }

        public virtual IGpsReader createReaderNewNoProgress() {
            // Holding this monitor is what lets wait release it, so commandAction can take the
            // lock and notify while the dialog is open.
            lock (this) {
                Log.logInfo("getReaderNew - 0", Log.VL_DETAILED);
                if (valderen.platform.Platform.Instance.isAndroid() && mFileName != null) {
                    return new GpsReaderFile(mFileName);
                }
                if (mCommUrl != null) {
                    return new GpsReaderComm(mCommUrl, mSendStartStop);
                }
 /*No communication URL */          GpsReaderMonikerList mMonikerList = new GpsReaderMonikerList();
                BtGpsReaderMoniker.addAllBtGpsReaderMoniker(mMonikerList);
                Log.logInfo("getReaderNew - filled GpsMoniker list, size: " + mMonikerList.size(), Log.VL_DETAILED);
                if (mMonikerList.size() > 0) {
                    // Names keep the moniker order, so the selected list index addresses the same
                    // moniker.
                    VectorNS<string> devices = new VectorNS<string>(mMonikerList.getDeviceNames());
                    AlertBox.showList(StringTable.mGpsDeviceSelect, devices, this, Icons.getIcon("load.svg"));
                    // Waits at most 100 seconds; with no selection mIdx keeps its earlier value,
                    // which starts at 0.
                    wait(100000);
                }
                else {
                    throw new java.lang.RuntimeException(StringTable.mNoGpsFound);
                }
                // One device is used without looking at the dialog; with several, choosing the
                // third name gives elementAt(2).
                IGpsReaderMoniker mon = mMonikerList.size() > 1 ? mMonikerList.elementAt(mIdx) : mMonikerList.elementAt(0);
                // A null moniker at the chosen position is reported as no selection.
                if (mon == null) {
                    Log.logInfo("getReaderNew - No Gps Reader selected", 10);
                    throw new java.lang.RuntimeException(StringTable.mNoGpsSelected);
                }
                Log.logInfo("getReaderNew - Before create actual reader (from moniker)", Log.VL_DETAILED);
                IGpsReader rc = (IGpsReader) mon.createReader();
                Log.logInfo("getReaderNew - After create actual reader (from moniker)", Log.VL_DETAILED);
                return rc;
            }
        }

        /* Initalizes the properties (defaults), might be overwritten later. */
        public static void initProperties() {
            // Returns early once registration has succeeded; if it throws, the flag stays false
            // and a later call tries again.
            if (mPropertiesInitialized) {
                return;
            }
            try {
                PropertyManagerMe.getInstance().setPropertyTypeInfo(GpsReceiver.mPropertyGpsReader, null, PropertyTypeInfo.NoGrp);
                mPropertiesInitialized = true;
            }
            catch (System.Exception e) {
                Log.logError(StringTable.mError_0025, e);
            }
        }
    }
}
