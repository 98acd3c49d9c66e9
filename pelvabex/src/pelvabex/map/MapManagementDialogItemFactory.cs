/*
 * Builds the list rows and the per-row command sets for a map management dialog from map tree
 * nodes. createListItem turns a node into a ListItem that carries its name, icon, description and
 * commands, and tags the item with the node. getCommands sends suppressed nodes, map nodes and
 * group nodes to different command arrays. Map commands come from a
 * MapManagementDialogCommandComposer that initMembers fills once, registering each command against
 * the map categories it applies to.
 */
using valderen.io;
using valderen.platform;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.map.command;
using pelvabex.map.descriptor;
using pelvabex.map.tree;
using pelvabex.util;
using java.lang;
using javax.microedition.lcdui;
namespace pelvabex.map{
public class MapManagementDialogItemFactory : java.lang.ObjectJava{
	public MapManagementDialogItemFactory(){initMembers();}
	/// <summary>
	/// C# runs field initializers before the constructor body, so every Command referenced here
	/// already exists when this runs.
	/// </summary>
	private void initMembers(){
		ItemCommandsForMapGroups=new javax.microedition.lcdui.Command[]{mDelGroupCommand};
		// The composer is told whether the platform is Android, and forAndroidOnly() is chained
		// between the mCmdMapKey and mCmdMapScale registrations, so reordering this chain can
		// change which commands each category gets.
		commandComposer=new pelvabex.map.command.MapManagementDialogCommandComposer(valderen.platform.Platform.Instance.isAndroid()).add(mCmdMapInfo,pelvabex.map.command.CommandUsage.AllMaps).add(mCmdMapVersion,pelvabex.map.command.CommandUsage.AllMaps).add(mDelCommand,pelvabex.map.command.CommandUsage.OfflineMaps,pelvabex.map.command.CommandUsage.LanvoVoMaps).add(mDelCommandCache,pelvabex.map.command.CommandUsage.NetMaps,pelvabex.map.command.CommandUsage.LanvoVoMaps).add(mAddMapToGroupCommand,pelvabex.map.command.CommandUsage.AllMaps).add(mRemoveMapFromGroupCommand,pelvabex.map.command.CommandUsage.AllMaps).add(mAssignToShortcut,pelvabex.map.command.CommandUsage.AllMaps).add(mCmdMapKey,pelvabex.map.command.CommandUsage.LanvoVoMaps).forAndroidOnly().add(mCmdMapScale,pelvabex.map.command.CommandUsage.AllMaps);
	}
	/// <summary>
	/// Returns null for nodes that should be skipped, so callers must filter nulls. The icon is
	/// always built as not valid and not opened.
	/// </summary>
	public virtual shared.valderen.microedition.lcdui.ListItem createListItem(pelvabex.map.tree.MapTreeNode treeNode){
		if(treeNode.shouldSkip()){
			return null;}
		
		shared.valderen.microedition.lcdui.ListItem listItem=new shared.valderen.microedition.lcdui.ListItem(treeNode.getName(),this.getIcon(treeNode,false,false),treeNode.getDescription());
		listItem.mId=treeNode.mId;
		listItem.mCommands=this.getCommands(treeNode);
		// The node is kept as the tag so a selected item can be traced back to its tree node.
		listItem.mTag=treeNode;
		// The mMap check runs first, so group nodes never reach hasNewerVersion here, and only
		// maps with a newer version get the tabbed icon command.
		if(treeNode.mMap != null&&treeNode.hasNewerVersion()){
			listItem.mIconTabbedCommand=mIconTabbedCommand;
		}
		
		return listItem;
	}
	/// <summary>
	/// Never returns null: suppressed nodes get an empty array, nodes with a map get that map's
	/// commands, and every other node gets the group commands.
	/// </summary>
	public virtual javax.microedition.lcdui.Command[] getCommands(pelvabex.map.tree.MapTreeNode node){
		if(node.shouldSuppressCommands()){
			return new javax.microedition.lcdui.Command[0];}
		
		if(node.mMap != null){
			return getCommandsForMap(node.mMap);}
		
		return getItemCommandsForMapGroups();
	}
	/// <summary>
	/// Returns the shared field itself, so changes a caller makes to the array show up for every
	/// group row.
	/// </summary>
	public virtual javax.microedition.lcdui.Command[] getItemCommandsForMapGroups(){
		return ItemCommandsForMapGroups;
	}
	public virtual javax.microedition.lcdui.Command[] getCommandsForMap(pelvabex.map.descriptor.MapDescriptorBase map){
		// The atlas check runs before the type bit test, so a MapAtlasOpen gets the Apemap net
		// commands even when the TYPE_NET bit of mType is set.
		if(map is pelvabex.map.descriptor.MapAtlasOpen)
		{
			return commandComposer.getLanvoVoMapCommands();
		}
		
		// The TYPE_NET bit of mType selects the net map command set; any other map falls through to the local
		// map commands.
		if((map.mType&MapDescriptorBase.TYPE_NET)!=0)
		{
			return commandComposer.getNetMapCommands();
		}
		
		return commandComposer.getLocalMapCommands();
	}
	/// <summary>
	/// A node's own icon name takes precedence and is looked up in the list style. Otherwise the
	/// generic map dialog icon is chosen from whether the node has children, the two flags, and
	/// whether a newer version exists.
	/// </summary>
	public virtual javax.microedition.lcdui.Image getIcon(pelvabex.map.tree.MapTreeNode node,bool isValid,bool isOpened){
		string icon_name=node.getIconName();
		if(!shared.valderen.util.StringHelper.isNullOrEmpty(icon_name))
		{
			return pelvabex.util.Icons.getIcon(pelvabex.util.Icons.mIconStyleSet.ListsStyle,shared.valderen.util.IconState.Default,icon_name);
		}
		
		return pelvabex.util.Icons.getMapDialogIcon(node.mChilds.size()>0,isValid,isOpened,node.hasNewerVersion());
	}
	#region members
	public javax.microedition.lcdui.Command mBackCommand=pelvabex.gui.GuiMaster.BACK_CMD;
	public javax.microedition.lcdui.Command mSelCommand=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mSelect,javax.microedition.lcdui.Command.OK,2);
	public javax.microedition.lcdui.Command mReloadCommand=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdAktualisieren,javax.microedition.lcdui.Command.ITEM,3);
	public javax.microedition.lcdui.Command mDelCommand=new shared.valderen.microedition.lcdui.CommandDeleteItem(shared.valderen.lang.StringTable.mCmdKarteLoeschen);
	public javax.microedition.lcdui.Command mDelCommandCache=new shared.valderen.microedition.lcdui.CommandDeleteItem(shared.valderen.lang.StringTable.mCmdCacheLoeschen);
	public javax.microedition.lcdui.Command mAddMapToGroupCommand=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdAddToGroup,javax.microedition.lcdui.Command.ITEM,9);
	public javax.microedition.lcdui.Command mRemoveMapFromGroupCommand=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdRemoveFromGroup,javax.microedition.lcdui.Command.ITEM,10);
	public javax.microedition.lcdui.Command mDelGroupCommand=new shared.valderen.microedition.lcdui.CommandDeleteItem(shared.valderen.lang.StringTable.mCmdRemoveGroup);
	public javax.microedition.lcdui.Command mCmdMapScale=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdMapScale,javax.microedition.lcdui.Command.ITEM,11);
	public javax.microedition.lcdui.Command mCloseCommand=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdCloseMap,javax.microedition.lcdui.Command.SCREEN,7);
	public javax.microedition.lcdui.Command mAssignToShortcut=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdAsOpenMapShortcut,javax.microedition.lcdui.Command.SCREEN,8);
	public javax.microedition.lcdui.Command mCmdMapInfo=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mInformation,javax.microedition.lcdui.Command.ITEM,12);
	public javax.microedition.lcdui.Command mCmdMapVersion=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCurVersion,javax.microedition.lcdui.Command.ITEM,12);
	public javax.microedition.lcdui.Command mCmdMapKey=new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCmdMapKey,javax.microedition.lcdui.Command.ITEM,12);
	/// <summary>
	/// Filled in initMembers with only the group delete command.
	/// </summary>
	public javax.microedition.lcdui.Command[] ItemCommandsForMapGroups;
	public pelvabex.map.command.MapManagementDialogCommandComposer commandComposer;
	#endregion
	/// <summary>
	/// Attached by createListItem only to rows whose map has a newer version.
	/// </summary>
	public javax.microedition.lcdui.Command mIconTabbedCommand=new javax.microedition.lcdui.Command("Tabbed",javax.microedition.lcdui.Command.ITEM,0);
}
}
