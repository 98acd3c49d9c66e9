/*
 * Base for platform-specific implementations. Subclasses must report their platform type, output,
 * call stacks, system properties, language and carrier name. They may override the many capability
 * queries, whose defaults here are mostly off or neutral. The carrier is resolved once, on the
 * first getCarrier call, by matching the subclass's carrier name against known substrings.
 * requestAccounts is also exposed through an IExecutor adapter, so code that expects an executor
 * can run work after accounts are requested.
 */
namespace shared.valderen.platform
{
	public abstract class PlatformBase : java.lang.ObjectJava 
	{
		public const int MAP_SYMBOLS_SIZE_MODE_MIDDLE = 0;
		public const int MAP_SYMBOLS_SIZE_MODE_LARGE = 1;
		public const int MAP_SYMBOLS_SIZE_MODE_VERY_LARGE = 2;
		
		/// <summary>
		/// These are shared instances returned by getCarrierFromName; calling setRawName on one
		/// changes the shared object.
		/// </summary>
		public static Carrier CarrierTMobileAt = new Carrier("t-mobile-at", "T-Mobile Austria");
		public static Carrier CarrierTelering = new Carrier("telering", "Telering");
		public static Carrier CarrierOther = new Carrier("Other", "Other");
		
#region class Carrier
		public class Carrier : java.lang.ObjectJava
		{
			public Carrier(string name, string displayname)
			{
				this.name = name;
				this.displayname = displayname;
			}

			public virtual string getName()
			{
				return name;
			}

			public virtual string getDisplayName()
			{
				return displayname;
			}

			public virtual string getRawName()
			{
				return rawName;
			}

			public virtual void setRawName(string name)
			{
				rawName = name;
			}

			public override string ToString()
			{
				return "Carrier: " + getName();
			}

			/// <summary>
			/// Writes nothing when ht is null. The raw name key is added only after a raw name has
			/// been set.
			/// </summary>
			public virtual void getProperties(shared.valderen.util.MyHashtable ht)
			{
				if (ht != null)
				{
					ht.put("carrier.name", getName());
					if (rawName != null)
					{
						ht.put("carrier.rawname", getRawName());
					}
				}
			}

			public string name;
			public string rawName;
			public string displayname;
		}
#endregion class Carrier
		
		private void  initMembers()
		{
			mIconScaleFactor = 1.0f;
		}

		public virtual UiOffsets getUiOffsets()
		{
			return UiOffsets.getDefault();
		}

		public abstract PlatformType getPlatformType();

		public abstract void println(System.String str);
		
		public abstract string getCallStack(System.Exception throwable);
		
		public abstract string getProperty(System.String name);
		public abstract string getCurrentLanguage();

		public abstract string getCarrierName();

		public virtual Carrier getCarrierFromName(string carrierName)
		{
			if (carrierName != null)
			{
				// Matching uses the lowercased name, and "telering" is tested first. Example:
				// "T-Mobile A" becomes "t-mobile a" and gives CarrierTMobileAt, while "Some Net"
				// gives CarrierOther.
				carrierName = System.StringEx.toLowerCase(carrierName);
				if (System.StringEx.indexOf(carrierName, "telering") != - 1)
				{
					return CarrierTelering;
				}
				else if (System.StringEx.indexOf(carrierName, "t-mobile a") != - 1)
				{
					return CarrierTMobileAt;
				}
			}
			else
			{
				// A null name is logged and falls through to CarrierOther.
				shared.valderen.util.Log.logErrorNoUi("getCarrierFromName, carrierName == null!");
			}

			return CarrierOther;
		}

		public virtual bool isPowerSaveModeEnabled()
		{
			return false;
		}

		public virtual Carrier getCarrier()
		{
			// Computed once and cached. The raw name stored on the result is the unmodified
			// string, which can be null.
			if (carrier == null)
			{
				string carrierName = getCarrierName();
				carrier = getCarrierFromName(carrierName);
				carrier.setRawName(carrierName);
			}

			return carrier;
		}

		public virtual float getRelativPoiIconsOffsetX()
		{
			return 0.5f;
		}

		public virtual float getRelativPoiIconsOffsetY()
		{
			return 0.1f;
		}
		
		public virtual bool isIphone()
		{
			return getPlatformType() == PlatformType.iPhone;
		}
		
		public virtual bool isAndroid()
		{
			return getPlatformType() == PlatformType.Android;
		}
		
		public virtual bool isWeb()
		{
			return getPlatformType() == PlatformType.Web;
		}
		
		public virtual bool isPc()
		{
			return getPlatformType() == PlatformType.Pc;
		}
		
		public virtual bool isToastSupported()
		{
			return false;
		}
		
		public virtual void showToast(System.String info, System.String msg, bool verylongDuration)
		{
		}
		
		public virtual bool isVtmSupported()
		{
			return false;
		}
		
		public virtual bool useDisplayOrientation()
		{
			return true;
		}
		
		public virtual bool isNmsSupported()
		{
			return false;
		}
		
		public virtual string correctPath(string path)
		{
			return path;
		}
		
		public virtual string getAppDirectory()
		{
			return null;
		}
		
		public virtual string getDeviceId(System.String existingId)
		{
			return null;
		}
		
		public virtual void  setIconScaleFactor(double factor)
		{
			mIconScaleFactor = factor;
		}
		
		public virtual int getMemTotal()
		{
			return 0;
		}
		
		public virtual float getCpuBogoMips()
		{
			return 0;
		}
		
		public virtual int getFrequMax()
		{
			return 0;
		}

		public virtual bool hasCpuFeature(string feature)
		{
			return false;
		}
		
		/// <summary>
		/// Only the width matters here. A width of 720 gives MAP_SYMBOLS_SIZE_MODE_VERY_LARGE and
		/// 480 gives MAP_SYMBOLS_SIZE_MODE_LARGE; this default never returns MIDDLE.
		/// </summary>
		public virtual int getMapSymbolsSize(int display_width, int display_height)
		{
			if (display_width >= 620)
				return MAP_SYMBOLS_SIZE_MODE_VERY_LARGE;
			return MAP_SYMBOLS_SIZE_MODE_LARGE;
		}

		public virtual bool canUseLocationApi()
		{
			return true;
		}

		public virtual bool canUse3d()
		{
			return false;
		}

		public virtual bool canUsePressure()
		{
			return false;
		}
		
		public virtual long getAnimationTime() {
		  return System.SystemJava.currentTimeMillis();
		}

		/// <summary>
		/// This base returns -1 for every input, as does getAccelerationInterpolation below.
		/// </summary>
		public virtual float getAccelerateDecelerateInterpolator(float input)
		{
			return - 1.0f;
		}

		public virtual float getAccelerationInterpolation(float t)
		{
			return - 1.0f;
		}
		
		public virtual bool canUseHWID(){return false;}

		public virtual void reguestHW_ID(){}
		
		public virtual void reguestSW_ID(){}

		// request user accounts
		public virtual void  requestAccounts(java.lang.Runnable finished)
		{
			// Runs the callback at once on the calling thread, since nothing is requested in this
			// base.
			finished.run();
		}

		public virtual shared.valderen.throttle.IExecutor requestAccountsExecutor()
		{
			// Creates a new adapter on each call, bound to this platform.
			return new RequestAccountsExecutor(this);
		}

		// some platforms have issues like background gps logging that does not work properly..
		public virtual bool hasGPSBackgroundIssue(){return false;}
		
		/// <summary>
		/// Set to 1.0 by initMembers and replaced only by setIconScaleFactor.
		/// </summary>
		public double mIconScaleFactor;
		public Carrier carrier;
		
		public class RequestAccountsExecutor : shared.valderen.throttle.IExecutor
		{
		
	        private PlatformBase This_xx_PlatformBase_0;
	
	        public RequestAccountsExecutor(PlatformBase This_xx_PlatformBase_0)
	        {
	            this.This_xx_PlatformBase_0 = This_xx_PlatformBase_0;
	        }
	
			public virtual void  execute(java.lang.Runnable runnable)
			{
				// Goes through the virtual requestAccounts, so a subclass override decides when
				// the runnable runs.
				This_xx_PlatformBase_0.requestAccounts(runnable);
			}	
		}
		public PlatformBase()
		{
            initMembers();
		}
	}
}
