/*
 * Runs the track menu: a select command yields an item index, and commandAction turns it into a
 * track action that a concrete subclass carries out through the abstract methods at the end.
 * Opening or appending goes through a file chooser, then LoadTrackTask loads the file through
 * Executor. For opening, FindMapsForTrackTask fills a map list and OpenMapAtTrackTask shows the
 * chosen map and then the track; appending hands the loaded track to startTrack. Nested classes
 * reach the dialog through its This field. Static helpers also add or edit waypoints, register the
 * track properties once, copy tracks when the track folder setting changes, and ask for a name
 * before recording starts.
 */
namespace pelvabex.track
{
	
	using AlertBox = pelvabex.gui.AlertBox;
	using GuiMaster = pelvabex.gui.GuiMaster;
	using MyGetValueDialog = pelvabex.gui.MyGetValueDialog;
	using PropertyViewerMe = pelvabex.gui.PropertyViewerMe;
	using DirectoryManager = pelvabex.util.DirectoryManager;
	using PropertyManagerMe = pelvabex.util.PropertyManagerMe;
	using Application = pelvabex.apps.common.Application;
	using IMap = pelvabex.apps.common.IMap;
	using MenuItems = pelvabex.apps.common.MenuItems;
	using IApplication = pelvabex.apps.common.IApplication;
	using SetLocationReason = pelvabex.apps.common.SetLocationReason;
	using MapList = pelvabex.map.MapList;
	using MapDescriptorBase = pelvabex.map.descriptor.MapDescriptorBase;
	using MapAtlas = pelvabex.map.descriptor.MapAtlas;
	using TrackOperationsUtil = pelvabex.track.operation.TrackOperationsUtil;
	using TrackOperationVisibility = pelvabex.track.operation.TrackOperationVisibility;
	using TrackNameOrTrack = pelvabex.track.operation.TrackNameOrTrack;
	using Runnable = java.lang.Runnable;
	using String = System.String;
	using Command = javax.microedition.lcdui.Command;
	using CommandListener = javax.microedition.lcdui.CommandListener;
	using Displayable = javax.microedition.lcdui.Displayable;
	using TextField = javax.microedition.lcdui.TextField;
	using Coordinate = shared.valderen.location.Coordinate;
	using HelpInfo = shared.valderen.util.HelpInfo;
	using IPropertyListener = shared.valderen.util.IPropertyListener;
	using PropertyTypeInfo = shared.valderen.util.PropertyTypeInfo;
	using PropertyValidator = shared.valderen.util.PropertyValidator;
	using PropertyValidatorChoice = shared.valderen.util.PropertyValidatorChoice;
	using PropertyValidatorInteger = shared.valderen.util.PropertyValidatorInteger;
	using StringTable = shared.valderen.lang.StringTable;
	using GeoPoint = shared.valderen.mapobject.GeoPoint;
	using Poi = shared.valderen.mapobject.Poi;
	using FileIo = pelvabex.io.FileIo;
	using Executor = pelvabex.util.Executor;
	using Log = shared.valderen.util.Log;
	using UITask = shared.valderen.util.UITask;

	public abstract class TrackManagementDialog : java.lang.ObjectJava
	{

		/// <summary>
		/// Item indices that commandAction compares with the selected index in one if-else chain,
		/// after mMenuItems.processItem has been offered the same index. They are instance fields,
		/// so a subclass can renumber them, but they must stay distinct or the earlier branch wins.
		/// </summary>
		public System.Int32 mStartTrackIdx = 1;
		public System.Int32 mStopTrackIdx = 2;
		public System.Int32 mOpenTrackIdx = 3;
		public System.Int32 mCloseTrackIdx = 4;
		public System.Int32 mAppendTrackIdx = 5;
		public System.Int32 mAddPointIdx = 6;
		public System.Int32 mPropertiesIdx = 7;
		public System.Int32 mNewTrackIdx = 8;
		public System.Int32 mEditTrackIdx = 9;
		/// <summary>
		/// These commands are matched by reference in commandAction and in the chooser, so the same
		/// instances must be attached to the displays.
		/// </summary>
		public static Command mBackCommand = pelvabex.gui.GuiMaster.BACK_CMD;
		public static Command mSelCommand = new Command(StringTable.mSelect, Command.OK, 2);
		public static Command CMD_MORE_OPERATION = HelpInfo.HelpTrack_Operations.toCommand(100);
		/// <summary>
		/// Static counter shared by every dialog; getNextWaypointNr increments it before returning,
		/// so the first number handed out is 1.
		/// </summary>
		public static System.Int32 mPointCount = 0;
		/// <summary>
		/// When true, commandAction ignores the select command; each simulate method clears it
		/// before dispatching.
		/// </summary>
		public System.Boolean mLockUI = false;
		/// <summary>
		/// Set to this in the constructor; the nested tasks and dialogs call hideInternal,
		/// startTrack, openMap and openTrack through it.
		/// </summary>
		public TrackManagementDialog This;
		public ITrackDrawingSettingsHost mTrackDrawingSettingsHost;
		#region track properties
		/// <summary>
		/// Guard for initProperties; initStatic clears it so the registration runs again on the
		/// next call.
		/// </summary>
		public static System.Boolean mPropertiesInitialized = false;
		#endregion
		
		public pelvabex.apps.common.MenuItems mMenuItems;
		/// <summary>
		/// The simulate methods call fillItems only while this is false; the base fillItems is
		/// empty and does not set it.
		/// </summary>
		public System.Boolean mItemsFilled = false;
		/// <summary>
		/// Set by simulateOpenTrack and simulateReOpenTrack.
		/// </summary>
		public System.Boolean mHideToplevel;
		/// <summary>
		/// A pending item index, with -1 meaning none; getSelectedIndex reads it once and resets
		/// it.
		/// </summary>
		public System.Int32 mManualOverrideIndex = -1;

		/// <summary>
		/// File chooser opened by the open and append branches; idx records which of the two opened
		/// it and is passed on to the load task.
		/// </summary>
		public class OpenTrackSelectDialog : TrackSelectDialog
		{
			public OpenTrackSelectDialog(System.String p0, javax.microedition.lcdui.Command[] p1, int idx, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0, p1){this.idx = idx;this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
			private int idx;
			private TrackManagementDialog This_xx_TrackManagementDialog_0;
			
			public override void  onFileSelected(System.String file_name)
			{
				// A plain selection loads the file without mirroring.
				onFileSelected(file_name, false);
			}
			public override void  onFileSelected(System.String file_name, System.Boolean mirror)
			{
				// The dynamic flag is true only for the append index, so an appended track loads
				// with dynamic parameters and player mode off, while an opened one loads with
				// dynamic off and player mode on.
				Executor.exec(new LoadTrackTask(idx == This_xx_TrackManagementDialog_0.mAppendTrackIdx, file_name, mirror, idx, This_xx_TrackManagementDialog_0));
			}

			/// <summary>
			/// Loads the chosen file in init; show then sends the result to the map search or to
			/// recording, depending on idx.
			/// </summary>
			public class LoadTrackTask : UITask
			{
				public LoadTrackTask(bool p0, bool @dynamic, System.String file_name, bool mirror, int idx, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0){this.@dynamic = @dynamic; this.file_name = file_name; this.mirror = mirror; this.idx = idx; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
				public LoadTrackTask(bool @dynamic, System.String file_name, bool mirror, int idx, TrackManagementDialog This_xx_TrackManagementDialog_0){this.@dynamic = @dynamic; this.file_name = file_name; this.mirror = mirror; this.idx = idx; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
				private bool @dynamic;
				private System.String file_name;
				private bool mirror;
				private int idx;
				private TrackManagementDialog This_xx_TrackManagementDialog_0;
				/// <summary>
				/// The loaded track; FindMapsForTrackTask and OpenMapAtTrackTask read it through
				/// their loadTask reference.
				/// </summary>
				public shared.valderen.track.Track track;
				
				public override void  init()
				{
					System.Boolean for_ape_pak = false;
					
					System.String formated_file = file_name;
					// A name ending in ".pk" is read from the "tour.trk" file beneath it, e.g.
					// "hike.pk" becomes "hike.pk/tour.trk", and the loaded track is then marked
					// with mNeedLic.
					if (System.StringEx.endsWith(formated_file, ".pk"))
					{
						formated_file += "/tour.trk";
						for_ape_pak = true;
					}
					// Player mode is always the opposite of dynamic; both go to the parameter
					// factory.
					System.Boolean player_mode = !@dynamic;
					this.track = shared.valderen.track.Track.loadTrack(shared.valderen.track.TrackParameterFactory.getInstance().getParameters(@dynamic, player_mode), formated_file);
					track.mNeedLic = for_ape_pak;
					track.forceMirrorRead(mirror);
				}
				public override void  show()
				{
					if (mErr == null)
					{
						// Only the open index goes on to pick a map. The append index starts
						// recording into the loaded track.
						if (idx == This_xx_TrackManagementDialog_0.mOpenTrackIdx)
						{
							// The menu is hidden before the map search starts.
							This_xx_TrackManagementDialog_0.This.hideInternal();
							// The map list and the search task both keep this load task so they
							// can reach the loaded track later.
							Executor.exec(new FindMapsForTrackTask(new TrackMapList(This_xx_TrackManagementDialog_0, this), This_xx_TrackManagementDialog_0, this));
						}
						else if (idx == This_xx_TrackManagementDialog_0.mAppendTrackIdx)
						{
							This_xx_TrackManagementDialog_0.This.hideInternal();
							// startTrack gets the name as chosen, without the "/tour.trk" suffix
							// added for packages, together with the loaded track.
							This_xx_TrackManagementDialog_0.This.startTrack(file_name, track);
						}
					}
					else
					{
						Log.logError(StringTable.mError_0094, mErr);
					}
				}

				/// <summary>
				/// Map chooser for an opened track; selected receives the chosen map or null.
				/// </summary>
				public class TrackMapList : pelvabex.map.MapList
				{
					public TrackMapList(TrackManagementDialog This_xx_TrackManagementDialog_0, TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask){this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0; this.loadTask = loadTask;}
					private TrackManagementDialog This_xx_TrackManagementDialog_0;
					private TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask;
					
					public override void  selected(int idx, MapDescriptorBase map)
					{
						try
						{
							if (map != null)
							{
								// showProgress does nothing in this base class.
								This_xx_TrackManagementDialog_0.This.showProgress();

								// we first start showing the map, then we continue with drawing the track
								Executor.exec(new OpenMapAtTrackTask(map, This_xx_TrackManagementDialog_0, loadTask));
							}
							else
							{
								// A null map means nothing was chosen, so the display goes back to
								// the layer canvas.
								this.hide();
							}
						}
						catch (System.Exception e)
						{
							Log.logError(StringTable.mError_0096, e);
						}
					}

					public override void hide()
					{
						pelvabex.gui.GuiMaster.setLayerCanvasDisplay();
					}

					public class OpenMapAtTrackTask : UITask
					{
						public OpenMapAtTrackTask(pelvabex.map.descriptor.MapDescriptorBase map, TrackManagementDialog This_xx_TrackManagementDialog_0, TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask){this.map = map; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0; this.loadTask = loadTask;}
						public OpenMapAtTrackTask(bool bypaint, pelvabex.map.descriptor.MapDescriptorBase map, TrackManagementDialog This_xx_TrackManagementDialog_0, TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask) : base(bypaint){this.map = map; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0; this.loadTask = loadTask;}
						private pelvabex.map.descriptor.MapDescriptorBase map;
						private TrackManagementDialog This_xx_TrackManagementDialog_0;
						private TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask;
						
						/// <summary>
						/// The progress ticker started here is stopped in show, which stops it in
						/// the error branch as well.
						/// </summary>
						public override void  init()
						{
							GuiMaster.startProgressAnimationTicker(true, StringTable.mLoadTrack);
								
							// The view position is the map's matched position when it has one,
							// otherwise the first track point. It becomes mCurrentViewTrackPoint
							// only when it is a TrackPoint, so a matched position of another
							// coordinate type leaves that field as it was.
							Coordinate trackLocation = this.map.mMatchedPosition == null?loadTask.track.getTrackPoint(0):this.map.mMatchedPosition;
							if (trackLocation is shared.valderen.track.TrackPoint)
								loadTask.track.mCurrentViewTrackPoint = (shared.valderen.track.TrackPoint) trackLocation;
							// For an atlas, the part covering the position is selected before the
							// map is opened.
							if (this.map is MapAtlas)
							{
								((MapAtlas) this.map).setMapIndex(trackLocation);
							}
							// A reference comparison: choosing the map that is already open keeps
							// it and only adds the track.
							if (This_xx_TrackManagementDialog_0.getOpenedMap() != this.map)
							{
								This_xx_TrackManagementDialog_0.This.openMap(this.map, trackLocation);
							}
							
							// The map was opened first, so the track is drawn onto the map that
							// was just chosen.
							This_xx_TrackManagementDialog_0.This.openTrack(loadTask.track);

							// try to name the track (autogenerated label)
							pelvabex.track.TrackUtil.renameTrackWithDetail(loadTask.track, false);
						}
						public override void  show()
						{
							GuiMaster.startProgressAnimationTicker(false, StringTable.mLoadTrack);
							if (mErr != null)
							{
								System.ExceptionEx.printStackTrace(mErr);
								Log.logError(StringTable.mError_0096, mErr);
							}
						}
					}
				}
				/// <summary>
				/// Collects the coordinates of the loaded track and has the map list find maps for
				/// them, then shows the list.
				/// </summary>
				public class FindMapsForTrackTask : UITask
				{
					public FindMapsForTrackTask(pelvabex.map.MapList list, TrackManagementDialog This_xx_TrackManagementDialog_0, TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask){this.list = list; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0; this.loadTask = loadTask;}
					public FindMapsForTrackTask(bool bypaint, pelvabex.map.MapList list, TrackManagementDialog This_xx_TrackManagementDialog_0, TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask) : base(bypaint){this.list = list; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0; this.loadTask = loadTask;}
					private pelvabex.map.MapList list;
					private TrackManagementDialog This_xx_TrackManagementDialog_0;
					private TrackManagementDialog.OpenTrackSelectDialog.LoadTrackTask loadTask;
					
					public override void  init()
					{
						shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> v = loadTask.track.getTrackPoints();
                        // A track with no track points falls back to its first waypoint; with no
                        // waypoints either, an empty vector is passed on.
                        if (v.size() == 0) {
                            shared.valderen.util.VectorNS<shared.valderen.track.TrackPoint> waypoints = loadTask.track.getWayPoints();
                            if ((waypoints != null) && (waypoints.size() > 0))
                                v.add(waypoints.firstElement());
                        }
                        // The open map is passed along with the coordinates.
                        list.initMaps(v.toType<Coordinate>(), This_xx_TrackManagementDialog_0.getOpenedMap());
					}
					public override void  show()
					{
						if (mErr == null)
						{
							list.showDisplayable();
						}
						else
						{
							System.ExceptionEx.printStackTrace(mErr);
							Log.logError(StringTable.mError_0096, mErr);
						}
					}
				}
			}

			/// <summary>
			/// Only the extra-operations command is handled here; it opens the track operations
			/// menu for the highlighted file, and any other command is ignored.
			/// </summary>
			public override void  onCommandAction(Command c, System.String file_name)
			{
				if (c == CMD_MORE_OPERATION)
				{
					TrackOperationsUtil.showTrackOperations(Application.getInstance(), TrackOperationVisibility.OpenTrackMenu, new TrackNameOrTrack(file_name));
				}
			}
			
			public override void  hide()
			{
				GuiMaster.setLayerCanvasDisplay();
			}
		}
		
		/// <summary>
		/// Shows the track settings: the viewer is built in the constructor, init loads its
		/// property manager, and show displays it or logs the error.
		/// </summary>
		public class ShowTrackPropertiesTask : UITask
		{
			public pelvabex.gui.PropertyViewerMe dlg;
			public ShowTrackPropertiesTask() : base(){initMembers();}
			public ShowTrackPropertiesTask(bool mbypaint0) : base(mbypaint0){initMembers();}
			void  initMembers()
			{
				dlg = new PropertyViewerMe();
			}
			public override void  init()
			{
				dlg.initPropertyManager();
				
			}
			public override void  show()
			{
				if (mErr == null)
				{
					dlg.show(2, false, StringTable.mPropertiesTrack);
				}
				else
				{
					Log.logError(StringTable.mError_0099, mErr);
				}
			}
		}

		private void  initMembers()
		{
		}
		
		/// <summary>
		/// Stores the menu items that commandAction offers each index to first, then sets This.
		/// </summary>
		public TrackManagementDialog(MenuItems menu_items, IApplication app)
		{
			//first of all...
			initMembers();
			
			//...now fill some members...
			mMenuItems = menu_items;
			//...now initialize further members!
			This = this;
		}
		
		public static void  initStatic()
		{
			mPropertiesInitialized = false;
		}
		
		public abstract void hide();
		/// <summary>
		/// The default hide returns to the layer canvas; the nested tasks and dialogs call this
		/// rather than the abstract hide.
		/// </summary>
		public virtual void  hideInternal()
		{
			GuiMaster.setLayerCanvasDisplay();
		}
		public virtual void  showProgress()
		{
		}
		/// <summary>
		/// Triggers "open track" without user input: unlocks the UI, fills items if needed, stores
		/// the open index as an override and sends the select command. getSelectedIndex then
		/// returns that index, e.g. 3, and commandAction opens the chooser.
		/// </summary>
		public virtual void  simulateOpenTrack()
		{
			mHideToplevel = true;
			this.mLockUI = false;
			if (!mItemsFilled)
			{
				fillItems();
			}
			mManualOverrideIndex = mOpenTrackIdx;
			commandAction(mSelCommand, this);
		}
		/// <summary>
		/// Same as simulateOpenTrack, but with the append index, so the chosen file continues
		/// recording.
		/// </summary>
		public virtual void  simulateReOpenTrack()
		{
			mHideToplevel = true;
			this.mLockUI = false;
			if (!mItemsFilled)
			{
				fillItems();
			}
			mManualOverrideIndex = mAppendTrackIdx;
			commandAction(mSelCommand, this);
		}
		/// <summary>
		/// Triggers the new-track branch; unlike the open variants, it leaves mHideToplevel
		/// unchanged.
		/// </summary>
		public virtual void  simulateDrawTrack()
		{
			this.mLockUI = false;
			if (!mItemsFilled)
			{
				fillItems();
			}
			mManualOverrideIndex = mNewTrackIdx;
			commandAction(mSelCommand, this);
		}
		/// <summary>
		/// Triggers the start-track index; the base commandAction has no branch for it, so only
		/// mMenuItems or a subclass can act on it.
		/// </summary>
		public virtual void  simulateStartTrack()
		{
			this.mLockUI = false;
			if (!mItemsFilled)
			{
				fillItems();
			}
			mManualOverrideIndex = mStartTrackIdx;
			commandAction(mSelCommand, this);
		}
		/// <summary>
		/// Returns the pending override once and resets it, so a second call returns -1. The method
		/// is virtual and is the only source of the index in commandAction.
		/// </summary>
		public virtual System.Int32 getSelectedIndex()
		{
			System.Int32 idx = -1;
			if (mManualOverrideIndex >= 0)
			{
				idx = mManualOverrideIndex;
				mManualOverrideIndex = -1;
			}
			return idx;
		}
		/// <summary>
		/// Handles select and back. For select, nothing happens while the UI is locked; otherwise
		/// the index goes first to mMenuItems, and if processItem returns true the branches below
		/// are skipped.
		/// </summary>
		public virtual void  commandAction(Command c, System.Object d)
		{
			
			if (c == mSelCommand)
			{
				//don't react if UI is locked
				if (mLockUI)
				{
					return ;
				}
				
				System.Int32 idx = getSelectedIndex();
				
				if (mMenuItems != null)
				{
					if (mMenuItems.processItem(idx))
					{
						return ;
					}
				}

				if (idx == mNewTrackIdx)
				{
					try
					{
						// The new track's file is the default track name plus ".trk" in the tracks
						// folder; a failure is logged and nothing opens.
						This.editTrack(FileIo.combinePath(TrackDirectoryUtil.getTracksDir(), pelvabex.track.TrackUtil.getDefaultTrackName() + ".trk"));
					}
					catch (System.Exception e)
					{
						Log.logError(StringTable.mError_0094, e);
					}
				}
				else if (idx == mOpenTrackIdx || idx == mAppendTrackIdx)
				{
					System.String track_dir;
					try
					{
						// If the tracks folder cannot be found, the error is logged and no chooser
						// opens.
						track_dir = TrackDirectoryUtil.getTracksDir();
					}
					catch (System.Exception e)
					{
						Log.logError("#getTracksDir failed! " + e);
						return ;
					}
					// The chooser gets the extra-operations command and the index, which later
					// decides between opening and appending.
					new OpenTrackSelectDialog(track_dir, new Command[]{CMD_MORE_OPERATION},idx,this).showDisplayable();
				}
				else if (idx == mCloseTrackIdx)
				{
					closeTrack();
					This.hideInternal();
				}
				else if (idx == mAddPointIdx)
				{
					// This is passed so that the waypoint view closes by calling hideInternal on
					// this dialog.
					addTrackPoint(This, null);
				}
				else if (idx == mPropertiesIdx)
				{
					Executor.exec(new ShowTrackPropertiesTask());
				}
				else if (idx == mEditTrackIdx)
				{
					// null asks the subclass to edit without naming a new file.
					editTrack(null);
					This.hideInternal();
				}
			}
			else if (c == mBackCommand)
			{
				hideInternal();
			}
		}

		public static void  addTrackPoint()
		{
			// With no dialog and no callback, the waypoint view goes back to the display that was
			// current when it opened.
			addTrackPoint(null, null);
		}
		public static void  addTrackPoint(TrackManagementDialog my_this, Runnable afterFinished)
		{
			// The new point starts at the map's current location, with an empty name and 0.
			Coordinate curLocation = Application.getInstance().getMap().getLocation();
			
			// The current display is captured before the view replaces it, so Back or OK can
			// return to it when no dialog is given.
			Displayable curDisp = GuiMaster.getDefaultDisplay().getCurrent();
			createWaypointView(StringTable.mTrackDlg_AddPoint, new Poi("", 0, new GeoPoint(curLocation)), my_this, afterFinished, curDisp);
		}
		public static void  editTrackPoint(TrackManagementDialog my_this, Runnable afterFinished, Poi existingPoi)
		{
			Displayable curDisp = GuiMaster.getDefaultDisplay().getCurrent();
			// A read-only point gets the show title, any other point the edit title.
			createWaypointView(existingPoi.getReadOnly()?StringTable.mTrackDlg_ShowPoint:StringTable.mTrackDlg_EditPoint, existingPoi, my_this, afterFinished, curDisp);
		}
		public static void  createWaypointView(System.String formTitle, Poi poi, TrackManagementDialog my_this, Runnable afterFinished, Displayable curDisp)
		{
			new WaypointView__1(formTitle, poi, afterFinished, curDisp, my_this).showDisplayable();
		}

		/// <summary>
		/// Waypoint form that returns through my_this.hideInternal when a dialog was given,
		/// otherwise to the display saved in curDisp.
		/// </summary>
		public class WaypointView__1 : WaypointView
		{
			public WaypointView__1(System.String p0, Poi p1, java.lang.Runnable afterFinished, Displayable curDisp, TrackManagementDialog my_this) : base(p0, p1){this.afterFinished = afterFinished; this.curDisp = curDisp; this.my_this = my_this;}
			private java.lang.Runnable afterFinished;
			private Displayable curDisp;
			private TrackManagementDialog my_this;

			public override void  commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
			{
				if (c == WaypointView.CMD_BACK)
				{
					
					if (my_this != null)
					{
						my_this.hideInternal();
					}
					else
					{
						pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(curDisp);
					}
				}
				else if (c == WaypointView.CMD_OK)
				{
					Poi poi = this.getPoi();
					// If the form yields no point, the error is logged and the form stays open.
					if (poi == null)
					{
						Log.logError(StringTable.mError_0180);
					}
					else
					{
						if (my_this != null)
						{
							my_this.hideInternal();
						}
						else
						{
							pelvabex.gui.GuiMaster.getDefaultDisplay().setCurrent(curDisp);
						}
						
						// The point is stored with the afterFinished callback after the form has
						// been closed.
						Application.getInstance().getPois().storePoi(poi, afterFinished);

						IMap map = Application.getInstance().getMap();
						// The map is moved to the point only when it exists and its reticle is
						// off.
						if ((map != null) && (!map.isReticleEnabled()))
						{
							map.setLocationWithReason(SetLocationReason.GotoWaypoint, poi.getPosition().getCoordinate());
						}
					}
				}
			}
		}

		public virtual void  fillItems()
		{
		}
		
		public virtual void  show(bool update)
		{
		}
		public virtual void  showDisplayable()
		{
			// Always asks show for an update; the base show does nothing.
			this.show(true);
		}
		
		/// <summary>
		/// Registers the track property types and their defaults once. The flag is set only after
		/// every call succeeds, so an exception leaves it false and the next call registers all of
		/// them again.
		/// </summary>
		public static void  initProperties()
		{
			if (mPropertiesInitialized)
			{
				return ;
			}
			try {
				// One validator for 10 to 100000 is shared by the recording interval and the auto
				// track length.
				PropertyValidatorInteger checkInterval = new PropertyValidatorInteger(10, 100000, false);
				PropertyManagerMe.getInstance().setPropertyTypeInfo("use filter", "false", new PropertyTypeInfo(2, 2, 10, StringTable.mPropTrackFilter, StringTable.mPropTrackFilterInfo));
				PropertyManagerMe.getInstance().setPropertyTypeInfo("new track at start", "false", new PropertyTypeInfo(2, 2, 2, StringTable.mPropTrackStart, StringTable.mPropTrackStartInfo));
				PropertyManagerMe.getInstance().setPropertyTypeInfo("record intervall meters", "20", new PropertyTypeInfo(2, 3, 2, StringTable.mPropTrackRecordIntervallMeters, StringTable.mPropTrackRecordIntervallMetersInfo, checkInterval));
				PropertyManagerMe.getInstance().setPropertyTypeInfo("auto track length", "50", new PropertyTypeInfo(2, 3, 10, StringTable.mPropAutoTrackLength, StringTable.mPropAutoTrackLengthInfo, checkInterval));
				PropertyManagerMe.getInstance().setPropertyTypeInfo("auto track mode", "1", new PropertyTypeInfo(2, 3, 42, StringTable.mPropAutoTrackMode, StringTable.mPropAutoTrackModeInfo, new PropertyValidatorChoice(StringTable.mPropAutoTrackMode_Modes)));
				IPropertyListener track_dir_listener = new TrackDirListener();
                // The folder choice gets a listener, so changing it copies the tracks across.
                PropertyManagerMe.getInstance().setPropertyTypeInfo("use ape dir", "0", new PropertyTypeInfo(2, 3, 10, StringTable.mPropTrackDir, StringTable.mPropTrackDirInfo, new PropertyValidatorChoice(StringTable.mPropTrackDirMode), track_dir_listener));
				mPropertiesInitialized = true;
			}
			catch (System.Exception e) {
				Log.logError(StringTable.mError_0100 + e);
			}
		}

		/// <summary>
		/// Reacts to a change of the folder setting: the value 1 selects the package tracks folder
		/// and other values select the normal one. Tracks are then copied into the new folder from
		/// the other one: from the normal folder when the value is 1, and from the package folder
		/// when it is 0.
		/// </summary>
		public class TrackDirListener : IPropertyListener
		{
			public TrackDirListener(){}
			public virtual void  propertyChanged(System.String name)
			{
                int idx = PropertyManagerMe.getInstance().getPropertyInt(name);
				System.String curDir;
                if (idx == 1)
                {
                    curDir = Application.getInstance().getApeDirectory("tracks");
                }
                else
                {
                    curDir = Application.getInstance().getDirectory("tracks");

                }
                // copy old tracks to new dir if available
                Executor.exec(new CopyTracksTask((idx == 0) ? Application.getInstance().getApeDirectory("tracks") : Application.getInstance().getDirectory("tracks"), curDir));
            }

            /// <summary>
            /// Copies one folder into another in init; show reports the new folder or logs the
            /// error.
            /// </summary>
            public class CopyTracksTask : UITask
            {
                public CopyTracksTask(string preDir, string curDir) : base() { this.preDir = preDir; this.curDir = curDir; }
                public CopyTracksTask(bool mbypaint0, string preDir, string curDir) : base(mbypaint0) { this.preDir = preDir; this.curDir = curDir; }

                private System.String preDir;
                private System.String curDir;

                public override void  init()
                {
                    FileIo.copyDirectory(preDir, curDir, null, null);
                }
                public override void  show()
                {
                    if (mErr == null)
                    {
                        // A null target folder is shown as an empty text.
                        AlertBox.showInfo(StringTable.mPropNewTrackDir, (curDir != null)?curDir:"");
                    }
                    else
                    {
                        Log.logError(StringTable.mError_0069, mErr);
                    }
                }
            }
        }

		public override System.String ToString()
		{
			return "TrackManagementDialog(" + base.ToString() + ")";
		}
		
		
		public static System.Int32 getNextWaypointNr()
		{
			// Incremented before it is read, so each call returns one more than the previous one.
			mPointCount++;
			return mPointCount;
		}

		/// <summary>
		/// Asks for the name of a new recording and starts it, after asking whether to overwrite
		/// when the file already exists.
		/// </summary>
		public class TrackNameDialog : MyGetValueDialog
		{
			public TrackNameDialog(System.String p0, System.String p1, javax.microedition.lcdui.Displayable prevDisplayable, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0, p1){this.prevDisplayable = prevDisplayable; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
			public TrackNameDialog(System.String p0, System.String p1, System.String p2, javax.microedition.lcdui.Displayable prevDisplayable, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0, p1, p2){this.prevDisplayable = prevDisplayable; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
			public TrackNameDialog(System.String p0, System.String p1, System.String p2, int p3, int p4, javax.microedition.lcdui.Displayable prevDisplayable, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0, p1, p2, p3, p4){this.prevDisplayable = prevDisplayable; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
			public TrackNameDialog(System.String p0, System.String p1, System.String p2, System.String p3, int p4, int p5, javax.microedition.lcdui.Displayable prevDisplayable, TrackManagementDialog This_xx_TrackManagementDialog_0) : base(p0, p1, p2, p3, p4, p5){this.prevDisplayable = prevDisplayable; this.This_xx_TrackManagementDialog_0 = This_xx_TrackManagementDialog_0;}
			private Displayable prevDisplayable;
			public System.String track_path;
			private TrackManagementDialog This_xx_TrackManagementDialog_0;


		    public override void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d)
		    {
		      // The previous display comes back before the input is checked, so Back, an empty
		      // name and an error all end there.
		      GuiMaster.getDefaultDisplay().setCurrent(prevDisplayable);
		      if (c != GuiMaster.BACK_CMD)
		      {
		        try
		        {
		          System.String result = ((MyGetValueDialog)d).getResult();
		          if ((result != null) && (System.StringEx.Length(result) > 0))
		          {
		            // Chooses the folder with the same rule as TrackDirListener: 1 means the
		            // package tracks folder. The path is the folder and name joined directly, e.g.
		            // name "walk" gives the folder followed by "walk.trk".
		            System.String doc_root = (pelvabex.util.PropertyManagerMe.getInstance().getPropertyInt("use ape dir") == 1) ? pelvabex.apps.common.Application.getInstance().getApeDirectory("tracks") : pelvabex.apps.common.Application.getInstance().getDirectory("tracks");
		            track_path = doc_root + result + ".trk";
		            if (DirectoryManager.doesFileExist(track_path))
		            {
		              // On an existing file the question decides; otherwise recording starts at
		              // once.
		              AlertBox.showYesNo(StringTable.mTrackDlg_Overwrite, result, new OverwriteListener(prevDisplayable, this));
		            }
		            else
		            {
		              this.fetchResult();
		            }
		          }
		        }
		        catch (System.Exception e)
		        {
		          Log.logError(StringTable.mError_0092, e);
		        }
		      }
		    }

		    /// <summary>
		    /// Any answer other than YES returns to the previous display without starting; YES goes
		    /// to fetchResult.
		    /// </summary>
		    public class OverwriteListener : CommandListener
		    {
				public OverwriteListener(javax.microedition.lcdui.Displayable prevDisplayable, TrackManagementDialog.TrackNameDialog nameDialog){this.prevDisplayable = prevDisplayable; this.nameDialog = nameDialog;}
				private javax.microedition.lcdui.Displayable prevDisplayable;
				private TrackNameDialog nameDialog;
				
		      public virtual void commandAction(javax.microedition.lcdui.Command c2, javax.microedition.lcdui.Displayable d)
		      {
		        if (c2 != AlertBox.YES)
		        {
		          GuiMaster.getDefaultDisplay().setCurrent(prevDisplayable);
		          return;
		        }
		        nameDialog.fetchResult();
		      }
		    }

			/// <summary>
			/// Starts a fresh recording with no loaded track at the path built in commandAction;
			/// nothing happens if no path was built.
			/// </summary>
			public override void  fetchResult()
			{
				if (track_path != null)
				{
					This_xx_TrackManagementDialog_0.startTrack(track_path, null);
				}
			}
			
			/// <summary>
			/// The extra button closes this dialog and reopens the track screen through the
			/// application's track object.
			/// </summary>
			public override void  onButton()
			{
				This_xx_TrackManagementDialog_0.This.hideInternal();
				Application.getInstance().getTrack().reopenTrackGuiApp();
			}
		}

		public virtual void  startRecordTrack()
		{
            // The current display is saved so the name dialog can return to it, and the default
            // name is filled in with a limit of 128 characters of any kind.
            Displayable prevDisplayable = GuiMaster.getDefaultDisplay().getCurrent();
			new TrackNameDialog(StringTable.mTrackDlg_StartTrack, StringTable.mTrackDlg_StartTrackName, pelvabex.track.TrackUtil.getDefaultTrackName(), StringTable.mCmdContinueTrack, 128, TextField.ANY, prevDisplayable, this).showDisplayable();
		}
		
		/// <summary>
		/// Implemented by the concrete dialog. startTrack gets a loaded track when appending and
		/// null for a new recording; openMap and getOpenedMap back the map selection for opened
		/// tracks.
		/// </summary>
		public abstract void  startTrack(System.String track_name, shared.valderen.track.Track track);
		public abstract void  startTrack(System.String track_name, shared.valderen.track.Track t, System.Boolean add_spur);
		public abstract void  stopTrack();
		public abstract void  openTrack(shared.valderen.track.Track track);
		public abstract void  editTrack(System.String new_track_name);
		public abstract void  closeTrack();
		public abstract Coordinate getLocation();
		public abstract void setMapAltitude(shared.valderen.track.Track track);
		public abstract shared.valderen.track.Track getRecordingTrack();
		public abstract System.Boolean isTrackOpened();
		public abstract System.Boolean openMap(pelvabex.map.descriptor.MapDescriptorBase map, Coordinate point);
		public abstract pelvabex.map.descriptor.MapDescriptorBase getOpenedMap();
	}
}
