/*
 * Runs a GPS connection on its own thread. connect creates a protocol handler and then a reader
 * from the subclass's createReader. It attaches the reader to the handler and starts run. The run
 * loop reads information through the handler and keeps the latest value for getLastKnownLocation.
 * Complete updates go to an AsyncGpsInformationNotifier thread, which passes at most one pending
 * update to location listeners every 800 ms. Read failures set the state to OFF and lead to up to
 * four reconnect attempts before the loop stops itself. stopImpl sets the shared mStopRunning flag
 * and joins the thread, whose exit stops the notifier and closes the reader.
 */
using pelvabex.location;
using pelvabex.protocol;
using pelvabex.util;
using java.lang;
using shared.valderen.location;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.protocol.nmea0183;
using java.io;
using shared.valderen.track;
using System;

namespace pelvabex.gps
{
    /// <summary>
    /// Modes for connect and createReader; GpsReceiver reuses a stored reader for NO_SEARCH and
    /// always builds a new one for FORCE_SEARCH.
    /// </summary>
    public class IGpsReceiverImpl {
        public const int MODE_NO_SEARCH = 1;
        public const int MODE_SEARCH = 2;
        public const int MODE_FORCE_SEARCH = 3;
    }
    public abstract class GpsReceiverBase : LocationProvider, IGpsReceiver, pelvabex.util.IDbgComponent, Runnable {
        /// <summary>
        /// Zero makes every IO error request a reconnect at once; a positive value would allow that
        /// many consecutive IO errors first.
        /// </summary>
        public const int MAX_ERRORS_BEFORE_STOP = 0;
        /// <summary>
        /// Parser errors are tolerated until the eleventh in a row, since the check is counter &gt;
        /// 10.
        /// </summary>
        public const int MAX_PARSER_ERRORS_BEFORE_STOP = 10;
        /// <summary>
        /// Reconnect attempts allowed since the last successful read; run stops after they are used
        /// up.
        /// </summary>
        public const int MAX_RECONNECT_TRIALS = 4;
        public IGpsReader mReader;
        public IGpsProtocolHandler mProtocolHandler;
        /// <summary>
        /// Set by stopImpl or by run itself to end the read loop; startWithReader clears it before
        /// starting a thread.
        /// </summary>
        public bool mStopRunning;
        public IGpsInformation mLastGpsInformation;
        public Thread mThread;
        public int mReconnectCount;
        /** Connect mode, see pelvabex.gui.ConnectModePanel. Disconnect is ignored! */
        public int mMode;
        /** Gps State, one in IGpsState */
        public int mState;
        
        /// <summary>
        /// A new notifier is created and started each time run begins, and stopped when run ends.
        /// </summary>
        public AsyncGpsInformationNotifier mAsyncInformationNotifier;
        public abstract void dbgSetProperty(string key, object value);
        private void initMembers() {
            mReader = null;
            mProtocolHandler = null;
            mStopRunning = false;
            mLastGpsInformation = null;
            mThread = null;
            mReconnectCount = 0;
            mMode = 0;
            mState = IGpsState.OFF;
        }

        public GpsReceiverBase() {
            initMembers();
        }
        
        public virtual void connect(int mode) {
            try {
                // mMode is stored before the running check, so it changes even when the call is
                // rejected.
                mMode = mode;
                // Checking and starting under lock(this) keeps two callers from both starting a
                // thread; run's reconnect step uses the same monitor.
                lock (this) {   //synchronized if statement
                    if (isRunning()) {
                        Log.logError(StringTable.mError_0026);
                        return;
                    }else {
                        setGpsProtocolHandler(createProtocolHandler());
                        IGpsReader reader = createReaderInternal(mode);
                        if (reader != null) {
                            // Listeners learn CONNECTED_NO_FIX before the thread starts; run
                            // switches to CONNECTED_FIX after the first successful read.
                            mState = IGpsState.CONNECTED_NO_FIX;
                            notifyLocationListeners(this);
                            startWithReader(reader);
                        } else {
                            mState = IGpsState.OFF;
                            notifyLocationListeners(this);
                        }
                    }
                }
            }
            catch (System.Exception ex) {
                // Any failure leaves the state OFF, tells listeners, and reaches the caller again.
                mState = IGpsState.OFF;
                notifyLocationListeners(this);
                Log.logErrorNoUi("Open Reader failed!", ex);
                throw ex;
            }
        }

        /* Gets the state of the GPS device. */
        public override int getStateImpl() {
            return mState;
        }

        public override void reset() {/*UNUSED*/}
        public override void startImpl(int mode) {
            if (!isRunning()) {
                connect(mode);
            }
        }
        public virtual void disconnect() {
            stop();
        }
        public override ILocation getLastKnownLocation() {
            // Locks the class object rather than this, so a caller here does not wait behind
            // connect or a reconnect holding this monitor.
            lock (getClass()) {   //synchronized
                return mLastGpsInformation;
            }
        }
        public virtual bool isConnected() {
            return isRunning();
        }
        /// <summary>
        /// Subclasses must override this and createReader; the base versions throw WmException.
        /// </summary>
        public virtual IGpsProtocolHandler createProtocolHandler() {
            throw new shared.valderen.util.WmException(StringTable.mError_0027);
        }
        public virtual IGpsReader createReader(int mode) {
            throw new shared.valderen.util.WmException(StringTable.mError_0027);
        }
        public virtual IGpsReader createReaderInternal(int mode) {
            IGpsReader reader = createReader(mode);
            try {
                // connect sets the handler before this call, so the reader gets attached; if
                // attaching fails, the reader is closed before rethrowing.
                if (reader != null && mProtocolHandler != null) {
                    mProtocolHandler.setReader(reader);
                }
            }
            catch (System.Exception e) {
                Log.logErrorNoUi("createReaderInternal", e);
                if (reader != null) {
                    reader.close();
                }
                throw e;
            }
            return reader;
        }

        /** Use getReader(2) to create a reader. */
        public virtual void startWithReader(IGpsReader reader) {
            // The flag is cleared first, even when the method then returns early on a null reader
            // or handler.
            mStopRunning = false;
            if (reader == null) {
                Log.logErrorNoUi("start reader==0");
                return;
            }
            if (mProtocolHandler == null) {
                Log.logErrorNoUi("mProtocolHandler==0");
                return;
            }
            // If a thread is still alive, the reader is not installed and a RuntimeException is
            // raised.
            if (!isRunning()) {
               	setGpsReader(reader);
				mThread = new Thread(this, "GpsReceiverBase");
                mThread.start();
            } else {
                Log.logErrorNoUi("start - Thread was already started!");
				throw new java.lang.RuntimeException(StringTable.mError_0028);
            }
        }
        
        public virtual void closeReader() {
            if (mReader != null) {
                try {
                    mReader.close();
                } catch (System.Exception e) {
                    Log.logErrorNoUi("Closing Reader failed!", e);
                }
                // Set to null whether or not close failed, so run sees no reader and tries to
                // reconnect.
                mReader = null;
            }
        }
        public override void stopImpl() {
            // A second call, or a call after run has stopped itself, does nothing. The notifier is
            // stopped first, then the flag lets run leave its loop, and join returns once the
            // current readGpsInformation call ends.
            if (!mStopRunning) {
                try {
                    if (mAsyncInformationNotifier != null) {
                        mAsyncInformationNotifier.stopRunning();
                    }
                    mStopRunning = true;
                    if (isRunning()) {
                        mThread.join();
                    }
                }
                catch (System.Exception e) {
                    Log.logErrorNoUi("Close Reader failed!", e);
                }
                // Cleared only after the thread has ended; a listener failure during the OFF
                // notice is logged, not thrown.
                mProtocolHandler = null;
                mThread = null;
                mState = IGpsState.OFF;
                try {
                    notifyLocationListeners(this);
                }
                catch (System.Exception e) {
                    Log.logErrorNoUi("Close Reader failed!", e);
                }
            }
        }
        public virtual bool isRunning() {
            // A thread whose run has returned counts as stopped, so connect can start again after
            // a hard stop.
            return mThread != null && mThread.isAlive();
        }

        /// <summary>
        /// Lets the reading thread hand updates to listeners without running their callbacks
        /// itself: run posts one update, and this thread delivers it on its next tick.
        /// </summary>
        public class AsyncGpsInformationNotifier : java.lang.Thread {

            /// <summary>
            /// Receiver whose adjustAltitude and notifyLocationListeners are called for each
            /// delivered update.
            /// </summary>
            private GpsReceiverBase This_xx_GpsReceiverBase_0;

            public int mTestIntervallMs;
            /// <summary>
            /// One-slot handoff flag: requestNotifyInformationListeners sets it and run clears it
            /// after delivery.
            /// </summary>
            public bool mNewGpsInformationAvailable;
            public IGpsInformation mNewGpsInformation;
            public int mReason;

            public bool mStopRunning;

            private void initMembers() {
                mNewGpsInformationAvailable = false;
                mNewGpsInformation = null;
                mStopRunning = false;
            }
            
            
            public AsyncGpsInformationNotifier(int test_intervall, GpsReceiverBase This_xx_GpsReceiverBase_0) : base() {
                initMembers();
                this.This_xx_GpsReceiverBase_0 = This_xx_GpsReceiverBase_0;
                mTestIntervallMs = test_intervall;
            }

            public virtual void requestNotifyInformationListeners(IGpsInformation gps_information) {
                // Newer updates are dropped, not queued; if three arrive within one 800 ms tick,
                // only the first is delivered.
                if (mNewGpsInformationAvailable) {
                    return;/* old info have not been sent yet */
                }
                mNewGpsInformation = gps_information;
                mNewGpsInformationAvailable = true;
            }

            public virtual bool canAcceptNewGpsInformation() {
                return (mNewGpsInformationAvailable == false);
            }
            public virtual void stopRunning() {
                // join waits for the current sleep and delivery to end, so stopping can take about
                // one interval, 800 ms as run creates it.
                if (this.isAlive()) {
                    this.mStopRunning = true;
                    try {
                        this.join();
                    }
                    catch (System.Exception) {
                    }
                }
            }
            /* a) handles the delay mechanism for sending new gps information to listeners.
             * b) call the listeners > problem if we are called by mReader.readGpsInfo()
             */
            public override void run() {
                while (!mStopRunning) {
                    try {
                        Thread.sleep(mTestIntervallMs);
                    }
                    catch (System.Exception) {
                    }
                    if (mNewGpsInformationAvailable) {
                        try {
                            // The compass is evaluated only when isNewGpRmc is true; other updates
                            // skip it.
                            if(mNewGpsInformation.isNewGpRmc() ) {
                                Compass.evalCompass(mNewGpsInformation);
                            }               
                            this.This_xx_GpsReceiverBase_0.adjustAltitude(this.mNewGpsInformation);
                            this.This_xx_GpsReceiverBase_0.notifyLocationListeners(mNewGpsInformation);
                        }
                        catch (System.Exception) {
                        }
                        // Cleared even when delivery threw, so a failing update is not retried and
                        // the slot opens for the next one.
                        mNewGpsInformationAvailable = false;
                    }
                }
            }
        }
        public virtual void run() {
            // Error counters are local and start at zero on each thread start; mReconnectCount is
            // a field and is reset only by a successful read.
            int error_counter = 0;
            int parser_error_counter = 0;
            bool reconnect = false;
            IGpsInformation gpsInformation = null;
            mAsyncInformationNotifier = new AsyncGpsInformationNotifier(800, this);
            mAsyncInformationNotifier.start();
            while (!mStopRunning) {
                try {
                    if (mReader != null) {
                        // A successful read resets every error counter and the reconnect count, so
                        // four new attempts are available after any good read.
                        gpsInformation = mProtocolHandler.readGpsInformation();
                        mState = IGpsState.CONNECTED_FIX;
                        mReconnectCount = 0; /* we were able to connect and transfer data to the app. */
                        error_counter = 0;
                        parser_error_counter = 0;
                        reconnect = false;
                        /* we only notify, if we have a complete information */

                        if (gpsInformation.isNewGpRmc() || gpsInformation.isNewGpGga()) {
							// Only updates with isNewGpRmc or isNewGpGga reach listeners, but
							// every update becomes mLastGpsInformation.
							mAsyncInformationNotifier.requestNotifyInformationListeners(gpsInformation);
                        }
                        mLastGpsInformation = gpsInformation;
	                    colorSwitch();
                    } 
                    else {
                        // With no reader, nothing is read and the pass goes straight to the
                        // reconnect step below.
                        Log.logErrorNoUi("We do not have a reader! reconnect: "+reconnect);
                    }
                }
                catch (java.io.IOException ex) {
                    mState = IGpsState.OFF;
                    notifyLocationListeners(this);
                    Log.logErrorNoUi("IO failed!", ex);
                    // MAX_ERRORS_BEFORE_STOP is 0, so the else branch runs and each IO error
                    // requests a reconnect.
                    ++error_counter;
#pragma warning disable 162
                    if (MAX_ERRORS_BEFORE_STOP > 0) {
                    	if (error_counter > MAX_ERRORS_BEFORE_STOP) {
                        	reconnect = true;
                    	}
                    }
                    else {
						reconnect = true;
                    }
#pragma warning restore 162
                }
                catch (ProtocolLightWeightException ex) {/* new June 08: we do not close the connection */
                    Log.logErrorNoUi("readGpsInformation failed (parser error)!", ex);
                    mState = IGpsState.OFF;
                    notifyLocationListeners(this);
                    // For example, the eleventh consecutive parser error (11 > 10) requests a
                    // reconnect; earlier ones only log and keep reading.
                    parser_error_counter++;
                    if (parser_error_counter > MAX_PARSER_ERRORS_BEFORE_STOP) {
                        reconnect = true;
                    }
                }
                catch (System.Exception ex) {
                    mState = IGpsState.OFF;
                    notifyLocationListeners(this);
                    Log.logErrorNoUi("readGpsInformation failed!", ex);
                    // Any other exception requests a reconnect at once.
                    reconnect = true;
                }
                if (reconnect || mReader == null) {/* reconnect if we have no reader at all! */
                    // The old reader is closed before each attempt. Counts 0 to 3 each allow one
                    // attempt after a 1 s pause; a failure at count 4 forces the hard stop.
                    closeReader();
                    if (mReconnectCount < MAX_RECONNECT_TRIALS) {
                        try {
                            Thread.sleep(1000);
                        }
                        catch (System.Exception) {
                        }
                        // Runs under the same monitor as connect. MODE_NO_SEARCH makes GpsReceiver
                        // reuse a stored reader when one can be rebuilt.
                        lock (this) {
                            ++mReconnectCount;
                            Log.logInfo("Before reconnect, trial: " + mReconnectCount, Log.VL_DETAILED);
                            try {
                                mReader = createReaderInternal(IGpsReceiverImpl.MODE_NO_SEARCH);
                            }
                            catch (System.Exception e) {
                                // After a failed attempt mReader stays null, which forces another
                                // attempt on the next pass until the count runs out.
                                Log.logErrorNoUi(StringHelper.replaceVariables(StringTable.mError_0029, new string[]{""+mReconnectCount}) + "\n\nException:\n", e);
                            }
                            Log.logInfo("After reconnect, trial: " + mReconnectCount, Log.VL_DETAILED);
                        }
                    }
                    else {
                        /* hard stop */

                        mStopRunning = true;
                        Log.logError(StringHelper.replaceVariables(StringTable.mError_0029, new string[]{""+mReconnectCount}));
                    }
                }
            }
			/* shut down */
            if (mAsyncInformationNotifier != null) {
                // Shutdown runs however the loop ended: the notifier is stopped, OFF is announced,
                // the reader is closed and the handler released.
                mAsyncInformationNotifier.stopRunning();
            }
            mState = IGpsState.OFF;
            notifyLocationListeners(this);
            mStopRunning = true;
            closeReader();
            mProtocolHandler = null;
            Log.logInfo("GpsReceiverBase - Left Thread!", Log.VL_DETAILED);
        }
        public virtual void setGpsReader(IGpsReader reader) {
            mReader = reader;
        }
        public virtual void setGpsProtocolHandler(IGpsProtocolHandler handler) {
            mProtocolHandler = handler;
        }
    }
}
