/*
 * Grants every anchor unconditionally with empty info text; createChecker uses it when neither map
 * flag applies.
 */
namespace pelvabex.apps.common {
public class MapAnchorCheckerFreeOnlineMaps : pelvabex.apps.common.AMapAnchorChecker
{
public override pelvabex.apps.common.PermissionState isMapAnchorValid(System.Boolean demoMode, shared.valderen.map.IMapDescriptor map, System.Int32 zoomlevelIdx, System.Int32 anchorx, System.Int32 anchory){
return pelvabex.apps.common.PermissionState.Granted;
}
public override System.String getInfoText(){
return "";
}
public MapAnchorCheckerFreeOnlineMaps(): base() {}}
}
