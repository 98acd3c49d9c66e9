/*
 * Shows a popup form in which the user picks one of three open-map shortcuts from a combo box. OK
 * passes the selected shortcut to the abstract onMapCommandSelected, and both OK and cancel then
 * close the form. The nested AssignMapToShortcutView binds a given map to the chosen shortcut. It
 * also makes that shortcut's command visible.
 */
using System;
using shared.valderen.lang;
using javax.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.appcmd;
using shared.valderen.microedition.lcdui;
using pelvabex.apps.common;
using pelvabex.map.descriptor;

namespace pelvabex.map {
	public abstract class MapCommandSelectorView: Form {
		public abstract void onMapCommandSelected(HelpInfo mapCommand);

		public ComboBoxItem mapCommandCombo;
		public MapCommandSelectorView():base(StringTable.mCmdOpenMapShortcut,VisualisationMode.DisplayAsPopup){
			Command CmdCancel=new Command(StringTable.mCancel,Command.BACK,0);
			Command CmdOk=new Command(StringTable.mOk,Command.OK,0);
			this.addCommand(CmdOk);
			this.addCommand(CmdCancel);
			mapCommandCombo=new ComboBoxItem(StringTable.mCmdOpenMapShortcut);
			mapCommandCombo.addItem(HelpInfo.HelpMapOperations_OpenMap1);
			mapCommandCombo.addItem(HelpInfo.HelpMapOperations_OpenMap2);
			mapCommandCombo.addItem(HelpInfo.HelpMapOperations_OpenMap3);
			append(mapCommandCombo);
			this.setCommandListener(new SelectionListener(CmdOk,this));
		}
		public class SelectionListener: CommandListener {
			Command CmdOk;
			MapCommandSelectorView This_xx_MapCommandSelectorView_0;
			public SelectionListener(Command CmdOk,MapCommandSelectorView This_xx_MapCommandSelectorView_0){
				this.CmdOk=CmdOk;
				this.This_xx_MapCommandSelectorView_0=This_xx_MapCommandSelectorView_0;
			}
			/// <summary>
			/// The cancel command falls through to hideDisplayable as well, so any command closes
			/// the popup. Only OK delivers a selection.
			/// </summary>
			public virtual void commandAction(Command c, Displayable d) {
				if(c==CmdOk){
					This_xx_MapCommandSelectorView_0.onMapCommandSelected((HelpInfo)This_xx_MapCommandSelectorView_0.mapCommandCombo.getSelectedObject());
				}
				This_xx_MapCommandSelectorView_0.hideDisplayable();
			}
		}
		/// <summary>
		/// Entry point that builds the assignment view for one map and shows it.
		/// </summary>
		public static void assignMapToShortcut(IApplication application,MapDescriptorBase map){
			MapCommandSelectorView d=new AssignMapToShortcutView(application,map);
			d.showDisplayable(null);
		}
		public class AssignMapToShortcutView: MapCommandSelectorView {
			IApplication application;
			MapDescriptorBase map;
			public AssignMapToShortcutView(IApplication application,MapDescriptorBase map){
				this.application=application;
				this.map=map;
			}
			/// <summary>
			/// Saves the map's nickname under the chosen shortcut, then looks up the matching app
			/// command. If that command is hidden, it is moved to BottomLeft and the items are
			/// refreshed. Any failure, including a missing command, is logged rather than passed on
			/// to the caller.
			/// </summary>
			public override void onMapCommandSelected(HelpInfo mapCommand) {
				try {
					application.getMapCommands().assignMapToOpenMapCommand(mapCommand,this.map.mMapNickName);
					IAppCommand cmd=AppCommandManagerUtil.findByHelpInfo(application.getAppCommandManager(),mapCommand);
					if(cmd==null) throw new Exception("Command not found for '"+mapCommand.getName()+"'!");
					if(cmd.getVisibility()==AppCommandVisibility.Hidden){
						application.getAppCommandManager().setVisibility(cmd,shared.valderen.appcmd.AppCommandVisibility.BottomLeft);
						Application.getInstance().getAppCommandManager().updateItems();
					}
				} catch (Exception e) {
					Log.logError(ExceptionEx.getMessage(e),e);
				}
			}
		}
	}
}
