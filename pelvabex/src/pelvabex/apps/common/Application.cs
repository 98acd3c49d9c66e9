using java.lang;
using pelvabex.map;
using pelvabex.util;
using pelvabex.license;
using pelvabex.gui;
using shared.valderen.util;
using Object = java.lang.ObjectJava;

namespace pelvabex.apps.common
{
	/// <summary>
	/// Main application class for J2ME. The idea is for J2ME application to have single central instance for main
	/// functionality <br> and subclasses with convenient methods for individual tasks <br> The instance is implemented as 
	/// static member and can thus be accessed from everywhere. The advantage of individual member 
	/// is that one can implement full-virtuality of some methods. That is needed for the web plattform
	/// as they use the same code as J2ME but can not use midlet because of simulation reasons
	/// </summary>
	public class Application : Object
	{
	  public const string DIR_APP = "app";

	  public const string DIR_MAPS = "maps";
	  public const string DIR_ATLAS = "atlas";
	  public const string DIR_TRACKS = "tracks";
	  public const string DIR_TOUR = "touren";
	  public const string DIR_NMS = "nms";
	  public const string DIR_POIS = "pois";

	  public const string DIR_SOUNDS = "sounds";
	  public const string DIR_NET = "net";
	  public const string DIR_DB = "db";
	  public const string DIR_LOCATION_DB = "locationdb";
	  public const string DIR_NET_LOCATION_DB = DIR_NET + "/" + DIR_LOCATION_DB;
	  public const string DIR_OVERLAY = "overlays";
	  public const string DIR_MEDIA = "media";
	  public const string DIR_ELEVATIONS = DIR_NET + "/" + "elevations";
	  public const string DIR_NET_MAPS = DIR_NET + "/" + "512x512" + "/" + DIR_MAPS;
	  public const string DIR_ELEVATIONS_PK = DIR_MAPS + "/" + "elevations";

		public const string DIR_TMP = "temp";

		public const string DIR_RECYCLE = "recyle";

	  /// <summary>
	  /// Single global instance; static helpers here fail with a null reference while it is unset.
	  /// </summary>
	  public static IApplication mApp;

	  public static bool mHasCommercialLicenses = false;
	  public static bool mHasPowerSaveMode = false;


	  public static void setInstance(IApplication app)
	  {
		mApp = app;

		// Event listeners from a previous instance are dropped when a new one is set.
		if (mApp != null && mApp.getApplicationEventManager() != null)
		{
		  mApp.getApplicationEventManager().reset();
		}
	  }

	  /// <summary>
	  /// Init default user permissions.
	  /// 
	  /// They can be changed later on by #setPermission.
	  /// </summary>
	  /// <param name="oldMapsSupport"> grants the map permission regardless of commercial licenses </param>
	  public static void initPermissions(bool oldMapsSupport)
	  {
		// Once true the license is not checked again.
		if (!mHasCommercialLicenses)
		{
		  mHasCommercialLicenses = LicenseManager.me().isApemapLicense();
		}
		if (oldMapsSupport || mHasCommercialLicenses)
		{
		  Permissions.setPermission(7);
		}

		if (!Permissions.hasPermission(16))
		{
		  if (LicenseManager.me().isMap3DLicense() || mHasCommercialLicenses)
		  {
			Permissions.setPermission(16);
		  }
		}

		if (!Permissions.hasPermission(8) && LicenseManager.me().isTourenserviceLicense())
		{
		  Permissions.setPermission(8);
		}
	  }

	  public static IApplication getInstance()
	  {
		return mApp;
	  }

	  public static Runnable getRepaintMapRunnable()
	  {
		// The map is captured now; a later map change is not seen by this runnable.
		return new RepaintMapRunnable(getInstance().getMap());
	  }

	  private class RepaintMapRunnable : Runnable
	  {
		  private IMap map;

		  public RepaintMapRunnable(IMap map)
		  {
			  this.map = map;
		  }

		  public virtual void run()
		  {
			if (map != null)
			{
			  map.repaintApp();
			}
		  }
	  }

		public static Runnable getRefreshPoisRunnable2()
		{
			return new RefreshPoisRunnable(getInstance().getMap());
		}

	  private class RefreshPoisRunnable : Runnable
	  {
		  private IMap map;

		  public RefreshPoisRunnable(IMap map)
		  {
			  this.map = map;
		  }

		  public virtual void run()
		  {
			if (map != null)
			{
			  map.refreshPois(true);
			}
		  }
	  }

	  public static Runnable getRefreshPoisLocalRunnable()
	  {
		return new RefreshLocalPoisRunnable(getInstance().getMap());
	  }

	  private class RefreshLocalPoisRunnable : Runnable
	  {
		  private IMap map;

		  public RefreshLocalPoisRunnable(IMap map)
		  {
			  this.map = map;
		  }

		  public virtual void run()
		  {
			if (map != null)
			{
			  map.refreshPois(false);
			}
		  }
	  }


	  /// <summary>
	  /// Convenience method to add event listeners using the instance of this
	  /// Application.
	  /// 
	  /// Implement {@link IApplicationCallback} to register a callback to be executed when a certain event has
	  /// occured.
	  /// </summary>
	  /// <param name="obj"> listener implementing IApplicationCallback </param>
	  public static void addApplicationListener(IApplicationCallback obj)
	  {
		mApp.getApplicationEventManager().addListener(obj);
	  }

	  public static void fireApplicationEvent(ApplicationEvent appEvent, object context)
	  {
		mApp.getApplicationEventManager().fireEvent(appEvent, context);
	  }

	  public static bool isTouchSrceen()
	  {
		return GuiMaster.TOUCH_SUPPORT;
	  }

	  public static bool hasNet()
	  {
		// Without an application, net is assumed available.
		return mApp == null || mApp.getMidletProperty("Net") != null;
	  }

	  public static bool hasMobileNet()
	  {
		string testValue = "Mobile";
		// Unlike hasNet, this requires an application to be set.
		string netString = mApp.getMidletProperty("Net");
		return netString != null && testValue.Equals(netString);
	  }

		public static bool testClass(string class_name)
		{
			try
			{
				// True only if the class can be loaded; any failure yields false.
				java.lang.Class.forName(class_name);
				return true;
			}
			catch(System.Exception) {}

			return false;
		}

	  public static void initStatic()
	  {
		//we better set mApp here to null in case the game space was left without using
		//exitApplication() - for example via pauseApp()
		mApp = null;
	  }

	  public static void gc()
	  {
	  }
    }
}
