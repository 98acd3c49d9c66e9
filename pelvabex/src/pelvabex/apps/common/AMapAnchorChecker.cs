/*
 * Base for map-anchor permission checks: subclasses decide a PermissionState for an anchor point
 * and supply matching explanatory text.
 */
namespace pelvabex.apps.common {
public abstract class AMapAnchorChecker : java.lang.ObjectJava
{
public abstract pelvabex.apps.common.PermissionState isMapAnchorValid(System.Boolean demoMode, shared.valderen.map.IMapDescriptor map, System.Int32 zoomlevelIdx, System.Int32 anchorx, System.Int32 anchory);
public abstract System.String getInfoText();
   public AMapAnchorChecker(): base() {}}
}
