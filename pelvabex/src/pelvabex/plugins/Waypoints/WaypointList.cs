/*
 * Shows the waypoints of the last POI track in a list, nearest first when a map location is known,
 * with each distance appended to its label. fill rebuilds both the visible list and mWaypoints
 * together, so item i on screen is element i of mWaypoints. commandAction uses the selected index
 * to centre the map, show, delete, target or navigate to that waypoint. The list is a Runnable
 * whose run refills it.
 */
using java.lang;
using java.util;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.lang;
using pelvabex.location;
using pelvabex.map;
using pelvabex.track;
using pelvabex.util;
using pelvabex.mainmenu;
using shared.valderen.location;
using shared.valderen.track;
using shared.valderen.util;
using shared.valderen.lang;
using platform.services;

namespace pelvabex.plugins.Waypoints
{
	public class WaypointList : WmList , CommandListener , Runnable 
	{
		public Command mBackCommand;
		public ImageCommand mShowCommand;
		public ImageCommand mAddCommand;
		public ImageCommand mTragetCommand;
		public ImageCommand mDeleteCommand;
		public ImageCommand mGotoWaypoint;
		public ImageCommand mNavigateToWaypoint;
		
		public Vector<object> mWaypoints;
		/// <summary>
		/// Index of the item the map was last moved to; -1 means none yet, so the first select only
		/// moves the map.
		/// </summary>
		public int mItemPositioned;

		private new void initMembers()
		{
			mBackCommand = GuiMaster.BACK_CMD;
			mShowCommand = new ImageCommand(StringTable.mShow, Command.ITEM, 1,WmImageItem.imageOnlyIfLargeIcons("edit_track.png"));
			mAddCommand = new ImageCommand(StringTable.mCmdAddPoint, Command.ITEM, 2,WmImageItem.imageOnlyIfLargeIcons("add.png"));
			mTragetCommand = new ImageCommand(StringTable.mAsTarget, Command.ITEM, 3,WmImageItem.imageOnlyIfLargeIcons("zielpunkt_set.png"));
			mDeleteCommand = new ImageCommand(StringTable.mDelete, Command.ITEM, 4,WmImageItem.imageOnlyIfLargeIcons("close_wp.png"));
			mGotoWaypoint = new ImageCommand(StringTable.mGoto, Command.ITEM,  5,WmImageItem.imageOnlyIfLargeIcons("edit_track.png"));
			mNavigateToWaypoint = new ImageCommand(StringTable.mNavigateTo, Command.ITEM,7,WmImageItem.imageOnlyIfLargeIcons("edit_track.png"));
			mWaypoints = new Vector<object>();
			mItemPositioned = -1;
		}

		public override void hide()
		{
			base.hide();
			// The navigation Y offset is reset only when perspective view is off.
			if (!GuiMaster.PERSPECTIVE_VIEW)
				MapComponentAdapter.mNavYOffset = 0;
		}

		public virtual void commandAction (Command c, Displayable d)
		{
			if (c == mBackCommand)
			{
				hide();				
			}
			else if (c == mGotoWaypoint || c == mShowCommand)
			{
				int i = getSelectedIndex();
				// The check skips the "no waypoints" placeholder item, which has no matching entry
				// in mWaypoints.
				if (i < mWaypoints.size())
				{
					TrackPoint wayPoint = (TrackPoint)mWaypoints.elementAt(i);
					if (Application.getInstance().getMap() != null)
					{
						if (Application.getInstance().getMap().isReticleEnabled())
							Application.getInstance().getMap().enableReticle(false);
						release();
						Application.getInstance().getMap().setLocationWithReason(SetLocationReason.GotoWaypoint,wayPoint);
					}

					// Selecting the same item a second time, or using the Show command, also asks
					// the POI app to show the waypoint.
					if (c == mShowCommand || i == mItemPositioned)
					{
						Application.getInstance().getPois().requestShowWaypoint(wayPoint);
					}
					mItemPositioned = i;
				}
			}
			else if (c == mDeleteCommand)
			{
				int i = getSelectedIndex();
				if (i < mWaypoints.size())
				{
					try
					{
						TrackPoint wayPoint = (TrackPoint)mWaypoints.elementAt(i);
						Application.getInstance().getPois().removePoi(wayPoint , null);
						// The list item and the mWaypoints entry are removed at the same index to
						// keep them aligned. If removePoi throws, neither is removed.
						this.remove(i);
						mWaypoints.removeElementAt(i);
					}
					catch (System.Exception e)
					{ 
						Log.logErrorNoUi("ERROR: removePoi failed! " + e);
					}
				}
			}
			else if (c == mAddCommand)
			{
				Application.getInstance().getPois().addPoiGui(this);					
			}
			else if (c == mTragetCommand)
			{
				int i = getSelectedIndex();
				if (i < mWaypoints.size())
				{
					// The selected waypoint becomes the destination, recorded as a direct user
					// request.
					Application.getInstance().getTrack().setLocationAsDestination((Coordinate)mWaypoints.elementAt(i),OpenTrackReason.ByUserDirectly);
					Log.println("set "+mWaypoints.elementAt(i));
				}
			}
			else if (c == mNavigateToWaypoint)
			{
				int i = getSelectedIndex();
				if (i < mWaypoints.size())
				{
					Coordinate start = Application.getInstance().getMap().getLocation();
					AlertBox.showIntentGeo(start, (Coordinate)mWaypoints.elementAt(i));
				}
			}
		}

		public WaypointList(IApplication app) 
		{
			initMembers();
			
			addCommand(mBackCommand);
			addCommand(mDeleteCommand);
			addCommand(mShowCommand);
			addCommand(mTragetCommand);
			addCommand(mAddCommand);
			setSelectCommand(mGotoWaypoint);
			// The navigate command is offered only when a navigation service is present.
			if (ServiceManager.me().getNaviService() != null)
			{
				addCommand(mNavigateToWaypoint);					
			}
			setCommandListener(this);
			mMaxVisibleItemCount = 5;
			// Item height is capped at half the list's height, with at most 5 visible items.
			setMaxItemsHeight(getHeight()/2);
			setShowTextInInfopane(true);
			fill();
		}
		
		public virtual void fill()
		{
			try
			{
				// Both collections are cleared first so that indexes stay paired after a refill.
				this.removeAll();
				mWaypoints.removeAllElements();
				
				IApplication app = Application.getInstance();
				shared.valderen.track.Track pois = app.getPois().getLastPois();
				if (pois != null)
				{
					VectorNS waypoints = pois.getWayPoints();
					TrackPointWithDistance[] BtrackPoints = TrackPointWithDistance.getTrackPointsWithDistance(waypoints,true);
					for (int i = BtrackPoints.Length, j = 0; j < i; j++)
					{
						TrackPoint wayPoint = BtrackPoints[j].mTrackPoint;
						double distance = BtrackPoints[j].mDistance;
						string distanceString = "";
						if (distance > 0)
						{
							// The distance is truncated to whole tens of metres, for example
							// 1234.5 becomes 1230, shown as " (1.23km)", while 850.7 becomes "
							// (850m)". Anything at or below 1000 stays in metres, and a distance
							// of 0 or below (no location) adds no suffix.
							int dist = ((int)(distance / 10)) * 10;
							if (dist > 1000) distanceString = " (" + (dist / 1000.0) + "km)"; else distanceString = " (" + dist + "m)";
						}
						mWaypoints.addElement(wayPoint);
						append(wayPoint.getMetaInfoText() + distanceString,Icons.getIcon("poi.png"));
					}
					// The placeholder is appended only when a POI track exists but yields no
					// items.
					if (this.size() == 0)
					{
						append(StringTable.mWaypointsNone,Icons.getIcon("poi.png"));
					}
				}
				
				if (Application.getInstance().getMap() != null)
				{
					Application.getInstance().getMap().repaintApp();
				}

			}
			catch (System.Exception ex)
			{
				Log.logErrorNoUi("Error fill:",ex);
			}
		}

		public virtual void run()
		{
			fill();
		}
	}
}
