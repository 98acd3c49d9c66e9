/*
 * Shows a form where the user either types a new map group name or picks one from the given list.
 * The chosen name goes to setGroup, and the dialog closes through hide; a subclass supplies both.
 * The static last choice preselects its matching entry when the next dialog is built.
 */
using System;
using javax.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.map
{
	public abstract class MapGroupDialog : FormLegacy, javax.microedition.lcdui.CommandListener
	{
		
		public static Command CMD_BACK = GuiMaster.BACK_CMD;
		public static Command CMD_OK = new Command("Hinzufügen", Command.OK, 1);
		
		public TextField mNewGroupField;
		
		public ChoiceGroup mGroups;
		
		private void  initMembers()
		{
			mGroups = null;
		}
		
		/// <summary>
		/// Static, so all dialog instances share it; it holds the name most recently passed to
		/// setGroup, whether typed or chosen.
		/// </summary>
		public static System.String mlastSelectedGroup;
		
		public MapGroupDialog(VectorNS<string> gr):base("Kartengruppen")
		{
			initMembers();
			// The group name is capped at 32 characters.
			mNewGroupField = new javax.microedition.lcdui.TextField("Neue Gruppe", "", 32, javax.microedition.lcdui.TextField.ANY);
			append(mNewGroupField);
			append(new Spacer(5, 5));
			mGroups = new ChoiceGroup("oder bestehende Kartengruppe wählen", Choice.IMPLICIT);
			System.String grp;
			int n = gr.size();
			for (int i = 0; i < n; i++) {
				grp = gr.elementAt(i);
				mGroups.append(grp, Icons.getMapDialogIcon(true, true, false, false));
				// restore last selection
				if (grp.Equals(mlastSelectedGroup)) {
					mGroups.setSelectedIndex(i, true);
				}
			}
			append(mGroups);
			addCommand(CMD_OK);
			addCommand(MapGroupDialog.CMD_BACK);
			setCommandListener(this);
		}
		
		public virtual void  commandAction(Command c, Displayable d)
		{
			// Back closes without calling setGroup, so the remembered group stays unchanged.
			if (c == CMD_BACK) {
				hide();
				return ;
			}
			
			if (c == CMD_OK) {
				System.String txt = mNewGroupField.getString();
				// Typed text wins over the list; with an empty field the selected existing group
				// is used.
				txt = (txt != null && txt.Length > 0)?txt:mGroups.getString(mGroups.getSelectedIndex());
				setGroup(txt);
				// Remembered only after setGroup, for preselection in the next dialog.
				mlastSelectedGroup = txt;
				hide();
			}
		}
		
		/// <summary>
		/// Subclasses close the dialog here; commandAction calls it after both Back and OK.
		/// </summary>
		public abstract override void  hide();
		public abstract void  setGroup(System.String group);
	}
}
