/*
 * A list screen that loads stored NMS entries through executor tasks and shows them with icons and
 * formatted dates. From that list it opens, creates, deletes or sends messages, or shows one on a
 * map. `show` with a positive type clears the rows and runs `LoadListTask`, which fills `mNmsList`
 * and then the visible rows. Row indexes are used directly as positions in `mNmsList`, so the two
 * must stay in step. `lockUI` blocks commands while a progress row is up. Nested helpers reach the
 * dialog through the static `This`, which points at the most recently constructed instance.
 */
using System;
using javax.microedition.lcdui;
using valderen;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.map;
using pelvabex.map.descriptor;
using pelvabex.util;
using StringBuffer = global::java.lang.StringBuffer;


namespace pelvabex.nms
{
	public abstract class NmsManagementDialog:shared.valderen.microedition.lcdui.RichList, javax.microedition.lcdui.CommandListener
	{
	/// <summary>
	/// Entries behind the visible rows, index for index; null after Back until the next load.
	/// </summary>
	public NMS[] mNmsList;
	/// <summary>
	/// While true, every command except Back is ignored.
	/// </summary>
	public bool lockUI;
	/// <summary>
	/// One-shot send dialog supplied by the caller, used for the next template action and then
	/// cleared.
	/// </summary>
	public NmsSendDialog mNmsSendDialog;
	public shared.valderen.location.Coordinate mCurrentPoint;
	public shared.valderen.location.ILocationListener mGpsInfoListener;
	public static Command mShowCommand = new Command(shared.valderen.lang.StringTable.mNmsDlg_ShowMap, Command.OK, 2);
	public static Command mBackCommand = GuiMaster.BACK_CMD;
	public static Command mSelCommand = new Command(shared.valderen.lang.StringTable.mOpen, Command.ITEM, 10);
	public static Command mNewCommand = new Command(shared.valderen.lang.StringTable.mNmsDlg_New, Command.SCREEN, 11);
	public static Command mDelCommand = new Command(shared.valderen.lang.StringTable.mDelete, Command.ITEM, 14);
	public static Command mDelAllCommand = new Command(shared.valderen.lang.StringTable.mNmsDlg_DeleteAll, Command.SCREEN, 15);

		/// <summary>
		/// Set by the constructor, so with several instances it refers to the last one built.
		/// </summary>
		public static NmsManagementDialog This = null;

		private void  initMembers()
		{
			lockUI = false;
		}

		public NmsManagementDialog():base(shared.valderen.lang.StringTable.mNmsDlg_Title, 1)
		{
			initMembers();
			setTicker(null);
			This = this;
			
			setCommandListener(this);
			addCommand(mBackCommand);
			addCommand(mSelCommand);
			addCommand(mShowCommand);
			addCommand(mNewCommand);
			addCommand(mDelCommand);
			addCommand(mDelAllCommand);
		}

		public static void initStatic()
		{
			This = null;
		}

		public static NmsManagementDialog getInstance()
		{
			return This;
		}

        public virtual void show(int type, bool load)
        {
            show(type, load, null);
        }

        /// <summary>
        /// With a positive type the list is cleared and reloaded asynchronously. The task shows the
        /// dialog when it ends. With zero or a negative type the current rows are shown as they are
        /// and the UI is unlocked.
        /// </summary>
        public virtual void show(int type, bool load, NmsSendDialog d)
        {
            if (type > 0)
            {
                deleteAll();

                mNmsSendDialog = d;

                Executor.exec(new LoadListTask(type, load, this));
            }
            else
            {
                GuiMaster.getDefaultDisplay().setCurrent(this);
                lockUI = false;
            }
        }

		/// <summary>
		/// Rewrites underscores by their order in the string. The first two become '.', the third
		/// stays '_', the fourth becomes ':', and any further ones are left as they are. Example:
		/// "a_b_c_d_e_f" becomes "a.b.c_d:e_f".
		/// </summary>
		public virtual String formatInfoDat(String info)
		{
			StringBuffer buf = new StringBuffer(info);
			int i = 0;
			int sep = 0;
			for (; i < buf.Length(); i++)
			{
				if (buf.charAt(i) == '_')
				{
					switch (sep)
					{
						
						case 0: 
							buf.setCharAt(i, '.');
							break;
						
						case 1: 
							buf.setCharAt(i, '.');
							break;
						
						case 2: 
							buf.setCharAt(i, '_');
							break;
						
						case 3: 
							buf.setCharAt(i, ':');
							break;
						}
					sep++;
				}
			}
			return buf.ToString();
		}
		
		/// <summary>
		/// lockUI must be set after show(0, true), because that call clears it.
		/// </summary>
		public virtual void  showProgress()
		{
			deleteAll();
			append(shared.valderen.lang.StringTable.mWaiting, Icons.getDialogIcon("hourglass.svg"));
			show(0, true);
			lockUI = true;
		}
		
		public virtual void  showDisplayable()
		{
			setTitle(shared.valderen.lang.StringTable.mNmsDlg_Title);
			show(36863, true);
		}

			/// <summary>
			/// Back is handled before the lockUI check, so it still works while the progress row is
			/// showing. The branches are tested in order. The New and Delete-all commands are
			/// SCREEN type, so they are caught before the generic OK/SCREEN branches. A template
			/// row wins over the map branch.
			/// </summary>
			public virtual void commandAction(Command c, global::javax.microedition.lcdui.Displayable d)
        {
            var no = getSelectedIndex();
            var type = c.getCommandType();
            if (type == Command.BACK)
            {
                mNmsList = null;
                mCurrentPoint = null;
                setTicker(null);
                hide();
                return;
            }
            if (lockUI)
                return;
            if (mNmsList != null && no != - 1 && c == mSelCommand)
            {
                // open nms for editing
                mNmsList[no].setViewed(true);
                // A new send dialog opens in edit mode for the chosen entry. It reaches the list
                // again through EditViewable.
                var dlg = NmsSendDialog.create (new EditViewable ());
                dlg.setNMS (mNmsList[no]);
                dlg.showDisplayable ();
            }
            else if (c == mNewCommand)
            {
                NmsSendDialog.create (new NewViewable ()).showDisplayable ();
            }
            else if (c == mDelAllCommand)
            {
                // Each entry is deleted, and then the list is reloaded from scratch.
                for (int i = 0; mNmsList != null && i < mNmsList.Length; i++)
                {
                    mNmsList[i].delete ();
                }
                showDisplayable ();
            }
            else if (mNmsList != null && no != - 1 && 
                (type == javax.microedition.lcdui.Command.OK || type == javax.microedition.lcdui.Command.SCREEN) &&
                mNmsList[no].isTemplate())
            {
                // show information about nms and send it (if template)
                var dlg = mNmsSendDialog != null ? mNmsSendDialog :
                NmsSendDialog.create (new TemplateViewable(this), mCurrentPoint);
                dlg.setNMS(mNmsList[no]);
                dlg.showDisplayable ();
                mNmsSendDialog = null;
            }
            else if ((type == javax.microedition.lcdui.Command.OK || type == javax.microedition.lcdui.Command.SCREEN)
                     && mNmsList != null &&
                     no != - 1 && mNmsList.Length > no &&
                     mNmsList[no].getLocation() != null &&
                     (mNmsList[no].getLocation().isValid()))
            {
                // display nms on map
				This.showProgress ();
				MapList list = new NmsMapList (no, this);
				Executor.exec(new InitMapsTask(no, list, this));
            }
            else if (c == mDelCommand && mNmsList != null &&
                     no != - 1 && mNmsList.Length > no)
            {
                mNmsList[no].delete();
                mNmsList[no] = null;

                // The array is rebuilt without the deleted slot. With three entries and no = 1,
                // newlist holds old entries 0 and 2. The row is then removed at the same index, so
                // list and rows stay aligned.
                NMS[] newlist = new NMS[mNmsList.Length - 1];
                int j = 0, i = 0;
                for (i = 0; i < mNmsList.Length; i++)
                {
                    if (i != no)
                    {
                        newlist[j++] = mNmsList[i];
                    }
                }
                mNmsList = newlist;
                delete(no);
                show(0, true);
            }
        }

        public virtual void setLocation(global::shared.valderen.location.Coordinate point)
        {
            mCurrentPoint = point;
        }

		public abstract void hide();

		public abstract bool openMap(global::pelvabex.map.descriptor.MapDescriptorBase map, global::pelvabex.nms.NMS nms);

		public abstract void closeNMS();

		public abstract global::pelvabex.map.descriptor.MapDescriptorBase getOpenedMap();

		/// <summary>
		/// Loads the entries in init and builds the rows in show. When mErr is set, show only
		/// unlocks, redisplays and logs.
		/// </summary>
		public class LoadListTask : UITask
		{
			private int type;
			private bool load;
			private NmsManagementDialog dialog;

			public LoadListTask(int type, bool load, NmsManagementDialog dialog)
			{
				this.type = type;
				this.load = load;
				this.dialog = dialog;
			}

			public LoadListTask(bool p0, int type, bool load, NmsManagementDialog dialog) : base(p0)
			{
				this.type = type;
				this.load = load;
				this.dialog = dialog;
			}

			public override void init()
			{
				// When load is false, the existing mNmsList is kept and only redrawn.
				if (load)
				{
					dialog.mNmsList = NMS.load(type);
				}

				if (dialog.mNmsList == null || dialog.mNmsList.Length == 0)
				{
					// A null or empty result is replaced by one built-in template entry, so the
					// list is never shown empty.
					dialog.mNmsList = new NMS[] { new NMS(NMS.TYPE_TXT | NMS.TYPE_TEMPLATE, "ape@map", "", "Meine erste NMS!", null) };
				}
			}

			public override void show()
			{
				if (mErr == null)
				{
					for (int i = 0; i < dialog.mNmsList.Length; i++)
					{
						Image img = null;
						// Templates get an emergency or normal play icon. Other entries get an
						// icon chosen by whether they have been viewed.
						if (dialog.mNmsList[i].isTemplate())
						{
							img = dialog.mNmsList[i].isEmergency() ?
								Icons.getDialogIcon("nms_sos_play.svg") : Icons.getDialogIcon("nms_play.svg");
						}
						else
						{
							img = dialog.mNmsList[i].isViewed() ?
								Icons.getDialogIcon("nms_open.svg") : Icons.getDialogIcon("nms_send.svg");
						}
						String date = dialog.mNmsList[i].getDate();
						// Only a non-empty date is formatted and shown after a space as the row's
						// extra text.
						if (date.Length > 0)
						{
							date = " " + dialog.formatInfoDat(date);
						}
						// The name is shown, with the address as the fallback when there is no
						// name.
						var text = dialog.mNmsList[i].mName != null ?
							dialog.mNmsList[i].mName : dialog.mNmsList[i].mAddress;
						dialog.appendEx(new shared.valderen.microedition.lcdui.ListItem(text, img, date, -1, true));
					}
					// A row is preselected only when there is more than one.
					if (dialog.size() > 1)
					{
						dialog.setSelectedIndex(0, true);
					}

					// The flag is cleared before scheduling, so the PIM load runs once per time
					// the flag is raised.
					if (!NMS.hasPIMList() && NMS.mNewPimNms)
					{
						NMS.mNewPimNms = false;
						Executor.exec(new LoadPimTask(), ExecutorId.NMS);
					}

					dialog.lockUI = false;
					GuiMaster.getDefaultDisplay().setCurrent(NmsManagementDialog.This);
				}
				else
				{
					dialog.lockUI = false;
					GuiMaster.getDefaultDisplay().setCurrent(NmsManagementDialog.This);
					Log.logError(shared.valderen.lang.StringTable.mError_0077, mErr);
				}
			}

			public class LoadPimTask : UITask
			{
				public bool loaded;

				public LoadPimTask()
				{
					initMembers();
				}

				public LoadPimTask(bool p0) : base(p0)
				{
					initMembers();
				}

				private void initMembers()
				{
					loaded = false;
				}

				/// <summary>
				/// loaded is true when the PIM address list came back non-null.
				/// </summary>
				public override void init()
				{
					loaded = NMS.loadPIMAdrList() != null;
				}

				public override void show()
				{
					if (mErr == null)
					{
						// The list is reloaded only if the dialog is still the current screen, so
						// a screen the user has since moved to is not replaced.
						if (loaded && GuiMaster.getDefaultDisplay().getCurrent() == NmsManagementDialog.This)
						{
							// reshow the list
							NmsManagementDialog.This.show(36863, true);
						}
					}
					else
					{
						Log.logError(shared.valderen.lang.StringTable.mError_0077, mErr);
					}
				}
			}
		}

		public class EditViewable : Viewable
		{
			public EditViewable()
			{
			}

			public override void hide()
			{
				NmsManagementDialog.This.showDisplayable();
			}

			/// <summary>
			/// The list is reloaded, and then the Show command is fed in as if pressed. Being OK
			/// type, it sends the selected row to the template or map branch.
			/// </summary>
			public override void showDisplayable()
			{
				NmsManagementDialog.This.showDisplayable();
				NmsManagementDialog.This.commandAction(NmsManagementDialog.mShowCommand, NmsManagementDialog.This);
			}
		}

		public class NewViewable : Viewable
		{
			public NewViewable()
			{
			}

			public override void hide()
			{
				NmsManagementDialog.This.showDisplayable();
			}
		}

		public class TemplateViewable : Viewable
		{
			private NmsManagementDialog dialog;

			public TemplateViewable(NmsManagementDialog dialog)
			{
				this.dialog = dialog;
			}

			/// <summary>
			/// Without a current point the user returns to the list. With one, the whole dialog is
			/// closed.
			/// </summary>
			public override void hide()
			{
				if (dialog.mCurrentPoint == null)
				{
					NmsManagementDialog.This.showDisplayable();
					return;
				}
				NmsManagementDialog.This.hide();
			}

			public override void showDisplayable()
			{
				// Only templates are reloaded here before the Show command is replayed.
				NmsManagementDialog.This.show(NMS.TYPE_TEMPLATE, true);
				NmsManagementDialog.This.commandAction(NmsManagementDialog.mShowCommand, NmsManagementDialog.This);
			}
		}

		public class NmsMapList : MapList
		{
			private int index;
			private NmsManagementDialog dialog;

			public NmsMapList(int index, NmsManagementDialog dialog)
			{
				this.index = index;
				this.dialog = dialog;
			}

			/// <summary>
			/// A chosen map starts OpenMapTask behind a progress row. A null map means no choice
			/// and returns to the list.
			/// </summary>
			public override void selected(int idx, MapDescriptorBase map)
			{
				if (map != null)
				{
					NmsManagementDialog.This.showProgress();
					Executor.exec(new OpenMapTask(index, map, dialog));
					return;
				}
				hide();
			}

			public override void hide()
			{
				NmsManagementDialog.This.showDisplayable();
			}

			public class OpenMapTask : UITask
			{
				private int index;
				private MapDescriptorBase map;
				private NmsManagementDialog dialog;

				public OpenMapTask(int index, MapDescriptorBase map, NmsManagementDialog dialog)
				{
					this.index = index;
					this.map = map;
					this.dialog = dialog;
				}

				public OpenMapTask(bool p0, int index, MapDescriptorBase map, NmsManagementDialog dialog) : base(p0)
				{
					this.index = index;
					this.map = map;
					this.dialog = dialog;
				}

				/// <summary>
				/// The map is opened for the entry at the stored index, and that entry is then
				/// marked as viewed.
				/// </summary>
				public override void init()
				{
					NmsManagementDialog.This.openMap(map, dialog.mNmsList[index]);
					dialog.mNmsList[index].setViewed(true);
				}

				public override void show()
				{
					if (mErr == null)
					{
						// On success the whole dialog closes, leaving the opened map on screen.
						NmsManagementDialog.This.hide();
					}
					else
					{
						Log.logError(shared.valderen.lang.StringTable.mError_0078, mErr);
					}
				}
			}
		}

		public class InitMapsTask : UITask
		{
			private int index;
			private MapList list;
			private NmsManagementDialog dialog;

			public InitMapsTask(int index, MapList list, NmsManagementDialog dialog)
			{
				this.index = index;
				this.list = list;
				this.dialog = dialog;
			}

			public InitMapsTask(bool p0, int index, MapList list, NmsManagementDialog dialog) : base(p0)
			{
				this.index = index;
				this.list = list;
				this.dialog = dialog;
			}

			public override void init()
			{
				// The list is filled from the entry's location and the map that is already open.
				list.initMaps(dialog.mNmsList[index].getLocation(), dialog.getOpenedMap());
			}

			public override void show()
			{
				if (mErr == null)
				{
					list.showDisplayable();
				}
				else
				{
					Log.logError(shared.valderen.lang.StringTable.mError_0096, mErr);
				}
			}
		}
		}
}
