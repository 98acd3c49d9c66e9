/*
 * Limits zoom by license: the license manager's answer is read once at construction, and without
 * that license only zoom indices 0 and 1 are granted.
 */
namespace pelvabex.apps.common {
public class MapAnchorCheckerVollversion : pelvabex.apps.common.AMapAnchorChecker
{
public System.Boolean mVollversion;
public MapAnchorCheckerVollversion(pelvabex.license.ILicenseManager licMgr){
this.mVollversion = licMgr.isApemapLicense();
}
public override pelvabex.apps.common.PermissionState isMapAnchorValid(System.Boolean demoMode, shared.valderen.map.IMapDescriptor map, System.Int32 zoomlevelIdx, System.Int32 anchorx, System.Int32 anchory){
// E.g. zoom index 2 without the license gives NotGranted.
if (zoomlevelIdx > 1 && !this.mVollversion){
return pelvabex.apps.common.PermissionState.NotGranted;
}
return pelvabex.apps.common.PermissionState.Granted;
}
public override System.String getInfoText(){
return shared.valderen.lang.StringTable.mVollversionInfoZoom;
}
}
}
