/*
 * Provides three open-map shortcut commands and persists which map nickname each one opens.
 * Assignments live in a ParameterHash keyed by "openmap" plus the shortcut id. The whole hash is
 * stored as one string under "map.commands" in the item state storage. Running a command reads its
 * key, resolves the nickname through MapAtlas and asks the application to open that map.
 */
using System;
using pelvabex.gui;
using pelvabex.map.descriptor;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.util;
using shared.valderen.lang;
using shared.valderen.appcmd;
using shared.valderen.microedition.lcdui;
						   
namespace pelvabex.map {
	/// <summary>Provides custom Map commands for each map. Supports assiging a map to a menu.
	/// </summary>
	public class MapCommands : java.lang.ObjectJava,pelvabex.apps.common.IMapCommands
    {
		public const string PROPERTY_MAP_COMMANDS="map.commands";
		public const string OPEN_MAP_PREFIX="openmap";
		public pelvabex.util.ParameterHash settings;
		public pelvabex.apps.common.IApplication application;
		public shared.valderen.microedition.lcdui.ItemStateStorage stateStorage;
		public MapCommands(pelvabex.apps.common.IApplication application,shared.valderen.microedition.lcdui.ItemStateStorage storage)
		{
			this.application=application;
			this.stateStorage=storage;
			// Loading the settings sits in the same try block as the registrations, so a
			// registration that throws skips loadSettings; the error is only logged.
			try{
				this.application.getAppCommandManager().registerAppCommand(createOpenMapCommand(HelpInfo.HelpMapOperations_OpenMap1));
				this.application.getAppCommandManager().registerAppCommand(createOpenMapCommand(HelpInfo.HelpMapOperations_OpenMap2));
				this.application.getAppCommandManager().registerAppCommand(createOpenMapCommand(HelpInfo.HelpMapOperations_OpenMap3));
				loadSettings();
			}catch(Exception e){
				Log.logErrorNoUi("Registering Map Command failed "+ExceptionEx.getMessage(e), e);
			}
		}
		
		/// <summary>
		/// Every assignment is written to storage at once, and a later assignment for the same
		/// shortcut replaces the earlier one.
		/// </summary>
		public virtual void assignMapToOpenMapCommand(HelpInfo helpInfo,string mapNickName){
			settings.put(OPEN_MAP_PREFIX+helpInfo.getId(), mapNickName);
			saveSettings();
		}
	
		public class OpenMapCommand: AppCommand {
			HelpInfo helpInfo;
			MapCommands This_xx_MapCommands_0;
			public OpenMapCommand(HelpInfo p0,AppCommandVisibility p1, HelpInfo helpInfo, MapCommands This_xx_MapCommands_0):base(p0,p1){
				this.helpInfo=helpInfo;
				this.This_xx_MapCommands_0=This_xx_MapCommands_0;
			}
			/// <summary>
			/// Ignores the context and command arguments and returns null. Errors thrown by
			/// openAssignedMap reach the caller of execute.
			/// </summary>
			public override object execute(AppCommandExecutionContext context, IAppCommand cmd) {
				This_xx_MapCommands_0.openAssignedMap(helpInfo);
				return null;
			}
		}
		/// <summary>
		/// Throws in three cases: no nickname is assigned, the nickname is not in the atlas, or
		/// openMap reports failure.
		/// </summary>
		public virtual void openAssignedMap(HelpInfo helpInfo){
			string nickname=settings.getString(OPEN_MAP_PREFIX+helpInfo.getId());
			if(nickname!=null&&nickname.Length>0){
				MapDescriptorBase map=MapAtlas.getMapByNickName(nickname);
				if(map!=null){
					bool suc=application.openMap(map,null,IMapLayerImpl.EMapType.MAP_TYPE_FROM_DESCRIPTOR);
					if(!suc) throw new Exception("OpenMap '"+map+"' failed!");
				}else{
					throw new Exception("openAssignedMap mapNickname not found '"+nickname+"'!");
				}
			}else{
				//no map assigned yet
				throw new Exception(StringTable.mError_0186);
			}
		}
		public virtual IAppCommand createOpenMapCommand(HelpInfo helpInfo){
			// Commands start hidden; AssignMapToShortcutView makes one visible once it is
			// assigned.
			return new OpenMapCommand(helpInfo,shared.valderen.appcmd.AppCommandVisibility.Hidden,helpInfo,this);
		}
		/// <summary>
		/// A missing stored string yields an empty hash, so later lookups find no assignment.
		/// </summary>
		public virtual void loadSettings(){
			string acmds=stateStorage.getItemState(MapCommands.PROPERTY_MAP_COMMANDS);
			if(acmds!=null){
				this.settings=new ParameterHash(acmds);
			}else{
				this.settings=new ParameterHash();
			}
		}
		public virtual void saveSettings(){
			// Does nothing until loadSettings has created the hash.
			if(this.settings!=null){
				this.stateStorage.setItemState(MapCommands.PROPERTY_MAP_COMMANDS,settings.ToString());
			}
		}
	}
}
