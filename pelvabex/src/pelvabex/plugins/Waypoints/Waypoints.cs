/*
 * Wires a waypoint plugin into the host application: `init` stores the app and a singleton, then
 * attaches add and list callbacks to the waypoint menu entries it recognises by their help info.
 * The singleton's constructor builds a POI info view and a nav command pane and registers them for
 * POI and location changes. Menu callbacks reach the work through the static `mInst`, so `init`
 * must run before any menu item fires. A one-element bool array shared by the info view and its
 * POI listener lets a jump to a location suppress the next POI-change refresh.
 */
using java.lang;

using pelvabex.apps.common;


namespace pelvabex.plugins.Waypoints
{
	using valderen = shared.valderen;
	public class Waypoints : ObjectJava, IApplicationCallback, Runnable
	{
		public static pelvabex.apps.common.IApplication mApp;
		public static pelvabex.plugins.Waypoints.Waypoints mInst;
		public pelvabex.gui.PoiInfoView mInfoView;
		public pelvabex.nav.gui.NavCommandInfoPaneDisplayer mNavCommandInfoPaneDisplayer;
		/// <summary>
		/// Preference key; the stored value is an ordinal from the constants below, not a mode
		/// name.
		/// </summary>
		public const string PROPERTY_AUTO_POPUP_MODE = "waypoints.autopopupmode";
		public const int mWaypoints_AutoPopupMode_Off = 0;
		public const int mWaypoints_AutoPopupMode_NaviPoints = 1;
		public const int mWaypoints_AutoPopupMode_Always = 2;
		/// <summary>
		/// The stored value is an ordinal rather than a distance, e.g. 500m is stored as 3.
		/// </summary>
		public const string PROPERTY_AUTO_POPUP_DISTANCE = "waypoints.autopopupdistance";
		public const int mWaypoints_AutoPopupDistance_10m = 0;
		public const int mWaypoints_AutoPopupDistance_50m = 1;
		public const int mWaypoints_AutoPopupDistance_100m = 2;
		public const int mWaypoints_AutoPopupDistance_500m = 3;
		public const int mWaypoints_AutoPopupDistance_1km = 4;
		/// <summary>
		/// As with the distance key, seconds are stored as an ordinal, e.g. 30s is stored as 3.
		/// </summary>
		public const string PROPERTY_AUTO_CLOSE_MODE = "waypoints.autoclosemode";
		public const int mWaypoints_AutoCloseMode_Off = 0;
		public const int mWaypoints_AutoCloseMode_5s = 1;
		public const int mWaypoints_AutoCloseMode_10s = 2;
		public const int mWaypoints_AutoCloseMode_30s = 3;
		public const int mWaypoints_AutoCloseMode_60s = 4;

		public static string getPluginName ()
		{
			return valderen.lang.StringTable.mWaypoints;
		}

		/// <summary>
		/// `mInst` is assigned before the menu loop so that callbacks installed there already have
		/// an instance to delegate to.
		/// </summary>
		public static void init (pelvabex.apps.common.IApplication app)
		{
			mApp = app;
			mInst = new pelvabex.plugins.Waypoints.Waypoints ();

			// Menu items are matched by help info, not by position or label; items matching
			// neither help value keep their existing callback.
			foreach (valderen.mainmenu.ISubMenuItem item in mApp.getMenuManager ().getWpMenu ().getItems ())
			{
				valderen.mainmenu.MenuItemDef menuItemDef = item.getMenuItemDef ();

				if (menuItemDef.getHelpInfo () == valderen.util.HelpInfo.HelpPois_Add)
				{
					menuItemDef.setCallback (new pelvabex.plugins.Waypoints.Waypoints.AddWaypointMenuCallback ());
				}
				else if (menuItemDef.getHelpInfo () == valderen.util.HelpInfo.HelpPois_ShowList)
				{
					menuItemDef.setCallback (new pelvabex.plugins.Waypoints.Waypoints.ShowWaypointsMenuCallback ());
				}
			}

			pelvabex.apps.common.Application.addApplicationListener (mInst);

			// Nav defaults are initialised last, after the listener registration.
			valderen.nav.NavDefaults.getInstance ().init ();
		}		
		
		/// <summary>
		/// Clears only the static references; listeners registered by the constructor are not
		/// removed here.
		/// </summary>
		public static void uninit (pelvabex.apps.common.IApplication app)
		{
			mApp = null;
			mInst = null;
		}

		internal Waypoints ()
		{
			{
				// A one-element array acts as a shared mutable flag, since the view and the POI
				// listener each keep a reference to the same array.
				bool[] ignoreNextPoiChange = new bool[]{ false };

				if (mInfoView == null)
				{
					mInfoView = new pelvabex.plugins.Waypoints.Waypoints.WaypointInfoView (null, true, ignoreNextPoiChange);
					
					// Listeners are keyed by the view's class name, so a later registration under
					// the same name may replace this one, depending on `PoiProvider`.
					pelvabex.poi.PoiProvider.getInstance ().setPoiProviderListener (this.mInfoView.getClass ().getName (), 
						new pelvabex.plugins.Waypoints.Waypoints.WaypointPoiListener (ignoreNextPoiChange, this));
					
					pelvabex.apps.common.Application.getInstance ().getLocationChangeNotifications ().addListener (new pelvabex.plugins.Waypoints.Waypoints.LocationChangedListener (this));
				}
			}
			
			if (mNavCommandInfoPaneDisplayer == null)
			{
				mNavCommandInfoPaneDisplayer = new pelvabex.nav.gui.NavCommandInfoPaneDisplayer ();

				pelvabex.poi.PoiProvider.getInstance ().setPoiProviderListener (this.mNavCommandInfoPaneDisplayer.getClass ().getName (), 
					this.mNavCommandInfoPaneDisplayer);

				pelvabex.apps.common.Application.getInstance ().getProvider ().addLocationListener (this.mNavCommandInfoPaneDisplayer);	
			}
		}

		/// <summary>
		/// Returns a new filtered vector holding only the entries whose `isUserPoi()` is true; an
		/// empty input yields an empty result.
		/// </summary>
		public static valderen.util.VectorNS<valderen.mapobject.Poi> getUserPois (valderen.util.VectorNS<valderen.mapobject.Poi> allPois)
		{
			return pelvabex.util.CollectionHelper.filter<valderen.mapobject.Poi> (allPois, new pelvabex.plugins.Waypoints.Waypoints.UserPoiFilter ());
		}

		public virtual void onApplicationEvent (pelvabex.apps.common.ApplicationEvent reason, object context)
		{
		}

		/// <summary>
		/// Refreshes the map's POIs, skipping the refresh when no map is loaded.
		/// </summary>
		public virtual void run ()
		{
			if (pelvabex.apps.common.Application.getInstance ().getMap () != null)
			{
				pelvabex.apps.common.Application.getInstance ().getMap ().refreshPois (true);
			}
		}

		/// <summary>
		/// The analytics counter is incremented even when filling or showing the view throws,
		/// because the increment sits after the catch.
		/// </summary>
		public virtual void doShowWaypoints ()
		{
			try
			{
				mInfoView.fill (pelvabex.plugins.Waypoints.Waypoints.getUserPois (pelvabex.poi.PoiProvider.getInstance ().getPois ().getPois ()));
				mInfoView.showTopAnimated (null, 0, null);
			}
			catch (System.Exception e)
			{
				valderen.util.Log.logErrorNoUi ("Waypoints.onMenuItemSelected", e);
			}

			pelvabex.util.ApemapAnalytics.values ().mWayPointCount++;
		}

		/// <summary>
		/// Three-dimensional maps get an info alert instead of the add dialog; either way the
		/// counter is incremented, but only when an application instance exists.
		/// </summary>
		public virtual void doAddWaypoint ()
		{
			if (pelvabex.apps.common.Application.getInstance () != null)
			{
				pelvabex.map.descriptor.MapDescriptorBase map = pelvabex.apps.common.Application.getInstance ().getMap () != null
					? pelvabex.apps.common.Application.getInstance ().getMap ().getOpenedMap () : null;

				if (map != null && (map.is3dMap ()))
				{
					pelvabex.gui.AlertBox.showInfoExit (valderen.lang.StringTable.mInformation, valderen.lang.StringTable.mFunctionNotAvailableForMap);
				}
				else
				{
					// Hands over this instance, whose `run` method refreshes the map's POIs when
					// invoked.
					pelvabex.apps.common.Application.getInstance ().getPois ().addPoiGui (this);
				}

				pelvabex.util.ApemapAnalytics.values ().mWayPointCount++;
			}		  
		}

		public override string ToString ()
		{
			return pelvabex.plugins.Waypoints.Waypoints.getPluginName ();
		}

		/// <summary>
		/// Equality rests on `ToString`, which is the plugin name, so all instances are equal to
		/// each other and to any object printing the same name.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (obj == null)
			{
				return false;
			}

			return ToString ().Equals (obj.ToString ());
		}

		/// <summary>
		/// Kept consistent with `Equals` by hashing the same string.
		/// </summary>
		public override int hashCode ()
		{
			return System.ObjectEx.hashCode (ToString ());
		}

		public override int GetHashCode ()
		{
			return hashCode ();
		}

		public class AddWaypointMenuCallback : valderen.mainmenu.IMenuCallback
		{
			public AddWaypointMenuCallback ()
			{
			}

			public virtual void onMenuItemSelected (object context)
			{
				pelvabex.plugins.Waypoints.Waypoints.mInst.doAddWaypoint ();
			}
		}

		public class ShowWaypointsMenuCallback : valderen.mainmenu.IMenuCallback
		{
			public ShowWaypointsMenuCallback ()
			{
			}

			public virtual void onMenuItemSelected (object context)
			{
				pelvabex.plugins.Waypoints.Waypoints.mInst.doShowWaypoints ();
			}
		}

		public class WaypointInfoView : pelvabex.gui.PoiInfoView
		{
			public WaypointInfoView (valderen.mapobject.Poi p0, bool[] ignoreNextPoiChange) : base (p0)
			{
				this.ignoreNextPoiChange = ignoreNextPoiChange;
			}

			public WaypointInfoView (valderen.util.IVectorNsRead<valderen.mapobject.Poi> p0, bool p1, bool[] ignoreNextPoiChange) : base (p0, p1)
			{
				this.ignoreNextPoiChange = ignoreNextPoiChange;
			}

			/// <summary>
			/// Sets the shared flag before navigating, so the POI change triggered by the jump does
			/// not refill the list.
			/// </summary>
			public override void gotoLocation (valderen.location.Coordinate pos)
			{
				this.ignoreNextPoiChange [0] = true;
				base.gotoLocation (pos);
			}

			bool[] ignoreNextPoiChange;
		}

		public class WaypointPoiListener : pelvabex.poi.IPoiProviderListener
		{
			public WaypointPoiListener (bool[] ignoreNextPoiChange, pelvabex.plugins.Waypoints.Waypoints owner)
			{
				this.owner = owner;
				this.ignoreNextPoiChange = ignoreNextPoiChange;
			}

			/// <summary>
			/// Trace: after `gotoLocation` sets the flag to true, the next call clears it and
			/// returns; the call after that refreshes normally.
			/// </summary>
			public virtual void onPoisChanged (valderen.mapobject.PoiCollection pois)
			{
				if (this.ignoreNextPoiChange [0])
				{
					this.ignoreNextPoiChange [0] = false;
					return;
				}

				if (this.owner.mInfoView.isVisible ())
				{
					// The refill is deferred through `GuiMaster.callSerially` and only queued
					// while the info view is visible; changes arriving while it is hidden are
					// dropped.
					pelvabex.gui.GuiMaster.callSerially (new pelvabex.plugins.Waypoints.Waypoints.WaypointPoiListener.PoisChangedRunnable (pois, owner));
				}
			}

			public class PoisChangedRunnable : java.lang.Runnable
			{
				public PoisChangedRunnable (valderen.mapobject.PoiCollection pois, pelvabex.plugins.Waypoints.Waypoints owner)
				{
					this.owner = owner;
					this.pois = pois;
				}

				public virtual void run ()
				{
					// Filters to user POIs at run time from the collection captured when the
					// change arrived.
					owner.mInfoView.fill (pelvabex.plugins.Waypoints.Waypoints.getUserPois (pois.getPois ()));
				}

				valderen.mapobject.PoiCollection pois;
				pelvabex.plugins.Waypoints.Waypoints owner;
			}

			bool[] ignoreNextPoiChange;
			pelvabex.plugins.Waypoints.Waypoints owner;
		}

		public class LocationChangedListener : valderen.util.notification.IChangedListener<valderen.location.Coordinate>
		{
			public LocationChangedListener (pelvabex.plugins.Waypoints.Waypoints owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Like POI changes, location updates are logged and forwarded only while the info view
			/// is visible.
			/// </summary>
			public virtual void OnChanged (valderen.location.Coordinate newValue)
			{
				if (owner.mInfoView.isVisible ())
				{
					valderen.util.Log.println ("Location changed: " + newValue);
					pelvabex.gui.GuiMaster.callSerially (new pelvabex.plugins.Waypoints.Waypoints.LocationChangedListener.LocationChangedRunnable (newValue, owner));
				}
			}

			public class LocationChangedRunnable : java.lang.Runnable
			{
				public LocationChangedRunnable (valderen.location.Coordinate newValue, pelvabex.plugins.Waypoints.Waypoints owner)
				{
					this.owner = owner;
					this.newValue = newValue;
				}

				public virtual void run ()
				{
					// Refills the view from the captured coordinate rather than from a POI list.
					owner.mInfoView.fill (newValue);
				}

				valderen.location.Coordinate newValue;
				pelvabex.plugins.Waypoints.Waypoints owner;
			}

			pelvabex.plugins.Waypoints.Waypoints owner;
		}

		public class UserPoiFilter : valderen.collection.IEntryFilter<valderen.mapobject.Poi>
		{
			public UserPoiFilter ()
			{
			}

			public virtual bool shouldTakeEntry (valderen.mapobject.Poi entry)
			{
				return entry.isUserPoi ();
			}
		}
	}
}
