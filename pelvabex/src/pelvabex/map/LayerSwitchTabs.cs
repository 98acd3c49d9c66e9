/*
 * A tab controller with four tabs in order: maps, overlays, POI categories and view commands. On
 * Android the tab titles are dropped and the label is put into the icon; elsewhere a text title is
 * shown with an inverse icon. refreshState starts loading maps in the background and refreshes the
 * POI and command views at once. When loading ends, MapsInitializedRunnable checks the map items
 * and refreshes the overlay view.
 */
using shared;
using shared.valderen;
using shared.valderen.appcmd;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.geometry;
using shared.valderen.mapobject;
using shared.valderen.mapobject.gui;
using shared.valderen.util;
using shared.valderen.util.notification;
using pelvabex.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.maplayer;
using valderen.microedition.lcdui;
using valderen.platform;
namespace pelvabex.map{public class LayerSwitchTabs : valderen.microedition.lcdui.TabController{
public MapManagementDialog mMapManagementDialog ;
public PoiCategoriesView mPoiCategories ;
public AppCommandExecutionList mAppCommands ;
public MapLayerView mMapLayerView ;
public LayerSwitchTabs(MapManagementDialog map, PoiCategoriesView poiCategories, AppCommandExecutionList appCommands) {
mMapManagementDialog = map;
mPoiCategories = poiCategories;
mAppCommands = appCommands;
// OverlaysView is built here because it needs this controller to close the tabs.
mMapLayerView = new OverlaysView(this);
addTab(new TabPage(ifNotAndroid(StringTable.mLayerTabMaps), getIcon("map.svg", StringTable.mLayerTabMaps), map));
addTab(new TabPage(ifNotAndroid(StringTable.mLayerTabOverlays), getIcon("map_layers.svg", StringTable.mLayerTabOverlays), mMapLayerView));
addTab(new TabPage(ifNotAndroid(StringTable.mLayerTabPois), getIcon("wp.svg", StringTable.mLayerTabPois), poiCategories));
addTab(new TabPage(ifNotAndroid(StringTable.mLayerTabView), getIcon("settings3d.svg", StringTable.mLayerTabView), appCommands));
setBottomOffset(0);
setHeaderText(BuildInfo.getVersionsInfo());
}
/// <summary>
/// Returns null on Android, so the tab has no text title there.
/// </summary>
public virtual string ifNotAndroid(string text) {
if (!Platform.Instance.isAndroid()) {
return text;
}
return null;
}
public virtual javax.microedition.lcdui.Image getIcon(string iconName, string textE) {
// On Android the label text is drawn into the icon, so it is needed only there.
string text = Platform.Instance.isAndroid() ? textE : null;
return Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBox.withSize(getPreferredTabImageWidth(), getPreferredTabImageHeight()).withText(text), Platform.Instance.isAndroid() ? shared.valderen.util.IconState.Default : shared.valderen.util.IconState.DefaultInverse, iconName);
}
public class OverlaysView : MapLayerView{
private LayerSwitchTabs mTabs;
public OverlaysView(LayerSwitchTabs tabs) {
this.mTabs = tabs;
}
/// <summary>
/// Asking to download overlays closes the tabs at once through hide(true).
/// </summary>
public override void onDownloadOverlaysClicked() {
mTabs.hide(true);
}
}
public virtual void hideAnimatedInUiThread() {
// Queues hideAnimated through GuiMaster.callSerially instead of calling it directly on the current
// thread.
GuiMaster.callSerially(new HideRunnable("LayerSwitchDialog", this));
}
public class HideRunnable : ProtectedRunnable{
private LayerSwitchTabs mTabs;
public HideRunnable(string name, LayerSwitchTabs tabs) : base(name) {
this.mTabs = tabs;
}
public override void runProtected() {
mTabs.hideAnimated();
}
}
public virtual void refreshState(AppCommand[] appCommands, IMapLayerOptions options, VectorNS<java.lang.Integer> enabledCategories, bool poisEnabled) {
// Loading maps is asynchronous, so checking the map items and refreshing the overlays waits for
// MapsInitializedRunnable.
mMapManagementDialog.initMapsAsync(0, new MapsInitializedRunnable(this));
mPoiCategories.refreshState(enabledCategories, poisEnabled);
mAppCommands.refreshState(appCommands, options);
}
public class MapsInitializedRunnable : java.lang.Runnable{
private LayerSwitchTabs mTabs;
public MapsInitializedRunnable(LayerSwitchTabs tabs) {
this.mTabs = tabs;
}
public virtual void run() {
// Runs once the maps are loaded, so both steps see the loaded maps.
mTabs.mMapManagementDialog.checkValidItems();
mTabs.mMapLayerView.refreshState();
}
}
}}
