/*
 * A settings form used while drawing a track lets the user name the track, toggle routing and
 * choose a routing mode, switch append-only drawing, and enable adding navigation POIs, reporting
 * these edits to an ITrackDrawingSettingsHost. The constructor builds the items and reads their
 * starting state from the host. After that, itemStateChanged writes each edit back to the host and
 * keeps routing switched off unless a network is available and append mode is on. The Undo, Save
 * and Cancel buttons, and every command, call the host directly, so the host owns the drawing
 * state. A stored property records whether the routing warning has already been shown.
 */
using System;
using javax.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.util;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.util;
using pelvabex.io;
using Object = System.Object;

namespace pelvabex.track
{
	public class TrackDrawingSettings : RichForm, ItemStateListener, CommandListener
	{
		public ITrackDrawingSettingsHost mTrackDrawingSettingsHost;
		public CheckBoxItem mUseRouting, mAppendOnly, mAddNavPois;
		public ChoiceGroup mRoutingMode;
		public TextField mTrackName;

		/// <summary>
		/// Kept in the same order as the popup entries, so a popup index is also an index into this
		/// array.
		/// </summary>
		public RoutingMode[] mAvailableRoutingModes;

		private void  initMembers()
		{
			// Has to run before the constructor fills the popup, because that loop reads this
			// array.
			mAvailableRoutingModes = RoutingMode.AllRoutingModes;
		}
		
		public TrackDrawingSettings(System.String trackNameNoPath, ITrackDrawingSettingsHost drawingHost):base(StringTable.mTrackDlg_DrawTrack, VisualisationMode.DisplayAsWidget)
		{
			initMembers();
			setItemStateListener(this);
			setCommandListener(this);
			mTrackDrawingSettingsHost = drawingHost;
			
			try
			{
				// Sets the flag to true only when it is absent, so the warning can appear until
				// itemStateChanged later stores false; a failure here is only logged.
				if (PropertyManagerMe.getInstance().getProperty("showRoutingWarning") == null)
					PropertyManagerMe.getInstance().setProperty("showRoutingWarning", java.lang.StringJava.valueOf(true));
			}
			catch (System.Exception ex)
			{
				ExceptionEx.printStackTrace(ex);
			}
			
			// Each button keeps a reference to this form, so its onClick reaches whichever host is
			// current at click time, including one swapped in by init.
			HorizontalGrouper bgroup = new HorizontalGrouper(new GrouperItem[]{new GrouperItem(new UndoButton(StringTable.mUndo, this), 1), new GrouperItem(new SaveButton(StringTable.mSave, this), 8), new GrouperItem(new CancelButton(StringTable.mCancel, this), 8)});
            bgroup.appendToForm(this);
			
			mTrackName = new TrackNameTextField(StringTable.mTrackDlg_RecordTrackName, trackNameNoPath);
			append(mTrackName);
			
			mRoutingMode = new ChoiceGroup("", ChoiceGroup.POPUP);
			for (int i = 0; i < mAvailableRoutingModes.Length; i++)
			{
				mRoutingMode.append(mAvailableRoutingModes[i].getName(), null);
			}
			
			mUseRouting = new CheckBoxItem(StringTable.mTrackDrawingSettings_UseRouting);
			// The checkbox starts ticked when the host already has a routing mode.
			mUseRouting.setSelectedIndex(drawingHost.getUsedRoutingMode() != null);
			
			HorizontalGrouper rgroup = new HorizontalGrouper(new GrouperItem[]{new GrouperItem(mUseRouting, 1), new GrouperItem(mRoutingMode, 1)});
            rgroup.appendToForm(this);

			mAppendOnly = new CheckBoxItem(StringTable.mTrackDrawingSettings_TrackAppendMode);
			mAppendOnly.setSelectedIndex(drawingHost.getTrackAppendOnly());
			append(mAppendOnly);

			mAddNavPois = new CheckBoxItem(StringTable.mTrackDrawingSettings_AddNavPois);
			mAddNavPois.setSelectedIndex(drawingHost.getAddNavpoisDuringRouting());
			// Starts disabled whatever its value; only itemStateChanged enables it, and only while
			// routing stays on.
			mAddNavPois.setEnabled(false);
			append(mAddNavPois);
		}

		/// <summary>
		/// Reuses the form for another track: it replaces the host and the shown name, but the
		/// checkboxes and popup keep their current state.
		/// </summary>
		public virtual void  init(System.String trackNameNoPath, ITrackDrawingSettingsHost drawingHost)
		{
			mTrackDrawingSettingsHost = drawingHost;
			mTrackName.setString(trackNameNoPath);
		}

		public virtual void  commandAction(Command c, Displayable d)
		{
			// Every command, whatever it is, ends editing without saving, the same as Cancel.
			mTrackDrawingSettingsHost.finishTrackEditing(false);
		}

		public virtual RoutingMode getSelectedRoutingMode()
		{
			// Falls back to the first mode when the index is out of range; for example, with
			// nothing selected the index is -1, which gives mode 0. At least one mode must exist.
			int idx = mRoutingMode.getSelectedIndex();
			RoutingMode selectedRoutingMode = mAvailableRoutingModes[0];
			if (idx >= 0 && idx < mAvailableRoutingModes.Length)
			{
				selectedRoutingMode = mAvailableRoutingModes[idx];
			}
			return selectedRoutingMode;
		}

        public class UndoButton : SimpleButton
        {
            private TrackDrawingSettings This_xx_TrackDrawingSettings_0;

            public UndoButton(string p0, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public UndoButton(System.String p0, System.String p1, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0, p1)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public override void onClick()
            {
            // A false result from the host is only logged; the form does not change.
            if (!This_xx_TrackDrawingSettings_0.mTrackDrawingSettingsHost.undoOneDrawingStep())
                Log.logError(StringTable.mError_0174);
            }
        }

        public class SaveButton : SimpleButton
        {
            private TrackDrawingSettings This_xx_TrackDrawingSettings_0;

            public SaveButton(string p0, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public SaveButton(System.String p0, System.String p1, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0, p1)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public override void onClick()
            {
            This_xx_TrackDrawingSettings_0.mTrackDrawingSettingsHost.finishTrackEditing(true);
            }
        }

        public class CancelButton : SimpleButton
        {
            private TrackDrawingSettings This_xx_TrackDrawingSettings_0;

            public CancelButton(string p0, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public CancelButton(System.String p0, System.String p1, TrackDrawingSettings This_xx_TrackDrawingSettings_0)
                : base(p0, p1)
            {
                this.This_xx_TrackDrawingSettings_0 = This_xx_TrackDrawingSettings_0;
            }
            public override void onClick()
            {
            This_xx_TrackDrawingSettings_0.mTrackDrawingSettingsHost.finishTrackEditing(false);
            }
        }

        public virtual void  itemStateChanged(Item item)
		{
			// Both flags are read before branching because the checks below may clear useRouting.
			bool appendMode = mAppendOnly.isSelected();
			bool useRouting = mUseRouting.isSelected();
			
			if (item == mRoutingMode)
			{
				// If the checkbox is unticked, picking a mode sends null, so a mode takes effect
				// only while routing is ticked.
				mTrackDrawingSettingsHost.setUsedRoutingMode(useRouting?getSelectedRoutingMode():null);
			}
			else if (item == mUseRouting || item == mAppendOnly)
			{
				// The append setting reaches the host first, even when routing is turned off
				// below.
				mTrackDrawingSettingsHost.setTrackAppendOnly(appendMode);
				
				if (useRouting && !Application.hasNet())
				{
					Log.logError(StringTable.mError_0169);
					mUseRouting.setSelectedIndex(false);
					useRouting = false;
				}
				
				// For example, ticking routing while append is unticked logs an error, clears the
				// box, and ends with the host receiving null.
				if (useRouting && !appendMode)
				{
					Log.logError(StringTable.mError_0173);
					mUseRouting.setSelectedIndex(false);
					useRouting = false;
				}
				
				mAddNavPois.setEnabled(useRouting);
				
				// Show alert once, if routing on a map other than OpenStreetMap or OpenCycleMap
				var showRoutingWarning = false;
				var tString = "";
				
				try
				{
					tString = PropertyManagerMe.getInstance().getProperty("showRoutingWarning");
				}
				catch (System.Exception ex)
				{
					ExceptionEx.printStackTrace(ex);
				}
				
				showRoutingWarning = java.lang.BooleanJava.valueOf(tString);
				
				// The warning appears only when routing survived the checks, the stored flag is
				// true, and the open map's name matches neither listed name; the flag is then
				// stored as false so the warning does not appear again.
				if (useRouting && showRoutingWarning && (!Application.getInstance().getMap().getOpenedMap().getMapName().Equals("OpenStreetMap") && !Application.getInstance().getMap().getOpenedMap().getMapName().Equals("OpenCycleMap")))
				{
					AlertBox.showInfo(StringTable.mInformation, StringTable.mTrackRoutingWarningMessage);
					
					try
					{
						PropertyManagerMe.getInstance().setProperty("showRoutingWarning", java.lang.StringJava.valueOf(false));
					}
					catch (System.Exception ex)
					{
						ExceptionEx.printStackTrace(ex);
					}
				}
				
				
				mTrackDrawingSettingsHost.setUsedRoutingMode(useRouting?getSelectedRoutingMode():null);
			}
			else if (item == mAddNavPois)
			{
				mTrackDrawingSettingsHost.setAddNavpoisDuringRouting(mAddNavPois.isSelected());
			}
			else if (item == mTrackName)
			{
				try
				{
					// The host gets the tracks directory plus the typed name plus ".trk"; for
					// example, "walk" becomes walk.trk in that directory. If this fails, the error
					// is logged and the host is not updated.
					mTrackDrawingSettingsHost.setTrackNameFullPath(FileIo.combinePath(TrackDirectoryUtil.getTracksDir(), System.String.Concat(mTrackName.getString(), ".trk")));
				}
				catch (System.Exception ex)
				{
					Log.logError(StringTable.mError_0170, ex);
				}
			}
		}

		public virtual void  showDisplayable()
		{
			// Makes this form the current screen of the default display.
			GuiMaster.getDefaultDisplay().setCurrent(this);
		}
		
		public override System.String getIconName()
		{
			return "pager_edittrack.svg";
		}
	}
}
