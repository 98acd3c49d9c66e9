/*
 * Caches one anchor checker for the current map and zoom level, building it through createChecker
 * and delegating each anchor query to it. The checker is rebuilt whenever the map reference or
 * zoom index changes, or after reset clears it.
 */
namespace pelvabex.apps.common {
public class PermissionsMapAnchorChecker : java.lang.ObjectJava
{
public shared.valderen.map.IMapDescriptor mMap;
public pelvabex.apps.common.AMapAnchorChecker mChecker;
public pelvabex.license.ILicenseManager mLicMgr;
/// <summary>
/// Holds -1 until the first checker is built.
/// </summary>
public System.Int32 mLastZoomlevelIdx;
public PermissionsMapAnchorChecker(pelvabex.license.ILicenseManager licMgr): base() {
initMembers();
this.mLicMgr = licMgr;
}
public virtual System.String getInfoText(){
if (this.mChecker != null){
return this.mChecker.getInfoText();
}
return "Keine Information!";
}
public virtual void reset(){
this.mChecker = null;
}
private void initMembers(){
this.mLastZoomlevelIdx = -1;
}
public virtual pelvabex.apps.common.PermissionState isMapAnchorBlocked(System.Boolean isDemoModeActive, shared.valderen.map.IMapDescriptor map, System.Int32 zoomlevelIdx, System.Int32 anchorx, System.Int32 anchory){
// If creation throws, the cached map and zoom stay unchanged so the next call retries, and this
// call returns NotGranted.
if (map != this.mMap|| this.mMap == null|| this.mChecker == null|| this.mLastZoomlevelIdx != zoomlevelIdx){
try{
this.mChecker = createChecker(this.mLicMgr, map);
this.mMap = map;
this.mLastZoomlevelIdx = zoomlevelIdx;
}
catch (System.Exception ee){
System.ExceptionEx.printStackTrace(ee);
shared.valderen.util.Log.logErrorNoUi("isMapAnchorValid.createChecker " + map);
return pelvabex.apps.common.PermissionState.NotGranted;
}
}
pelvabex.apps.common.PermissionState ret2 = this.mChecker.isMapAnchorValid(isDemoModeActive, map, zoomlevelIdx, anchorx, anchory);
return ret2;
}
public static pelvabex.apps.common.AMapAnchorChecker createChecker(pelvabex.license.ILicenseManager licMgr, shared.valderen.map.IMapDescriptor map){
// Commercial maps are checked first, so a map reporting both flags gets the commercial checker.
if (map.isCommercialMap()){
return new pelvabex.apps.common.MapAnchorCheckerCommercialMaps(licMgr, map);
}
else if (map.requiresApemapPro()){
return new pelvabex.apps.common.MapAnchorCheckerVollversion(licMgr);
}
else {
return new pelvabex.apps.common.MapAnchorCheckerFreeOnlineMaps();
}
}
}
}
