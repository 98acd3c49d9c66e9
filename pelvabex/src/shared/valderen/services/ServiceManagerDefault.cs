/*
 * Base service registry. Subclasses must supply routing and may override the other getters, which
 * here return null, an empty heart-rate array, or a new GoogleGeocoding. Heart-rate choices and
 * the selected heart-rate service are stored as strings through the application's property
 * manager. They are restored by rebuilding the same key from the service's class, or by matching
 * the service name. Components registered with addDisposableComponent are disposed in registration
 * order when disposeComponent runs, and are then forgotten.
 */
namespace shared.valderen.services
{
	using Log = shared.valderen.util.Log;

	public abstract class ServiceManagerDefault : java.lang.ObjectJava, IDisposableComponent
	{
		public java.util.Vector<object> mDisposableComponents;
		public static IWhistleDetectionService mWhistleDetectionService;
		public const string HeartRateServiceStatePraefix = "HeartRateServiceState";
		public const string SelectedHeartRateServiceKey = "HeartRateServiceState_selectedService";

		public ServiceManagerDefault()
		{
			initMembers();
		}

		private void initMembers()
		{
			mDisposableComponents = new java.util.Vector<object>();
		}

		public abstract IRoutingService getRoutingService();

		public virtual IZipService getZipService()
		{
			return null;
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

		public virtual IGeocodingService getGeocodingService()
		{
			// A new instance is returned on every call, so separate callers never share its parse
			// state.
			return new GoogleGeocoding();
		}

		public virtual IShareContentService getShareContentService()
		{
			return null;
		}

		public virtual IHeartRateService[] getHeartRateServices()
		{
			// An empty array means restoreSelectedHeartRateService returns null unless a subclass
			// overrides this.
			return new IHeartRateService[0];
		}

		public virtual IHeartRateService getActiveHeartRateService()
		{
			return null;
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

		public virtual void storeHeartRateServiceChoice(IHeartRateService service, IHeartRateChoice choice)
		{
			string serializedChoice = "";
			// A null service stores nothing.
			if (service != null)
			{
				// The key has an underscore followed by a space before the class name.
				// restoreHeartRateServiceChoice builds the identical key, so the two must change
				// together.
				string propertyKey = HeartRateServiceStatePraefix + "_ " + System.TypeEx.getName(System.ObjectEx.getClass(service));
				serializedChoice = service.serializeChoice(choice);
				global::valderen.util.LibMain.getContext().getPropertyManager().setProperty(propertyKey, serializedChoice);
			}
		}

		public virtual IHeartRateChoice restoreHeartRateServiceChoice(IHeartRateService service)
		{
			if (service == null)
			{
				return null;
			}
			string propertyKey = HeartRateServiceStatePraefix + "_ " + System.TypeEx.getName(System.ObjectEx.getClass(service));
			string serializedChoice = global::valderen.util.LibMain.getContext().getPropertyManager().getProperty(propertyKey);
			// A missing or empty stored value means no choice was saved, and null is returned
			// without calling deserializeChoice.
			if (serializedChoice != null && serializedChoice.Length > 0)
			{
				return service.deserializeChoice(serializedChoice);
			}
			return null;
		}

		public virtual void storeSelectedHeartRateService(IHeartRateService service)
		{
			// A null service stores an empty string. On restore, that matches only a service whose
			// getName returns an empty string.
			string serviceName = service != null ? service.getName() : "";
			global::valderen.util.LibMain.getContext().getPropertyManager().setProperty(SelectedHeartRateServiceKey, serviceName);
		}

		public virtual IHeartRateService restoreSelectedHeartRateService()
		{
			IHeartRateService selected = null;
			string serviceName = global::valderen.util.LibMain.getContext().getPropertyManager().getProperty(SelectedHeartRateServiceKey);
			// With no stored name at all, the candidates are not even fetched.
			if (serviceName != null)
			{
				foreach (IHeartRateService candidate in getHeartRateServices())
				{
					if (serviceName.Equals(candidate.getName()))
					{
						selected = candidate;
						break;
					}
				}
			}
			return selected;
		}

		public virtual void addDisposableComponent(IDisposableComponent disposable)
		{
			mDisposableComponents.addElement(disposable);
		}

		public virtual void disposeComponent()
		{
			// The count is taken once. Components added during disposal are not disposed, but
			// removeAllElements still drops them.
			int count = mDisposableComponents.size();
			for (int i = 0; i < count; i++)
			{
				object component = null;
				try
				{
					component = mDisposableComponents.elementAt(i);
					((IDisposableComponent)component).disposeComponent();
				}
				catch (System.Exception e)
				{
					// A failing component, including one that is not an IDisposableComponent, is
					// logged and the loop moves on to the next one.
					Log.logErrorNoUi("Disposing component[" + i + "] current: \"" + component + "\" failed! " + e);
				}
			}
			mDisposableComponents.removeAllElements();
		}
	}
}
