using System;
using System.Linq;

namespace valderen.platform
{
    /// <summary>Platform dependant part of the interface. Here are common parts of the android, pc and iphone implementation</summary>
    public abstract class PlatformBase : java.lang.ObjectJava
    {
        #region known carriers
        /// <summary>Carrier problem for newer Samsung Galaxy S phones, "T-Mobile Austria"</summary>
        public static Carrier CarrierTMobileAt = new Carrier("t-mobile-at", "T-Mobile Austria");
        /// <summary>Carrier problem for newer Samsung Galaxy S phones, "Telering"</summary>
        public static Carrier CarrierTelering = new Carrier("telering", "Telering");
        /// <summary>no carrier known</summary>
        public static Carrier CarrierOther = new Carrier("Other", "Other");
        #endregion

        #region carrier
        /// <summary>
        /// Describes a mobile carrier; the shared static instances on PlatformBase are handed out
        /// by getCarrierFromName, so every platform object that maps to the same carrier shares one
        /// object.
        /// </summary>
        public class Carrier : java.lang.ObjectJava
        {
            #region members
            /// <summary>the constant name of the carrier, i.e. a carrier dependent value is created if platform.getCarrier().getName().equals("telering")</summary>
            public String name;
            /// <summary>the raw, unmodified carrier name from the OS</summary>
            public String rawName;
            /// <summary>the name shown to the user</summary>
            public String displayname;
            #endregion
            #region constructor
            /// <summary>
            /// rawName stays null until setRawName is called, so getRawName returns null for a
            /// fresh carrier.
            /// </summary>
            public Carrier(String name, String displayname)
            {
                this.name = name;
                this.displayname = displayname;
            }
            #endregion

            #region getter
            /// <summary>e.g. "Telering", "T-Mobile", "Other"</summary>
            public virtual String getName()
            {
                return name;
            }
            /// <summary>the display name of the carrier</summary>
            public virtual String getDisplayName()
            {
                return displayname;
            }
            /// <summary>
            /// raw but clear carrier name, e.g. "T-Mobile A" instead of "t-mobile-a"
            /// or "Telering" instead of "telering", but also things like
            /// "Vodafone Dutchlan" in the netherlands
            /// </summary>
            public virtual String getRawName()
            {
                return rawName;
            }
            #endregion
            #region set
            /// <summary>the the raw carrier name, i.e. carrier info string coming from the OS</summary>
            public virtual void setRawName(String name)
            {
                rawName = name;
            }
            #endregion
            public override String ToString()
            {
                return "Carrier: " + getName();
            }
            /// <summary>
            /// appends "carrier.name" = getName()
            /// appends "carrier.rawname" = getRawName() (if != null)
            /// </summary>
            public virtual void getProperties(java.util.Hashtable ht)
            {
                if (ht != null)
                {
                    ht.put("carrier.name", getName());
                    // The raw name is added only when set, so readers of the table must handle a
                    // missing "carrier.rawname" entry.
                    if (rawName != null)
                    {
                        ht.put("carrier.rawname", getRawName());
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Multiplier for icon sizes; initMembers sets 1, meaning no scaling, until
        /// setIconScaleFactor changes it.
        /// </summary>
        public double mIconScaleFactor;

        /// <summary>
        /// Cached result of getCarrier; filled lazily on the first call and then reused.
        /// </summary>
        public Carrier carrier;
        private void initMembers()
        {
            mIconScaleFactor = 1;
        }

        #region interface abstract methods
        /// <summary>one of _PLATFORM_PC_, _PLATFORM_IPHONE_, _PLATFORM_ANDROID_</summary>
        public abstract PlatformType getPlatformType();

        /// <summary>Prints a message to the platform, i.e. Android LOG on Android platform</summary>
        /// <param name="str">the message</param>
        public abstract void println(String str);
        /// <summary>
        /// Creates the callstack of a runtime exception
        /// </summary>
        public abstract String getCallStack(System.Exception throwable);
        /// <summary>
        /// e.g. for Android implemntation, getProperty("vtm.readAll")
        /// some platforms thus provide properties
        /// vtm.readAll                  -> // def = false, "vtm.readAll"
        /// vtm.mineralMap.enabled        // def = false, "vtm.mineralMap.enabled"
        /// vtm.mapv2.enabled             // def = false, "vtm.mapv2.enabled"
        /// vtm.mapv3.enabled             // def = false, "vtm.mapv3.enabled"
        /// vtm.tracking.allowUploadOnero // def = false, "vtm.tracking.allowUploadOnero"
        /// vtm.tracking.autoUploadOnero  // def = true, "vtm.tracking.autoUploadOnero"
        /// vtm.offlineMap.enabled        // def = false, "vtm.offlineMap.enabled"
        /// </summary>
        /// <seealso cref="pelvabex.apps.common.ApplicationBase.login()"/>
        public abstract String getProperty(String name);

        /// <summary>the current language, e.g. "DE", "EN"</summary>
        public abstract String getCurrentLanguage();
        /// <summary>e.g. "T-Mobile A", "Telering", "Vodafone.it", ... or null</summary>
        public abstract String getCarrierName();
        #endregion

        #region carrier helpers
        /// <summary>Create a carrier from the carrier name. more PlatformBase.CarrierXXX</summary>
        public virtual Carrier getCarrierFromName(String carrierName)
        {
            if (carrierName != null)
            {
                // Matching is on the lower-cased name, so any casing of "Telering" or "T-Mobile A"
                // from the OS is recognised.
                carrierName = carrierName.toLowerCase();

                // Substring match rather than equality, so a name such as "T-Mobile A 3G" still
                // maps to the Austrian entry; telering is checked first and wins if both appear.
                if (carrierName.indexOf("telering") != -1)
                {
                    return CarrierTelering;
                }
                else if (carrierName.indexOf("t-mobile a") != -1)
                {
                    return CarrierTMobileAt;
                }
            }
            else
            {
                // A null name is logged and still yields CarrierOther, so callers always receive a
                // carrier object.
                pelvabex.util.Log.logErrorNoUi("getCarrierFromName, carrierName == null!");
            }
            return CarrierOther;
        }
        /// <summary>Get the carrier for this platform</summary>
        public virtual Carrier getCarrier()
        {
            // Detection runs once; later changes of the OS carrier name are not picked up while
            // the cached carrier is kept.
            if (carrier == null)
            {
                String carrierName = getCarrierName();
                carrier = getCarrierFromName(carrierName);
                // This writes into the shared static carrier object, so the raw name of the last
                // detection is visible through every reference to that carrier.
                carrier.setRawName(carrierName);
            }
            return carrier;
        }
        #endregion
        #region misc
        /// <summary>the relativ x-offset of a poi icon from the left side =0.0 till the right side = 1.0</summary>
        public virtual float getRelativPoiIconsOffsetX()
        {
            return 0.5f;
        }
        /// <summary>the relativ y-offset of a poi icon from the  top  =0.0 till the bottom = 1.0</summary>
        public virtual float getRelativPoiIconsOffsetY()
        {
            // With 0.5 and 0.1 the icon anchor lies horizontally centred and near the top, e.g.
            // for a 40x40 icon at x=20, y=4.
            return 0.1f;
        }
        #endregion

        #region platform helpers
        /// <summary>true if this IS an iPhone (but maybe similar to some platforms: ipod, iPad, iPhone on PC, ... or simulated)</summary>
        public virtual bool isIphone()
        {
            return getPlatformType() == PlatformType.iPhone;
        }
        /// <summary>true if this IS an android, android on PC or simulated</summary>
        public virtual bool isAndroid()
        {
            return getPlatformType() == PlatformType.Android;
        }
        /// <summary>true if this IS a webapp</summary>
        public virtual bool isWeb()
        {
            return getPlatformType() == PlatformType.Web;
        }
        /// <summary>true if this IS a real pc-desktop application </summary>
        public virtual bool isPc()
        {
            return getPlatformType() == PlatformType.Pc;
        }
        #endregion

        #region toast for android
        /// <summary>
        /// Whether toasts are supported
        /// </summary>
        /// <returns>true if supported, or false if not (most platforms)</returns>
        public virtual bool isToastSupported()
        {
            return false;
        }
        /// <summary>
        /// Shows a toast
        /// </summary>
        public virtual void showToast(String info, String msg, bool verylongDuration)
        {
        }
        #endregion
        /// <summary>
        /// returns true if the interface VectorTileManager is supported
        /// </summary>
        public virtual bool isVtmSupported()
        {
            return false;
        }

        #region  map screen rotation

        /// <summary>
        /// Correctly orients the MapScreenCanvas while map is dynamically rotated<br/>
        /// (the real screen display doesn't change), on android this is always false
        /// because it is not implemented (triple scaling too slow with saving heap size)<br/>
        /// To modify this see valderen.maps.vectormap.MapScreenCanvas#useDisplayOrientation()
        /// </summary>
        public virtual bool useDisplayOrientation()
        {
            // Base default is true; platforms that cannot rotate the canvas override it to false.
            return true;
        }
        #endregion 

        #region labels in route
        /// <summary>
        /// returns true if the interface INms is supported
        /// </summary>
        public virtual bool isNmsSupported()
        {
            return false;
        }
        #endregion
        #region path handling
        /// <summary>
        /// kann overwritten by the platforms in order to remove '/' at the beginning etc.<br/>
        /// (some platforms, i.e. android don't like absolute paths beginning with a '/'.)
        /// </summary>
        public virtual String correctPath(String path)
        {
            return path;
        }
        public virtual String getAppDirectory()
        {
            // Null means the platform has no app directory of its own.
            return null;
        }
        /// <summary>
        /// the device id may be used for distinguishing local app data (i.e. map offline data)
        /// on platforms where this is necessary (i.e. windows, where all cbs are installed
        /// on the same machine).
        /// if non-null, returns the existing id name or creates a new one and returns it.
        /// </summary>
        public virtual String getDeviceId(String existingId)
        {
            // Base implementation returns null for every input, meaning no per-device id is used.
            return null;
        }
        #endregion

        public virtual void setIconScaleFactor(double factor)
        {
            mIconScaleFactor = factor;
        }
        public PlatformBase()
        {
            initMembers();
        }
    }
}
