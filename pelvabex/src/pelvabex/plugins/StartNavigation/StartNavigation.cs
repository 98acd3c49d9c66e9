/*
 * Lets the user pick a navigation destination through a registered plugin command. init stores the
 * application and a single plugin instance in static fields. The command it registers calls back
 * into that instance, which opens a coordinate dialog, and the coordinate the user enters is
 * passed to the application's track as the destination. init must run before the command executes,
 * because execute and the dialog both read the static fields that uninit clears.
 */
using System;
using java.lang;
using pelvabex.apps.common;
using shared.valderen.appcmd;
using shared.valderen.util;
using pelvabex.gui;
using shared.valderen.location;
using pelvabex.location;
using pelvabex.map.descriptor;

namespace pelvabex.plugins.StartNavigation
{
	public class StartNavigation : ObjectJava
	{
		public static IApplication mApp;
		public static StartNavigation mInst;

		public static string getPluginName()
		{
			return "Start-Navigation";
		}

		public StartNavigation()
		{
			// Constructing the plugin also switches on exported maps in the map atlas, so init has
			// this global side effect.
			MapAtlas.AllowExportedMaps = true;
		}

		public static void init(IApplication app)
		{
			mApp = app;
			mInst = new StartNavigation();

			mApp.getAppCommandManager().registerAppCommand(new SetDestinationCommand(HelpInfo.HelpStartNavigation, shared.valderen.appcmd.AppCommandVisibility.BottomRight));
		}

		public static void uninit(IApplication app)
		{
			mApp = null;
			mInst = null;
		}

		public class SetDestinationCommand : AppCommand
		{
			public SetDestinationCommand(shared.valderen.util.HelpInfo p0, shared.valderen.appcmd.AppCommandVisibility p1)
				: base(p0, p1)
			{}

			public override object execute(AppCommandExecutionContext context, IAppCommand cmd)
			{
				mInst.setDestinationPointGui();
				return null;
			}
		}

		public virtual void setDestinationPointGui()
		{
			try
			{
				new DestinationDialog("Zielpunkt", null).showDisplayable(null);
			}
			catch (System.Exception ex)
			{
				Log.logError("#StartNavigation.onMenuItemSelected() failed!", ex);
			}
		}

		public class DestinationDialog : CoordinateDialog
		{
			public DestinationDialog(string p0, Coordinate p1)
				: base(p0, p1)
			{
			}

			public DestinationDialog(string p0, Coordinate p1, int p2)
				: base(p0, p1, p2)
			{
			}

			public override bool onValueEntered(Coordinate coord)
			{
				hideDisplayable();
				mApp.getTrack().setLocationAsDestination(coord, OpenTrackReason.ByUserDirectly, null);
				return false;
			}
		}

		public override string ToString()
		{
			return getPluginName();
		}
	}
}
