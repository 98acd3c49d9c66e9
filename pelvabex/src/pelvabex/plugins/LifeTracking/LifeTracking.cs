/*
 * Plugin that, while switched on, sends the current position as a message to a configured address
 * each time its location listener reports a fix. init stores the application and one shared
 * instance, registers a menu group and five properties with defaults, applies the current on/off
 * value, and registers the instance as an application listener. propertyChanged attaches or
 * detaches an interval listener on the location provider. locationUpdated builds a message and
 * hands the instance to the executor to run, and run sends the message. mNms and the fields read
 * from properties are shared between these paths and guarded by locking on the instance.
 */
namespace pelvabex.plugins.LifeTracking {
    using System;
    
    public class LifeTracking : java.lang.ObjectJava, shared.valderen.util.IPropertyListener, shared.valderen.location.ILocationListener, java.lang.Runnable {
        
        public const string PLUGIN_NAME = "Live Tracking";
        
        public const string PROPERTY_LIFE_TRACK = "live track";
        
        public const string PROPERTY_LIFE_TRACK_INTERVALL_SECONDS = "live intervall seconds";
        
        public const string PROPERTY_LIFE_TRACK_INTERVALL_METERS = "live intervall meters";
        
        public const string PROPERTY_LIFE_TRACK_ADDRESS = "live address";
        
        public const string PROPERTY_LIFE_TRACK_NAME = "live name";
        
        /// <summary>
        /// Menu group id returned by addMenuItem in init; every property registered there belongs
        /// to this group.
        /// </summary>
        public static int GRP_LIFE_TRACK;
        
        public static pelvabex.apps.common.IApplication mApp;
        
        /// <summary>
        /// Single instance created by init and passed to the on/off property's type info and to the
        /// application listener list.
        /// </summary>
        public static pelvabex.plugins.LifeTracking.LifeTracking mThis;
        
        /// <summary>
        /// Set only when the on/off property text is exactly "true"; its default "0" leaves
        /// tracking off.
        /// </summary>
        public bool mRun;
        
        public string mName;
        
        public string mAddress;
        
        /// <summary>
        /// Latest message built in locationUpdated and sent by run; both access it under
        /// lock(this).
        /// </summary>
        public pelvabex.nms.NMS mNms;
        
        public pelvabex.gps.GpsInformationListenerIntervallAdapter mListener;
        
        private void initMembers() {
            this.mListener = null;
        }
        
        public static string getPluginName() {
            return LifeTracking.PLUGIN_NAME;
        }
        
        public static void init(pelvabex.apps.common.IApplication app) {
            pelvabex.plugins.LifeTracking.LifeTracking.mApp = app;
            pelvabex.plugins.LifeTracking.LifeTracking.mThis = new LifeTracking();
            // The result of addMenuItem is cast to a boxed Integer, so it must return one.
            pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK = ((java.lang.Integer) (pelvabex.plugins.LifeTracking.LifeTracking.mApp.getPropertyMenu().addMenuItem(pelvabex.plugins.LifeTracking.LifeTracking.getPluginName(), null, null, null, null))).intValue();
            // Both interval properties share this validator, which allows values from 1 to 100000.
            shared.valderen.util.PropertyValidatorInteger valMinValueTc = new shared.valderen.util.PropertyValidatorInteger(1, 100000);
            pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK, "0", new shared.valderen.util.PropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK, 2, 2, null, pelvabex.plugins.LifeTracking.LifeTracking.getPluginName(), ((shared.valderen.util.PropertyValidator) (null)), pelvabex.plugins.LifeTracking.LifeTracking.mThis));
            pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_NAME, "Hello, here I am!", new shared.valderen.util.PropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK, 1, 0, shared.valderen.lang.StringTable.mNmsAdrDlg_Name, shared.valderen.lang.StringTable.mNmsAdrDlg_Name));
            pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_ADDRESS, "www.live-tracking.example/tracking/lifetrack.jsp", new shared.valderen.util.PropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK, 1, 0, shared.valderen.lang.StringTable.mNmsAdrDlg_Address, shared.valderen.lang.StringTable.mNmsAdrDlg_Address));
            pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_INTERVALL_SECONDS, "20", new shared.valderen.util.PropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK, 3, 2, null, shared.valderen.lang.StringTable.mPropTrackRecordIntervallSeconds, valMinValueTc));
            pelvabex.util.PropertyManagerMe.getInstance().setPropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_INTERVALL_METERS, "50", new shared.valderen.util.PropertyTypeInfo(pelvabex.plugins.LifeTracking.LifeTracking.GRP_LIFE_TRACK, 3, 2, null, shared.valderen.lang.StringTable.mPropTrackRecordIntervallMeters, valMinValueTc));
            // Applies the stored on/off value now, so tracking resumes at startup if it was left
            // on.
            pelvabex.plugins.LifeTracking.LifeTracking.mThis.propertyChanged(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK);
            pelvabex.apps.common.Application.addApplicationListener(pelvabex.plugins.LifeTracking.LifeTracking.mThis);
        }
        
        /// <summary>
        /// Clears only the static references.
        /// </summary>
        public static void uninit(pelvabex.apps.common.IApplication app) {
            pelvabex.plugins.LifeTracking.LifeTracking.mApp = null;
            pelvabex.plugins.LifeTracking.LifeTracking.mThis = null;
        }
        
        /// <summary>
        /// Only the on/off property is acted on, so edits to name and address take effect the next
        /// time that property changes. Nothing happens without a provider.
        /// </summary>
        public virtual void propertyChanged(string name) {
            lock(this) {
                if (name.Equals(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK)) {
                    this.mRun = "true".Equals(pelvabex.util.PropertyManagerMe.getInstance().getProperty(name));
                    this.mName = pelvabex.util.PropertyManagerMe.getInstance().getProperty(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_NAME);
                    this.mAddress = pelvabex.util.PropertyManagerMe.getInstance().getProperty(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_ADDRESS);
                    pelvabex.apps.common.IProvider p = pelvabex.plugins.LifeTracking.LifeTracking.mApp.getProvider();
                    if ((p != null)) {
                        if (this.mRun) {
                            // Creates the listener on the first enable; later enables reuse it.
                            this.getLocationListener();
                            p.addLocationListener(this.mListener);
                        }
                        else {
                            p.removeLocationListener(this.mListener);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Requires an available provider, a fix with a valid coordinate, tracking switched on and
        /// a non-empty address; otherwise the update is dropped.
        /// </summary>
        public virtual void locationUpdated(shared.valderen.location.ILocationProvider provider, shared.valderen.location.ILocation gps_information) {
            if (((provider != null) 
                        && ((provider.getState() == shared.valderen.location.ILocationProviderImpl.AVAILABLE) 
                        && ((gps_information != null) 
                        && gps_information.hasLocation())))) {
                shared.valderen.location.Coordinate coord = gps_information.getLocation();
                if (((coord.isValid() && this.mRun) 
                            && ((this.mAddress != null) 
                            && (this.mAddress.Length > 0)))) {
                    lock(this) {
                        // Replaced on each fix, so a run that starts later sends the newest
                        // message.
                        this.mNms = new pelvabex.nms.NMS(pelvabex.nms.NMS.TYPE_HTTP, null, this.mAddress, this.mName, coord);
                    }
                    pelvabex.util.Executor.exec(this, pelvabex.util.ExecutorId.LIFE_TRACKING);
                }
            }
        }
        
        public virtual int getPriority() {
            return 1;
        }
        
        /// <summary>
        /// Sending holds the same lock that guards mNms, so a fix arriving during a send waits
        /// before replacing it. Failures are logged without reaching the UI and are not retried
        /// here.
        /// </summary>
        public virtual void run() {
            try {
                lock(this) {
                    if ((this.mNms != null)) {
                        this.mNms.send();
                    }
                }
            }
            catch (System.Exception e) {
                shared.valderen.util.Log.logErrorNoUi("Live tracking error", e);
            }
        }
        
        /// <summary>
        /// Interval values are read only when the listener is first built; e.g. "20" seconds
        /// becomes 20000 ms and "50" meters passes as 50. Later changes to them don't reach an
        /// existing listener.
        /// </summary>
        public virtual shared.valderen.location.ILocationListener getLocationListener() {
            if ((this.mListener == null)) {
                int intervall = ((int) (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_INTERVALL_SECONDS))) * 1000;
                int dist = pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt(pelvabex.plugins.LifeTracking.LifeTracking.PROPERTY_LIFE_TRACK_INTERVALL_METERS);
                this.mListener = new pelvabex.gps.GpsInformationListenerIntervallAdapter(this, intervall, dist);
            }
            return this.mListener;
        }
        
        public override string ToString() {
            return pelvabex.plugins.LifeTracking.LifeTracking.PLUGIN_NAME;
        }
        
        /// <summary>
        /// Equality and hash use only the plugin name, so any two instances compare equal and hash
        /// alike.
        /// </summary>
        public override bool Equals(object obj) {
            if ((obj == null)) {
                return false;
            }
            return this.ToString().Equals(obj.ToString());
        }
        
        public override int hashCode() {
            return System.ObjectEx.hashCode(this.ToString());
        }
        
        public override int GetHashCode() {
            return this.hashCode();
        }
        
        public LifeTracking() {
            this.initMembers();
        }
    }
}
