/*
 * Starts the app's built-in plugins at launch and lets licence-bound ones start later. init stores
 * the application in the static mApp, reads the plugin-support bit mask and constructs one
 * initializer per plugin. Each initializer decides in its constructor whether to run its plugin's
 * static init now, based on a per-plugin "ext.<name>" property and, optionally, a licence for some
 * content. An initializer bound to a ContentIdAndStatus registers itself there, and
 * requestInitPlugin is the later entry point that runs init once. initStatic tears plugins down
 * and clears mApp.
 */
namespace pelvabex.plugins
{
	using System;
	using pelvabex.apps.common;
	using pelvabex.license;
	using pelvabex.util;
	using shared.valderen.util;
	
	public class PluginManager
	{
		/// <summary>
		/// Read by every initializer's init(), so it must be set before any initializer is
		/// constructed, because the base constructor may call init() directly.
		/// </summary>
		public static IApplication mApp;
		
		public class PluginInitializer : IPluginInitializer
		{
			public String mName;
			/// <summary>
			/// True only when the plugin is deactivatable and its property does not read exactly
			/// "true"; a deactivated plugin is never initialized, not even by requestInitPlugin.
			/// </summary>
			public bool mDeactivated;
			/// <summary>
			/// Set only after init() returns without throwing, so a failed init can be tried again
			/// through requestInitPlugin.
			/// </summary>
			public bool mInitialized;

			public virtual System.String getName()
			{
				return mName;
			}

			public PluginInitializer(String name, bool enabled, bool deactivatable)
				: this(name, enabled, deactivatable, (ContentIdAndStatus) null)
			{
			}

			public PluginInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
			{
				// Property key for this plugin's on/off switch, e.g. name "X" gives "ext.X".
				String verbose = "ext." + name;
				
				try
				{
					mName = name;
					
					String p = "";
					if (deactivatable)
					{
						// Registers the switch with a default taken from enabled, then reads the
						// current value; enabled is used only here, so it has no effect on a
						// plugin that is not deactivatable.
						PropertyManagerMe.getInstance().setPropertyTypeInfo(verbose, enabled ? "true" : "false", new shared.valderen.util.PropertyTypeInfo(128, 2, 10, verbose, "Plugin ein- ausschalten"));
						p = PropertyManagerMe.getInstance().getProperty(verbose);
					}
					
					// p stays empty for a non-deactivatable plugin, but the deactivatable &&
					// short-circuit keeps such a plugin active anyway.
					mDeactivated = deactivatable && !p.Equals("true");
					
					bool boundCheck = true;
					// With a licence binding, the initializer is first registered with that
					// content, and init runs now only if the licence is already present; otherwise
					// it waits for requestInitPlugin.
					if (boundToLiceseForContent != null)
					{
						boundToLiceseForContent.addPluginInitilizer(this);
						boundCheck = LicenseManager.me().hasLicenseForContent(boundToLiceseForContent);
					}
					if (boundCheck && !mDeactivated)
					{
						// init() is virtual and runs before the subclass constructor body, so
						// overrides can rely only on static state such as mApp.
						init();
						mInitialized = true;
					}
				}
				catch (Exception e)
				{
					// Failures from property access, the licence check or init() all end here;
					// "false" is written to the switch, and a failure of that write is ignored, so
					// the constructor does not throw.
					Log.logError("Fehler beim Initialisieren des Plugins \"" + name + "\"\nPlugin wurde deaktiviert!", e);
					try
					{
						PropertyManagerMe.getInstance().setProperty(verbose, "false");
					}
					catch (Exception)
					{
					}
				}
			}

			/// <summary>
			/// Runs init() only if the plugin is neither deactivated nor already initialized;
			/// refusals and exceptions are only logged, never rethrown.
			/// </summary>
			public virtual void requestInitPlugin()
			{
				try
				{
					if (mDeactivated)
					{
						Log.logErrorNoUi("#Plugin " + mName + ": requestInitPlugin() - deactivated.");
						return ;
					}
					if (mInitialized)
					{
						Log.logErrorNoUi("#Plugin " + mName + ": requestInitPlugin() - already initialized.");
						return ;
					}
					init();
					mInitialized = true;
				}
				catch (Exception e)
				{
					Log.logErrorNoUi("#Plugin " + mName + ": requestInitPlugin()", e);
				}
			}
			
			public virtual void  init()
			{
			}
		}
		
		/// <summary>
		/// The subclasses below differ only in which plugin's static init they call with mApp; both
		/// constructors forward unchanged to the base.
		/// </summary>
		public class KeyAssignInitializer : PluginInitializer
		{
			public KeyAssignInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public KeyAssignInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				KeyAssign.KeyAssign.init( mApp );
			}
		}
		
		public class TrackSearchInitializer : PluginInitializer
		{
			public TrackSearchInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public TrackSearchInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				TrackSearch.TrackSearch.init( mApp );
			}
		}
		
		public class WaypointsInitializer : PluginInitializer
		{
			public WaypointsInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public WaypointsInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				Waypoints.Waypoints.init( mApp );
			}
		}
		
		public class FileSyncFtpInitializer : PluginInitializer
		{
			public FileSyncFtpInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public FileSyncFtpInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				FileSyncFtp.FileSyncFtp.init( mApp );
			}
		}
		
		public class HistoryInitializer : PluginInitializer
		{
			public HistoryInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public HistoryInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				History.History.init( mApp );
			}
		}
		
		public class OverlayInitializer : PluginInitializer
		{
			public OverlayInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public OverlayInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				Overlay.Overlay.init( mApp );
			}
		}
		
		public class StartNavigationInitializer : PluginInitializer
		{
			public StartNavigationInitializer(String name, bool enabled, bool deactivatable)
				: base(name, enabled, deactivatable)
			{
			}

			public StartNavigationInitializer(String name, bool enabled, bool deactivatable, ContentIdAndStatus boundToLiceseForContent)
				: base(name, enabled, deactivatable, boundToLiceseForContent)
			{
			}

			public override void init()
			{
				StartNavigation.StartNavigation.init( mApp );
			}
		}
		
		/// <summary>
		/// Bit flags tested against IApplication.getPluginSupport(); e.g. a mask of 20 (4 | 16)
		/// enables both track search and waypoints.
		/// </summary>
		public const int PLUGIN_KEYS = 1;
		public const int PLUGIN_LIFETRACKING = 2;
		public const int PLUGIN_TRACKSEARCH = 4;
		public const int PLUGIN_TRACKSTATISTIC = 8;
		public const int PLUGIN_WAYPOINTS = 16;
		
		/// <summary>
		/// Calls the static uninit of five plugins and then clears mApp, so an initializer's init()
		/// run afterwards passes null.
		/// </summary>
		public static void  initStatic()
		{
			KeyAssign.KeyAssign.uninit( mApp );
			TrackSearch.TrackSearch.uninit( mApp );
			Waypoints.Waypoints.uninit( mApp );
			History.History.uninit();
			HeartRate.HeartRate.uninit( mApp );
			
			mApp = null;
		}
		
		public static PluginManager mInstance = new PluginManager();

		public static PluginManager getInstance()
		{
			return mInstance;
		}

		/// <summary>
		/// Starts a plugin the host brings along; one that needs a licence starts once the licence
		/// is there.
		/// </summary>
		public virtual IPluginInitializer registerPlugin(IApplication app, IPlugin plugin)
		{
			// Builds the namespace-level pelvabex.plugins.PluginInitializer; an unqualified name
			// here would resolve to the nested class of the same name.
			return new pelvabex.plugins.PluginInitializer(app, plugin);
		}

		public static void  init(IApplication app)
		{
			// Must come first, because each initializer below may call init() from its
			// constructor, and init() reads mApp.
			mApp = app;

			int plugins = app.getPluginSupport();
			// Initializers are not kept; each one acts in its constructor or through the content
			// it registered with. Every call here passes deactivatable false, so no property can
			// switch these plugins off.
			new KeyAssignInitializer(KeyAssign.KeyAssign.getPluginName(), true, false);
			if ((plugins & PLUGIN_TRACKSEARCH) != 0)
			{
				// Created only when the PLUGIN_TRACKSEARCH bit is set; the enabled argument
				// follows the touch-screen check but, with deactivatable false, does not change
				// whether the plugin starts.
				new TrackSearchInitializer(TrackSearch.TrackSearch.getPluginName(), Application.isTouchSrceen(), false);
			}
			if ((plugins & PLUGIN_WAYPOINTS) != 0)
			{
				new WaypointsInitializer(Waypoints.Waypoints.getPluginName(), true, false);
			}
			new FileSyncFtpInitializer(FileSyncFtp.FileSyncFtp.getPluginName(), PhoneInfo.isVendor(9), false);
			new HistoryInitializer(History.History.getPluginName(), true, false);
			// Overlay and StartNavigation are both bound to the PluginOverlay content, so they
			// start only once that licence is present.
			new OverlayInitializer(Overlay.Overlay.getPluginName(), true, false, ILicenseManagerImpl.PluginOverlay);
			new StartNavigationInitializer(StartNavigation.StartNavigation.getPluginName(), PhoneInfo.isVendor(9), false, ILicenseManagerImpl.PluginOverlay);
		}
	}
}
