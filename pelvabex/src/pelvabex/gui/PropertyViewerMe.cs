/*
 * Shows the application's settings as a list of property groups. Picking a row opens a form
 * holding that group's editable properties, or a dedicated screen for a few special groups. The
 * list rows, the group ids behind them and the extra callback commands are rebuilt by
 * initPropertyType from static registries that callers extend through the addMenuItem and
 * addGrpItem overloads. Each form item wraps a myPropertyBase; it writes edits to
 * PropertyManagerMe and reports them first to onPropertyChanged, which decides whether the later
 * hide must ask for a restart. Resetting a property goes through a yes/no alert, then a background
 * task, then a return to the last group or an exit.
 */
namespace pelvabex.gui {
	using System;

	using javax.microedition.lcdui;
	using javax.microedition.lcdui.game;

	using valderen.platform;

	using shared.valderen.appcmd;
	using shared.valderen.lang;
	using shared.valderen.mainmenu;
	using shared.valderen.microedition.lcdui;
	using shared.valderen.platform;
	using shared.valderen.util;

	using pelvabex.apps.common;
	using pelvabex.color;
	using pelvabex.gui;
	using pelvabex.license;
	using pelvabex.license.product;
	using pelvabex.util;

	public class PropertyViewerMe : RichList, ItemStateListener, ISubMenu, CommandListener {
		public static Command CMD_BACK = GuiMaster.BACK_CMD;
		public static Command CMD_RESET = new ItemButtonCommand(StringTable.mReset, Command.ITEM, 2);
		public static Command CMD_INFO = new ItemButtonCommand("?", Command.HELP);
		public static Command CMD_MORE = new ItemButtonCommand("...", Command.HELP);
		public static Command CMD_EDIT = new Command(StringTable.mEdit, Command.ITEM, 4);
		public static Command CMD_OK = new Command(StringTable.mOk, Command.OK, 14);
		public static Command CMD_PROFIL_SAVE = new Command(StringTable.mPropertiesProfilSave, Command.SCREEN, 15);
		public static Command CMD_PROFIL_LOAD = new Command(StringTable.mPropertiesProfilLoad, Command.SCREEN, 16);
		public static Command CMD_SEL = new Command(StringTable.mSelect, Command.OK, 17);
		public static Command CMD_ABOUT = new Command(StringTable.mCmdAbout, Command.SCREEN, 999);
		public static Command CMD_SEND_LOG = new Command(StringTable.mCmdSendLog, Command.SCREEN, 1000);
		/// <summary>
		/// Static, so extra callback commands registered on any instance are shared by all of them
		/// until initStatic clears the array. The array grows by one element per registration.
		/// </summary>
		public static Command[] mExCommads = null;

		/// <summary>
		/// Number of entries from mExCommads already added as commands to this list.
		/// initPropertyType compares it with the array length to see whether new commands have been
		/// registered since the last build.
		/// </summary>
		public int mExCommadsSize;
		/// <summary>
		/// Set by onPropertyChanged and cleared by hide once the restart notice has been shown.
		/// </summary>
		public bool mPropertyRequiresRestart;

		/// <summary>
		/// Group id passed to the most recent fill, so showLast can reopen the same group after a
		/// reset.
		/// </summary>
		public int mLastGroupId;

		/// <summary>
		/// Flat pairs of (list row index, group id), so row r of pair k is at [2k] and its group id
		/// at [2k+1]. 32 ints hold 16 rows.
		/// </summary>
		public int[] mIdMapping;

		public PropertyViewerMe mThis;

		public FormLegacy mPropertyForm;

		/// <summary>
		/// False makes Back on the form close the whole viewer instead of returning to the group
		/// list. commandAction resets it to true after every command.
		/// </summary>
		public bool mShowList;

		/// <summary>
		/// One-shot callback run by hide, together with mHideCallbackContext; hide clears both
		/// after the call.
		/// </summary>
		public IMenuCallback mHideCallback;

		public Object mHideCallbackContext;

		/// <summary>
		/// Screen command that carries a menu callback and its context. commandAction hides the
		/// viewer and then invokes the callback when such a command fires.
		/// </summary>
		public class CommandForCallback : Command {
			public IMenuCallback mCallback;

			public Object mCallbackContext;

			public CommandForCallback(string str, int item, int nr, IMenuCallback cb, Object ctx)
				: base(str, item, nr) {
				mCallback = cb;
				mCallbackContext = ctx;
			}
		}

		private void initMembers() {
			mPropertyRequiresRestart = false;
			mLastGroupId = -1;
			mIdMapping = new int[32];
			mPropertyForm = null;
			mShowList = true;
		}

		public virtual void setHideCallback(IMenuCallback cb, Object ctx) {
			mHideCallback = cb;
			mHideCallbackContext = ctx;
		}

		public virtual void invokeMenuItem(Object item) {
		}

		public virtual void onPropertyChanged(string prop_name, string new_value) {
			try {
				PropertyTypeInfo type_info = PropertyManagerMe.getInstance().getPropertyTypeInfo(prop_name);

				if ((new_value != null) && (type_info != null) && ((type_info.mFlags & PropertyTypeInfo.FLAG_REQUIRES_RESTART) != 0)) {
					string curr_val = PropertyManagerMe.getInstance().getProperty(prop_name);

					if (!new_value.Equals(curr_val)) {
						mPropertyRequiresRestart = true;
					}
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// The list and the property form share this object as command listener, so commandAction
		/// tells them apart by the Displayable argument. The form also reports item edits here
		/// through itemStateChanged.
		/// </summary>
		public PropertyViewerMe()
			: base(StringTable.mProperties, 1) {
			initMembers();
			addCommand(CMD_BACK);
			setSelectCommand(CMD_SEL);

			setCommandListener(this);
			initPropertyType();

			mPropertyForm = new FormLegacy(StringTable.mPropertiesGen);
			mPropertyForm.addCommand(CMD_BACK);
			mPropertyForm.setItemStateListener(this);
			mPropertyForm.setCommandListener(this);
		}

		public static void initStatic() {
			mExCommads = null;
		}

		public virtual void addMenuItem(Object item) {
		}

		public virtual bool contains(Object item) {
			return false;
		}

		/// <summary>
		/// Without a callback the entry becomes a new property group row and the group id is
		/// returned boxed. With a callback it becomes a screen command whose priority is 99 plus
		/// the number already registered: the first gets 99, the third 101. initPropertyType then
		/// adds it to this list.
		/// </summary>
		public virtual Object addMenuItem(string name, string icon_name, string description, IMenuCallback callback, Object context) {
			if (callback == null)
				return new java.lang.Integer(addGrpItem(name, icon_name));

			Command cmd = null;

			if (mExCommads == null) {
				cmd = new CommandForCallback(name, Command.SCREEN, 99, callback, context);
				mExCommads = new Command[1] {cmd};
			} else {
				cmd = new CommandForCallback(name, Command.SCREEN, 99 + mExCommads.Length, callback, context);

				Command[] cmd_tmp = new Command[mExCommads.Length + 1];

				for (int i = 0; i < mExCommads.Length; i++) {
					cmd_tmp[i] = mExCommads[i];
				}

				cmd_tmp[mExCommads.Length] = cmd;

				mExCommads = cmd_tmp;
			}

			initPropertyType();
			return cmd;
		}

		/// <summary>
		/// Registration errors are only logged, so the command still appears in the menu. Selecting
		/// it calls AppCommand.MenuCallbackToCommand with the command itself as context.
		/// </summary>
		public virtual Object addMenuItem(IAppCommand command) {
			try {
				Application.getInstance().getAppCommandManager().registerAppCommand(command);
			} catch (Exception e) {
				Log.logErrorNoUi("#PropertyViewerMe.registerAppCommand", e);
			}

			return (addMenuItem(command.getHelpInfo().getName(), command.getHelpInfo().getIconName(), command.getHelpInfo().getInfo(), AppCommand.MenuCallbackToCommand, command));
		}

		/// <summary>
		/// Wraps the plain callback in a hidden app command so it goes through the same
		/// registration path as other app commands.
		/// </summary>
		public virtual Object addMenuItem(HelpInfo info, IMenuCallback callback, Object context) {
			AppCommand cmd = new MenuCallbackCommand(info, AppCommandVisibility.Hidden, callback, context);
			return (addMenuItem((IAppCommand)cmd));
		}

		/// <summary>
		/// App command whose execute simply forwards to the stored menu callback with the stored
		/// context; it ignores the execution context and always returns null.
		/// </summary>
		public class MenuCallbackCommand : AppCommand {
			private shared.valderen.mainmenu.IMenuCallback callback;
			private Object menuContext;
			public MenuCallbackCommand(shared.valderen.util.HelpInfo p0, shared.valderen.appcmd.AppCommandVisibility p1, shared.valderen.mainmenu.IMenuCallback callback, Object menuContext)
				: base(p0, p1) {
				this.callback = callback;
				this.menuContext = menuContext;
			}


			public override object execute(shared.valderen.appcmd.AppCommandExecutionContext context, shared.valderen.util.IAppCommand cmd) {
				callback.onMenuItemSelected(menuContext);
				return null;
			}
		}

		public virtual bool removeMenuItem(Object o) {
			throw new java.lang.IllegalArgumentException("Not implemented!");
		}

		public virtual void updateItems() {
		}

		/// <summary>
		/// Group ids are bit values. The first extra group gets 16384 and each later one doubles
		/// the last, so the second gets 32768 and the third 65536. The paired Command is never
		/// added to a screen; it only stores the row label, and it stores the icon name as its long
		/// label. The second group's command has priority 199 + 2 = 201.
		/// </summary>
		public virtual int addGrpItem(string name, string icon_name) {
			int ret = -1;

			if (PropertyTypeInfo.GRP_EX.Length == 0) {
				PropertyTypeInfo.GRP_EX = new int[] { 16384 };
				PropertyTypeInfo.GRP_EX_CMD = new Command[] { new Command(name, icon_name, Command.SCREEN, 199) };
				ret = PropertyTypeInfo.GRP_EX[0];
				initPropertyType();

			} else {
				// Doubling the last id keeps every group id a distinct power of two, as the
				// built-in ids are.
				ret = (PropertyTypeInfo.GRP_EX[PropertyTypeInfo.GRP_EX.Length - 1]) * 2;

				int[] new_grp_ex = new int[PropertyTypeInfo.GRP_EX.Length + 1];
				new_grp_ex[PropertyTypeInfo.GRP_EX.Length] = ret;

				for (int i = 0; i < PropertyTypeInfo.GRP_EX.Length; i++) {
					new_grp_ex[i] = PropertyTypeInfo.GRP_EX[i];
				}

				PropertyTypeInfo.GRP_EX = new_grp_ex;

				Command[] new_grp_ex_cmd = new Command[new_grp_ex.Length];
				new_grp_ex_cmd[PropertyTypeInfo.GRP_EX_CMD.Length] = new Command(name, icon_name, Command.SCREEN, 199 + new_grp_ex_cmd.Length);

				for (int i = 0; i < PropertyTypeInfo.GRP_EX_CMD.Length; i++) {
					new_grp_ex_cmd[i] = PropertyTypeInfo.GRP_EX_CMD[i];
				}

				PropertyTypeInfo.GRP_EX_CMD = new_grp_ex_cmd;

				initPropertyType();
			}

			return ret;
		}

		public virtual void initPropertyManager() {
			initPropertyType();
		}

		/// <summary>
		/// Rebuilds the rows only when the list has fewer rows than expected, which happens on the
		/// first call and after a new group is added. Otherwise it leaves them as they are, so
		/// calling it often, as fill does, is cheap.
		/// </summary>
		public virtual void initPropertyType() {
			// list_items counts rows plus extra commands, while list_ids counts only group rows.
			// Nine built-in groups are the baseline (eleven off iPhone), and each extra group adds one.
			int list_items = 10;
			int list_ids = Platform.Instance.isIphone() ? 9 : 11;

			if (mExCommads != null) {
				list_items += mExCommads.Length;
			}

			for (int i = 0; i < PropertyTypeInfo.GRP_EX_CMD.Length; i++) {
				if (PropertyTypeInfo.GRP_EX_CMD[i] != null) {
					list_items++;
					list_ids++;
				}
			}

			// Removing everything and re-adding keeps row indices and mIdMapping pairs in step.
			// Each append returns the new row index, which becomes the first element of its pair.
			if (size() < list_ids) {
				deleteAll();

				int index = 0;
				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mLicences, Icons.getDialogIcon("lic.svg"), StringTable.mLicencesWhichActive, -1, false, true));
				mIdMapping[index + 1] = 1024;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropertiesMap, Icons.getDialogIcon("map.svg"), StringTable.mPropInfoMap, -1, false, true));
				mIdMapping[index + 1] = 16;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropertiesTrack, Icons.getDialogIcon("track.svg"), StringTable.mPropInfoTrack, -1, false, true));
				mIdMapping[index + 1] = 2;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mWaypoints, Icons.getDialogIcon("wp.svg"), StringTable.mPropInfoWayPoints, -1, false, true));
				mIdMapping[index + 1] = 4;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropertiesGPS, Icons.getDialogIcon("gps.svg"), StringTable.mPropInfoGPS, -1, false, true));
				mIdMapping[index + 1] = 8;
				index += 2;

				// The 3D row uses a literal label, while the other built-in rows use StringTable
				// entries.
				mIdMapping[index] = this.appendEx(new ListItem("3D", Icons.getDialogIcon("d_3dsettings.svg"), StringTable.mPropInfo3D, -1, false, true));
				mIdMapping[index + 1] = 8192;
				index += 2;

				// The file-path and navigation-message rows exist only off iPhone. This is why
				// list_ids starts at 11 there rather than 9.
				if (!Platform.Instance.isIphone()) {
					mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropHW, Icons.getDialogIcon("directory.svg"), StringTable.mPropInfoPath, -1, false, true));
					mIdMapping[index + 1] = 2048;
					index += 2;

					mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropertiesCom, Icons.getDialogIcon("nms.svg"), StringTable.mPropInfoNavMsg, -1, false, true));
					mIdMapping[index + 1] = 32;
					index += 2;
				}

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.SoundViewTitle, Icons.getDialogIcon("sound.svg"), StringTable.mPropInfoSounds, -1, false, true));
				mIdMapping[index + 1] = 4096;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mPropertiesGui, Icons.getDialogIcon("display.svg"), StringTable.mPropInfoDisplay, -1, false, true));
				mIdMapping[index + 1] = 256;
				index += 2;

				mIdMapping[index] = this.appendEx(new ListItem(StringTable.mOverlayHeader, Icons.getDialogIcon("statsettings.svg"), StringTable.mPropInfoStatistic, -1, false, true));
				mIdMapping[index + 1] = 512;
				index += 2;

				// Extra groups follow the built-in rows. They are added with plain append, so they
				// get only a label and an icon and no description.
				int new_grp_index = index;

				for (int i = 0; i < PropertyTypeInfo.GRP_EX.Length; i++) {
					if (PropertyTypeInfo.GRP_EX_CMD[i] != null) {
						string str = PropertyTypeInfo.GRP_EX_CMD[i].getLabel();
						string str_icon = PropertyTypeInfo.GRP_EX_CMD[i].getLongLabel();

						// An extra group registered without an icon name falls back to "up.svg".
						if (str_icon == null) {
							str_icon = "up.svg";
						}

						mIdMapping[new_grp_index] = append(str, Icons.getDialogIcon(str_icon));
						mIdMapping[new_grp_index + 1] = PropertyTypeInfo.GRP_EX[i];
						new_grp_index += 2;
					}
				}
			}

			// Adding all commands again is harmless in LCDUI, where adding a command that is
			// already on a screen has no effect. The count then matches the array length until
			// another command is registered.
			if ((mExCommads != null) && (mExCommadsSize != mExCommads.Length)) {
				mExCommadsSize = 0;

				for (int i = 0; i < mExCommads.Length; i++) {
					addCommand(mExCommads[i]);
					mExCommadsSize++;
				}
			}
		}

		/// <summary>
		/// Selection looks up the selected row in mIdMapping. Groups 1024 (licences), 4096 (sounds)
		/// and 32768 open their own screens instead of the property form. With extra ids starting
		/// at 16384 and doubling, 32768 is the id the second group added through addGrpItem
		/// receives. Any other group fills the form and uses the row label as its title.
		/// </summary>
		public virtual void commandAction(Command c, Displayable dis) {
			if (c == CMD_SEL) {
				int selIndex = getSelectedIndex();

				for (int index = 0; index < mIdMapping.Length; index += 2) {
					if (mIdMapping[index] == selIndex) {
						if (mIdMapping[index + 1] == 1024) {
							ProductManager.me().showProductList(LicenseManager.me(), null, false);
							break;
						} else if (mIdMapping[index + 1] == 4096) {
							GuiMaster.getDefaultDisplay().setCurrent(new pelvabex.sound.SoundListView(pelvabex.sound.SoundManager.me.getAllSounds()));
							break;
						} else if (mIdMapping[index + 1] == 32768) {
							pelvabex.authentication.gui.AccountView.showAccountView(Application.getInstance().getAccouterManager());
							break;
						} else {
							show(mIdMapping[index + 1], true, getString(selIndex));
							break;
						}
					}
				}
			} else if (c == CMD_BACK) {
				// Back from the list itself, or from a form opened with showList false, leaves the
				// viewer. Back from a form opened from the list returns to the list.
				if (dis == this || !mShowList) {
					hide();
				} else {
					showDisplayable();
				}
			} else if (c == CMD_ABOUT) {
				BuildInfo.about();
			} else if (c == CMD_SEND_LOG) {
				Log.sendLogContentViaMail(LicenseMessages.getAllMessages(), BuildInfo.getInfo(), pelvabex.apps.navBrowser.NavBrowserInfoPublisher.getNavbrInfoString("\n"));
			} else if (c == CMD_PROFIL_SAVE) {
				Executor.exec(new SaveProfileTask());
			} else if (c == CMD_PROFIL_LOAD) {
				Executor.exec(new LoadProfileTask());
			} else if (c is CommandForCallback) {
				CommandForCallback ext_cmd = (CommandForCallback)c;

				// The viewer is hidden before the callback runs, so a screen the callback sets as
				// current is not replaced by hide afterwards.
				hide();

				ext_cmd.mCallback.onMenuItemSelected(ext_cmd.mCallbackContext);
			}

			// Runs after every command, so a later Back on a form returns to the list unless show
			// is called again with showList false.
			mShowList = true;
		}

		public virtual void showDisplayable() {
			GuiMaster.getDefaultDisplay().setCurrent(this);
		}

		public virtual void show(int group_id) {
			show(group_id, true, null);
		}

		public virtual void showLast() {
			show(mLastGroupId);
		}

		/// <summary>
		/// Fill errors are only logged, and the form is shown even when empty or partly filled. A
		/// null title keeps the form's previous title.
		/// </summary>
		public virtual void show(int group_id, bool showList, string title) {
			mShowList = showList;

			if (title != null) {
				mPropertyForm.setTitle(title);
			}

			try {
				fill(PropertyManagerMe.getInstance(), group_id);
			} catch (Exception e) {
				Log.logErrorNoUi("Fill properties failed", e);
			}

			GuiMaster.getDefaultDisplay().setCurrent(mPropertyForm);
		}

		/// <summary>
		/// While a restart is pending, only the info alert is shown and the canvas display is not
		/// restored. The flag is cleared so the notice appears once.
		/// </summary>
		public virtual void hide() {
			if (mPropertyRequiresRestart) {
				AlertBox.showInfoOk(StringTable.mQuestion, StringTable.mPropertyRequiresRestart);
				mPropertyRequiresRestart = false;
			} else {
				GuiMaster.setLayerCanvasDisplay();
			}

			if (mHideCallback != null) {
				mHideCallback.onMenuItemSelected(mHideCallbackContext);
				setHideCallback(null, null);
			}
		}

		/// <summary>
		/// Items are appended in the order the manager's enumeration yields the group's property
		/// names. A failing property is logged and skipped, so the rest of the group still loads.
		/// </summary>
		public virtual void fill(PropertyManagerMe property_manager, int group_id) {
			mLastGroupId = group_id;
			initPropertyType();

			mPropertyForm.deleteAll();

			java.util.Enumeration<string> prop_names = property_manager.getProperties(group_id);

			while (prop_names.hasMoreElements()) {
				string mod_name = prop_names.nextElement();

				try {
					PropertyTypeInfo type_info = property_manager.getPropertyTypeInfo(mod_name);
					string value = property_manager.getProperty(mod_name);

					// FLAG_HIDDEN hides a property. A property without its own type info gets the
					// manager's default info and is hidden too.
					bool is_hidden = (type_info.mFlags & PropertyTypeInfo.FLAG_HIDDEN) != 0;

					if (type_info == property_manager.mDefaultTypeInfo) {
						is_hidden = true;
					}

					if (!is_hidden) {
						addProperty(this, mPropertyForm, type_info, mod_name, value);
					}
				} catch (Exception e) {
					Log.logErrorNoUi("Loading property \"" + mod_name + "\" failed!", e);
				}
			}
		}

		/// <summary>
		/// Remembers the current displayable so that cancelling, or finishing a reset that neither
		/// needs a restart nor has a viewer, returns there. When the property needs a restart, the
		/// confirmation text is prefixed with the exit notice, because confirming will close the
		/// application.
		/// </summary>
		public static void removeProperty(PropertyViewerMe propViewer, PropertyManagerMe prop_mgr, string prop_name) {
			Displayable view = GuiMaster.getDefaultDisplay().getCurrent();

			PropertyTypeInfo type_info = prop_mgr.getPropertyTypeInfo(prop_name);

			bool changeRequiresRestart = ((type_info != null) && ((type_info.mFlags & PropertyTypeInfo.FLAG_REQUIRES_RESTART) != 0));

			string changeInfo = (changeRequiresRestart ? StringTable.mPropertyResetExitInfo + "\n\n" : "") + StringTable.mPropertyReset;
			AlertBox.showYesNo(prop_name, changeInfo, new ResetPropertyCommandListener(view, prop_mgr, prop_name, changeRequiresRestart, propViewer));
		}


		public virtual void itemStateChanged(Item item) {
			requestForwardToPropertyItem(item);
		}

		/// <summary>
		/// Returns true only when the item implements IItemChanged and its changed() was called.
		/// Other items are ignored.
		/// </summary>
		public static bool requestForwardToPropertyItem(Item item) {
			if (item is IItemChanged) {
				((IItemChanged)item).changed();
				return true;
			}

			return false;
		}

		/**
		 * Adding a property to a form. This is used to fill the property form per
		 * property.
		 * 
		 * @param targetForm
		 *            The target form
		 * @param propertyName
		 *            The property name
		 * @return true if the property could be added; false in other cases
		 */
		public static bool addPropertyToForm(FormLegacy targetForm, String propertyName) {
			// Unlike fill, this does not hide properties that only have the manager's default type
			// info. It passes no viewer, so these edits never set the restart flag.
			try {
				PropertyTypeInfo type_info = PropertyManagerMe.getInstance().getPropertyTypeInfo(propertyName);
				if (type_info != null) {
					string value = PropertyManagerMe.getInstance().getProperty(propertyName);
					bool is_hidden = (type_info.mFlags & PropertyTypeInfo.FLAG_HIDDEN) != 0;
					if (!is_hidden) {
						addProperty(null, targetForm, type_info, propertyName, value);
						return true;
					}
				}
			} catch (Exception e) {
				Log.logErrorNoUi("#Loading property(2) \"" + propertyName + "\" failed!", e);
			}
			return false;
		}

		/**
		 * Adding a group of properties to a form. This is used to fill the
		 * property form per property.
		 * 
		 * @param targetForm
		 *            The target form
		 * @param propertyNames
		 *            A list with property names
		 * @return the amount of added properties
		 */
		public static int addPropertiesToForm(FormLegacy targetForm, String[] propertyNames) {
			// Returns how many of the names actually produced an item; names with missing type
			// info, hidden flags, null values or load errors are not counted.
			int ret = 0;
			foreach (String s in propertyNames) {
				if (addPropertyToForm(targetForm, s))
					ret++;
			}

			return ret;
		}

		/**
		 * Adds a single property to a form.
		 * 
		 * @param targetForm
		 *            The target form
		 * @param type_info
		 *            The property type info
		 * @param property_name
		 *            The property name
		 * @param value
		 *            The property value
		 */
		public static void addProperty(PropertyViewerMe changeTarget, FormLegacy targetForm, PropertyTypeInfo type_info, String property_name, String value) {
			if (value == null) {
				return;
			}

			String name = property_name;

			if ((type_info != null) && (type_info.mTitle != null)) {
				name = type_info.mTitle;
			}

			// check if we have a property validator witch allowed values
			if ((type_info.getValidator() != null) && ((type_info.getValidator()) is PropertyValidatorChoice)) {
				// The choice list takes precedence over mType, so even a numeric or boolean
				// property is shown as a popup of allowed values when it has a choice validator.
				targetForm.append(new myChoiceValue(changeTarget, type_info, property_name, name, value));
			} else {
				// OK we have not a choice box, perhaps a normal checkbox. Let's see
				switch (type_info.mType) {
					case 1:
						targetForm.append(new myStringValue(changeTarget, type_info, property_name, name, value));
						break;

					case 2:
						// A boolean with FLAG_NO_EDIT set is shown as read-only text holding the
						// localized yes/no string. Otherwise it is an editable choice.
						if ((type_info.mFlags & PropertyTypeInfo.FLAG_NO_EDIT) == 0) {
							targetForm.append(new myBooleanValue(changeTarget, type_info, property_name, name, value));
						} else {
							string str_value = null;

							if (value.Equals("true")) {
								str_value = StringTable.mBooleanChoices[0];
							} else {
								str_value = StringTable.mBooleanChoices[1];
							}

							targetForm.append(new myStringValue(changeTarget, type_info, property_name, name, str_value));
						}
						break;

					case 3:
						targetForm.append(new myStringValue(changeTarget, type_info, property_name, name, value));
						break;

					case 5:
						targetForm.append(new myColorValue(changeTarget, type_info, property_name, name, value));
						break;

					default:
						targetForm.append(new myStringValue(changeTarget, type_info, property_name, name, value));
						break;
				}
			}
		}

		/// <summary>
		/// State and command handling shared by all property items: which property it edits, which
		/// viewer to notify, its type info and the value it was created with.
		/// </summary>
		public class myPropertyBase : java.lang.ObjectJava {
			public PropertyViewerMe mTarget;

			public String mPropertyName;

			public PropertyTypeInfo mTypeInfo;

			public String mInitialValue;

			public myPropertyBase(PropertyViewerMe target, PropertyTypeInfo type_info, String property_name, String name, String value) {
				mTarget = target;

				mTypeInfo = type_info;
				mPropertyName = property_name;
				mInitialValue = value;
			}

			/// <summary>
			/// Items call this before setProperty, so onPropertyChanged can still compare the new
			/// value with the stored one. Without a viewer nothing is reported.
			/// </summary>
			public virtual void requestNotifyPropertyChanged(String newValue) {
				if (mTarget != null) {
					mTarget.onPropertyChanged(mPropertyName, newValue);
				}
			}

			/// <summary>
			/// An external reset command replaces the standard reset button. The standard button is
			/// added only when the caller allows it and the property lacks FLAG_NO_DELETE. Only
			/// myStringValue allows it; the other items pass true. The info button appears whenever
			/// the type info has info text.
			/// </summary>
			public virtual void addCommands(Item item, bool no_reset) {
				if (mTypeInfo.getExternalReset() != null) {
					item.addCommand(mTypeInfo.getExternalReset().getCommand());
				} else if (!no_reset && ((mTypeInfo.mFlags & PropertyTypeInfo.FLAG_NO_DELETE) == 0)) {
					item.addCommand(CMD_RESET);
				}

				if (mTypeInfo.mInfo != null) {
					item.addCommand(CMD_INFO);
				}
			}

			/// <summary>
			/// Returns true when the command was one of the reset, external reset or info commands
			/// handled here, and false so the caller can handle others.
			/// </summary>
			public virtual bool processCommand(Command c, Item item) {
				if ((mTypeInfo.getExternalReset() != null) && (c == mTypeInfo.getExternalReset().getCommand())) {
					mTypeInfo.getExternalReset().getResetAction().apply();
					return true;
				} else if (c == CMD_RESET) {
					try {
						PropertyViewerMe.removeProperty(mTarget, PropertyManagerMe.getInstance(), mPropertyName);
					} catch (Exception e) {
						Log.logErrorNoUi("#ERR remove Property \"" + mPropertyName + "\"", e);
					}

					return true;
				} else if (c == CMD_INFO) {
					AlertBox.showInfoOk((mTypeInfo != null) ? "\"" + mTypeInfo.mTitle + "\"" : "", mTypeInfo.mInfo);
					return true;
				}

				return false;
			}
		}

		public class myStringValue : TextField, ItemCommandListener, IItemChanged {
			public myPropertyBase mBase;

			/// <summary>
			/// Text limited to 999 characters and uneditable when FLAG_NO_EDIT is set. Type 3
			/// narrows input to decimal numbers.
			/// </summary>
			public myStringValue(PropertyViewerMe target, PropertyTypeInfo type_info, String property_name, String name, String value)
				: base(name, value, 999, ((type_info.mFlags & PropertyTypeInfo.FLAG_NO_EDIT) != 0) ? TextField.UNEDITABLE : TextField.ANY) {
				mBase = new myPropertyBase(target, type_info, property_name, name, value);

				setItemCommandListener(this);

				if ((type_info != null) && (type_info.mType == 3)) {
					setConstraints(DECIMAL);
				}

				mBase.addCommands(this, false);
			}

			public virtual void commandAction(Command c, Item item) {
				mBase.processCommand(c, item);
			}

			/// <summary>
			/// Saving runs on a separate ThreadLight. Its first argument is the text built from
			/// mError_0047 with the property name filled in.
			/// </summary>
			public virtual void changed() {

				new SaveStringValueThread(StringHelper.replaceVariables(StringTable.mError_0047, new String[] { mBase.mPropertyName }), this).start();
			}

			public class SaveStringValueThread : ThreadLight {
				private myStringValue mOwner;

				public SaveStringValueThread(myStringValue owner) {
					mOwner = owner;
				}

				public SaveStringValueThread(bool p0, myStringValue owner)
					: base(p0) {
					mOwner = owner;
				}

				public SaveStringValueThread(string p0, myStringValue owner)
					: base(p0) {
					mOwner = owner;
				}

				public SaveStringValueThread(string p0, bool p1, myStringValue owner)
					: base(p0, p1) {
					mOwner = owner;
				}

				/// <summary>
				/// Empty text, or text the type info's validator rejects, is dropped without a
				/// message and the stored value stays as it was. Only accepted text is reported and
				/// then stored.
				/// </summary>
				public override void runProtected() {
					string str_value = mOwner.getString();

					// is the string longer than 0 characters?
					// and does it pass validating
					if ((mOwner.mBase.mTypeInfo != null) && (str_value.Length > 0)
						&& (mOwner.mBase.mTypeInfo.validate(str_value))) {
						mOwner.mBase.requestNotifyPropertyChanged(str_value);

						PropertyManagerMe.getInstance().setProperty(
							mOwner.mBase.mPropertyName, str_value);
					}
				}
			}
		}

		public class myBooleanValue : ChoiceGroup, ItemCommandListener, IItemChanged {
			public myPropertyBase mBase;

			/// <summary>
			/// Index 0 of mBooleanChoices stands for "true" and index 1 for "false". Any stored
			/// value other than exactly "true" selects index 1.
			/// </summary>
			public myBooleanValue(PropertyViewerMe target, PropertyTypeInfo type_info, String property_name, String name, String value)
				: base(name, Choice.POPUP, StringTable.mBooleanChoices, null) {
				mBase = new myPropertyBase(target, type_info, property_name, name, value);

				if (value.Equals("true")) {
					setSelectedIndex(0, true);
				} else {
					setSelectedIndex(1, true);
				}

				setItemCommandListener(this);

				mBase.addCommands(this, true);
			}

			public virtual void commandAction(Command c, Item item) {
				mBase.processCommand(c, item);
			}

			/// <summary>
			/// Stores the selection as the literal strings "true" or "false". Failures are logged
			/// with the property name and intended value.
			/// </summary>
			public virtual void changed() {
				string new_val = (getSelectedIndex() == 0) ? "true" : "false";

				try {
					mBase.requestNotifyPropertyChanged(new_val);

					PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName, new_val);
				} catch (Exception e) {
					Log.logError(StringTable.mError_0048, new string[] { mBase.mPropertyName, new_val }, e);
				}
			}
		}

		public class myChoiceValue : ChoiceGroup, ItemCommandListener, IItemChanged {
			public myPropertyBase mBase;

			public PropertyValidatorChoice mValidator;

			/// <summary>
			/// The popup entries are the validator's allowed values. If value2idx fails, the error
			/// is logged and the item is still built with the popup's default selection.
			/// </summary>
			public myChoiceValue(PropertyViewerMe target, PropertyTypeInfo type_info, String property_name, String name, String value)
				: base(name, Choice.POPUP, ((PropertyValidatorChoice)type_info.getValidator()).getAllowedValues(), null) {
				mValidator = (PropertyValidatorChoice)type_info.getValidator();
				mBase = new myPropertyBase(target, type_info, property_name, name, value);

				int new_sel_idx = 0;

				try {
					new_sel_idx = mValidator.value2idx(value);
					setSelectedIndex(new_sel_idx, true);
				} catch (Exception e) {
					Log.logErrorNoUi("PropertyInit failed! property_name=\"" + property_name + "\" name=\"" + name + "\" value=\"" + value + "\" selected_idx=" + new_sel_idx, e);
				}

				setItemCommandListener(this);

				mBase.addCommands(this, true);
			}

			public virtual void commandAction(Command c, Item item) {
				Log.println("Item: " + item + " / " + item.getClass().getName());

				mBase.processCommand(c, item);
			}

			public virtual void changed() {
				string new_val;
				int idx = getSelectedIndex();

				// Type 3 properties store the selected index as a decimal string, for example "2"
				// for the third entry. Other types store the allowed value text itself.
				if (mBase.mTypeInfo.mType == 3) {
					new_val = "" + idx;
				} else {
					new_val = mValidator.getAllowedValues()[idx];
				}

				try {
					mBase.requestNotifyPropertyChanged(new_val);
					PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName, new_val);
				} catch (Exception e) {
					Log.logError(StringTable.mError_0048, new string[] { mBase.mPropertyName, new_val }, e);
				}
			}
		}

		public class myColorValue : ColorItem, IItemChanged {
			public myPropertyBase mBase;

			/// <summary>
			/// The stored hex string is turned into a color through ColorManager. The standard
			/// reset button is suppressed, as for the other non-text items.
			/// </summary>
			public myColorValue(PropertyViewerMe target, PropertyTypeInfo type_info, String property_name, String name, String value)
				: base(name, null) {
				setColor(ColorManager.getInstance().findByHexString(value));
				mBase = new myPropertyBase(target, type_info, property_name, name, value);

				mBase.addCommands(this, true);
			}

			/// <summary>
			/// ColorItem handles its own commands first; reset and info are then checked through
			/// mBase.
			/// </summary>
			public override void commandAction(Command c, Item item) {
				base.commandAction(c, item);

				mBase.processCommand(c, item);
			}

			public virtual void changed() {
				String new_val;

				// Stores the chosen color as its hex string, the same form the constructor reads
				// back.
				new_val = getColor().getColorHex();

				try {
					mBase.requestNotifyPropertyChanged(new_val);
					PropertyManagerMe.getInstance().setProperty(mBase.mPropertyName, new_val);
				} catch (Exception e) {
					Log.logError(StringTable.mError_0048, new string[] { mBase.mPropertyName, new_val }, e);
				}
			}
		}


		/// <summary>
		/// Implemented by every property item type so itemStateChanged can forward edits without
		/// knowing the concrete type.
		/// </summary>
		public interface IItemChanged {
			void changed();
		}

		/// <summary>
		/// Writes the profile file in the application's "app" directory, adding a separator when
		/// the directory lacks a trailing slash. The work runs in init and show reports the file
		/// path, or logs mErr when it is set.
		/// </summary>
		public class SaveProfileTask : UITask {
			public string file_name;

			public SaveProfileTask() {
			}

			public SaveProfileTask(bool p0)
				: base(p0) {
			}


			public override void init() {
				file_name = StringHelper.ensureSlashAtTheEnd(Application.getInstance().getDirectory("app")) + "profile.txt";
				ProfileStorage.store(file_name, 3);
			}

			public override void show() {
				if (mErr == null) {
					AlertBox.showInfo(StringTable.mPropertiesProfilSaveInfo, file_name);
				} else {
					Log.logError(StringTable.mError_0143, mErr);
				}
			}
		}

		/// <summary>
		/// Reads the same profile file that SaveProfileTask writes and reports the result in show
		/// in the same way.
		/// </summary>
		public class LoadProfileTask : UITask {
			public string file_name;

			public LoadProfileTask() {
			}

			public LoadProfileTask(bool p0)
				: base(p0) {
			}


			public override void init() {
				file_name = StringHelper.ensureSlashAtTheEnd(Application.getInstance().getDirectory("app")) + "profile.txt";
				ProfileStorage.load(file_name);
			}

			public override void show() {
				if (mErr == null) {
					AlertBox.showInfo(StringTable.mPropertiesProfilSaveInfo, file_name);
				} else {
					Log.logError(StringTable.mError_0143, mErr);
				}
			}
		}

		/// <summary>
		/// Answers the reset confirmation: YES starts the reset task, and any other command returns
		/// to the remembered displayable without changing the property.
		/// </summary>
		public class ResetPropertyCommandListener : javax.microedition.lcdui.CommandListener {
			private javax.microedition.lcdui.Displayable view;
			private pelvabex.util.PropertyManagerMe prop_mgr;
			private string prop_name;
			private bool changeRequiresRestart;
			private pelvabex.gui.PropertyViewerMe propViewer;
			public ResetPropertyCommandListener(javax.microedition.lcdui.Displayable view, pelvabex.util.PropertyManagerMe prop_mgr, string prop_name, bool changeRequiresRestart, pelvabex.gui.PropertyViewerMe propViewer) {
				this.view = view;
				this.prop_mgr = prop_mgr;
				this.prop_name = prop_name;
				this.changeRequiresRestart = changeRequiresRestart;
				this.propViewer = propViewer;
			}


			public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d) {
				if (c == AlertBox.YES) {
					Executor.exec(new ResetPropertyTask(view, prop_mgr, prop_name, changeRequiresRestart, propViewer));
				} else {
					GuiMaster.getDefaultDisplay().setCurrent(view);
				}
			}

			public class ResetPropertyTask : UITask {
				private javax.microedition.lcdui.Displayable view;
				private pelvabex.util.PropertyManagerMe prop_mgr;
				private string prop_name;
				private bool changeRequiresRestart;
				private pelvabex.gui.PropertyViewerMe propViewer;
				public ResetPropertyTask(javax.microedition.lcdui.Displayable view, pelvabex.util.PropertyManagerMe prop_mgr, string prop_name, bool changeRequiresRestart, pelvabex.gui.PropertyViewerMe propViewer) {
					this.view = view;
					this.prop_mgr = prop_mgr;
					this.prop_name = prop_name;
					this.changeRequiresRestart = changeRequiresRestart;
					this.propViewer = propViewer;
				}

				public ResetPropertyTask(bool p0, javax.microedition.lcdui.Displayable view, pelvabex.util.PropertyManagerMe prop_mgr, string prop_name, bool changeRequiresRestart, pelvabex.gui.PropertyViewerMe propViewer)
					: base(p0) {
					this.view = view;
					this.prop_mgr = prop_mgr;
					this.prop_name = prop_name;
					this.changeRequiresRestart = changeRequiresRestart;
					this.propViewer = propViewer;
				}


				/// <summary>
				/// Reports the empty string to the viewer before storing it. For a restart-flagged
				/// property with a non-empty current value, onPropertyChanged therefore sets the
				/// restart flag.
				/// </summary>
				public override void init() {
					if (propViewer != null) {
						propViewer.onPropertyChanged(prop_name, "");
					}

					prop_mgr.setProperty(prop_name, "");
				}

				/// <summary>
				/// A property that needs a restart ends the application right away. Otherwise the
				/// viewer refills its last group so the reset value shows, or, without a viewer,
				/// the remembered displayable returns.
				/// </summary>
				public override void show() {
					if (mErr == null) {
						if (changeRequiresRestart) {
							Application.getInstance().exitApplication(true);
						} else if (propViewer != null) {
							propViewer.showLast();
						} else {
							GuiMaster.getDefaultDisplay().setCurrent(view);
						}
					} else {
						Log.logError(StringTable.mError_0046, mErr);
					}
				}
			}
		}

		/// <summary>
		/// Passes the menu definition itself as the callback context and an empty description. It
		/// always returns null.
		/// </summary>
		public virtual ISubMenuItem addItem(MenuItemDef item, bool update) {
			addMenuItem(item.getText(), item.getIcon(), "", item.getCallback(), item);

			return null;
		}

		public virtual void removeAll() {

		}

		public virtual void updateHiddenChecks() {
		}

		/// <summary>
		/// Counts every list row, built-in groups included, not only items added through this
		/// interface.
		/// </summary>
		public virtual int getItemCount() {
			return size();
		}

		public virtual VectorNS<ISubMenuItem> getItems() {
			return null;
		}

		public virtual void rebuild() {

		}
	}
}
