/*
 * Baseline service provider: most service getters return null, geocoding and routing return a new
 * implementation object per call, and heart rate returns an empty list. It also stores each
 * heart-rate service's chosen setting in the property store, keyed by the service's class name. It
 * keeps a list of components that disposeComponent disposes in turn.
 */
namespace valderen.services
{
    using Log = pelvabex.util.Log;
    using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
    using IGeocodingService = pelvabex.location.IGeocodingService;
    using GoogleGeocoding = pelvabex.location.GoogleGeocoding;
    using IRoutingService = pelvabex.track.IRoutingService;
    using RoutingMapQuest = pelvabex.track.RoutingMapQuest;

    /// <summary>
    /// Default implementation of the <seealso cref="ServiceManager"/>.
    /// </summary>
    public class ServiceManagerDefault : java.lang.ObjectJava, IDisposableComponent
    {
        /// <summary>
        /// Prefix of the property key. The key is this text, then "_ " with a space, then the
        /// service's class name, so store and restore must build it the same way.
        /// </summary>
        public const string HeartRateServiceStatePraefix = "HeartRateServiceState";

        private void initMembers()
        {
            mDisposableComponents = new java.util.Vector<object>();
        }

        public virtual IMailService getMailService()
        {
            return null;
        }

        public virtual INaviService getNaviService()
        {
            return null;
        }

        public virtual ISoundService getSoundService()
        {
            return null;
        }

        public virtual ICameraService getCameraService()
        {
            return null;
        }

        public virtual IAudioListenerService getAudioListenerService()
        {
            return null;
        }

        public virtual IScreenOnOffService getScreenOnOffService()
        {
            return null;
        }

        public virtual IWhistleDetectionService getWhistleDetectionService()
        {
            return null;
        }

        /// <summary>
        /// Each call creates a new instance; a caller that needs one shared object must keep it.
        /// </summary>
        public virtual IGeocodingService getGeocodingService()
        {
            return new GoogleGeocoding();
        }

        public virtual IRoutingService getRoutingService()
        {
            return new RoutingMapQuest();
        }

        /// <summary>
        /// An empty array rather than null, so callers can loop without a null check.
        /// </summary>
        public virtual IHeartRateService[] getHeartRateServices()
        {
            return new IHeartRateService[] { };
        }

        public virtual INmsService getNmsService()
        {
            return null;
        }

        public virtual IMediaRecorderService getMediaRecorderService()
        {
            return null;
        }

        public virtual IUserInfoService getUserInfoService()
        {
            return null;
        }

        /// <summary>
        /// Nothing is stored when the service serializes the choice to null, which leaves any
        /// earlier value in place.
        /// </summary>
        public virtual void storeHeartRateServiceChoice(IHeartRateService service, IHeartRateChoice choice)
        {
            string key = HeartRateServiceStatePraefix + "_ " + System.TypeEx.getName(System.ObjectEx.getClass(service));
            string value = service.serializeChoice(choice);
            if (value != null)
            {
                PropertyManagerMe.getInstance().setProperty(key, value);
            }
        }

        /// <summary>
        /// Returns null for a missing or empty stored value; otherwise the service itself parses
        /// the text.
        /// </summary>
        public virtual IHeartRateChoice restoreHeartRateServiceChoice(IHeartRateService service)
        {
            string key = HeartRateServiceStatePraefix + "_ " + System.TypeEx.getName(System.ObjectEx.getClass(service));
            string value = PropertyManagerMe.getInstance().getProperty(key);
            if (value != null && System.StringEx.Length(value) > 0)
            {
                return service.deserializeChoice(value);
            }
            return null;
        }

        public java.util.Vector<object> mDisposableComponents;

        /// <summary>
        /// Components are disposed in the order they were added.
        /// </summary>
        public virtual void addDisposableComponent(IDisposableComponent disposable)
        {
            mDisposableComponents.addElement(disposable);
        }

        /// <summary>
        /// Each failure, including a failed cast, is logged, and the loop goes on with the next
        /// element. The list is then cleared, so a second call disposes nothing.
        /// </summary>
        public virtual void disposeComponent()
        {
            int size = mDisposableComponents.size();
            for (int i = 0; i < size; i++)
            {
                object comp = null;
                try
                {
                    comp = mDisposableComponents.elementAt(i);
                    IDisposableComponent d = (IDisposableComponent) comp;
                    d.disposeComponent();
                }
                catch (System.Exception t)
                {
                    Log.logErrorNoUi("Disposing component[" + i + "] current: \"" + comp + "\" failed! " + t);
                }
            }
            mDisposableComponents.removeAllElements();
        }

        public static IWhistleDetectionService mWhistleDetectionService = null;

        public ServiceManagerDefault()
        {
            initMembers();
        }
    }
}
