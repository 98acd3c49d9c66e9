/*
 * Grants map anchors lying inside licensed areas, whose bounding boxes are projected to map pixel
 * rectangles once at construction. isMapAnchorValid tests these rectangles first, then falls back
 * to zoom-level and demo-mode rules driven by two flags read from the map. getInfoText builds its
 * message from the rectangles' product names.
 */
namespace pelvabex.apps.common {
public class MapAnchorCheckerCommercialMaps : pelvabex.apps.common.AMapAnchorChecker
{
/// <summary>
/// One rectangle per license found for the map's content id; empty when no licenses are found.
/// </summary>
public pelvabex.apps.common.MapAnchorCheckerCommercialMaps.Rectangle[] Rectangles;
public System.Boolean mDemoModeDisabled;
public System.Boolean mShouldBlockOverviewMapLevels;
public MapAnchorCheckerCommercialMaps(pelvabex.license.ILicenseManager licMgr, shared.valderen.map.IMapDescriptor map): base() {
if (map != null){
this.mDemoModeDisabled = map.shouldDisableDemoMode();
this.mShouldBlockOverviewMapLevels = map.shouldBlockOverviewMapLevels();
}
shared.valderen.license.ILicense[] lics = licMgr.findLicenseMulti(map.getContentId().mContentId);
if (lics != null){
this.Rectangles = new Rectangle[lics.Length];
for(System.Int32 i = 0;i < lics.Length; i++) {
shared.valderen.license.ILicense l = lics[i];
shared.valderen.location.BoundingBox bb = l.getBoundingBox();
if (bb == null){
// A license without a bounding box replaces the whole array with one unbounded rectangle, dropping
// rectangles built for earlier licenses.
this.Rectangles = new Rectangle[]{new Rectangle(0, 0, 2000000000, 2000000000, pelvabex.license.product.ProductManager.me().getProductForLicense(l).mName)};
return;
}
// Raises the top latitude and lowers the bottom latitude by this amount, widening the box before
// projection.
System.Double tolerance = 0.23;
shared.valderen.location.Coordinate tl = new shared.valderen.location.Coordinate(bb.getTopLeft().getLatitude() + tolerance, bb.getTopLeft().getLongitude(), 0f);
shared.valderen.location.Coordinate br = new shared.valderen.location.Coordinate(bb.getBottomRight().getLatitude() - tolerance, bb.getBottomRight().getLongitude(), 0f);
System.Int32[] ptl = map.toXyPoint(tl, null);
System.Int32[] pbr = map.toXyPoint(br, null);
// Reversed projected corners set both maxima to 2000000000, leaving the rectangle open to the
// right and downward.
if (pbr[0] < ptl[0] || pbr[1] < ptl[1]){
pbr[0] = 2000000000;
pbr[1] = 2000000000;
}
this.Rectangles[i] = new Rectangle(ptl[0], ptl[1], pbr[0], pbr[1], pelvabex.license.product.ProductManager.me().getProductForLicense(l).mName);
}
return;
}
this.Rectangles = new Rectangle[]{};
}
public override pelvabex.apps.common.PermissionState isMapAnchorValid(System.Boolean demoMode, shared.valderen.map.IMapDescriptor map, System.Int32 zoomlevelIdx, System.Int32 anchorx, System.Int32 anchory){
for(System.Int32 i = 0;i < this.Rectangles.Length; i++) {
pelvabex.apps.common.MapAnchorCheckerCommercialMaps.Rectangle r = this.Rectangles[i];
// Bounds are inclusive: with rectangle (0,0,10,10), anchors (0,0) and (10,10) both pass.
if (r.mMinX <= anchorx && anchorx <= r.mMaxX && r.mMinY <= anchory && anchory <= r.mMaxY){
return pelvabex.apps.common.PermissionState.Granted;
}
}
// E.g. outside all rectangles at zoom 3, demo mode gives TemporaryGranted unless demo is disabled
// for the map, otherwise NotGranted.
if (zoomlevelIdx >= 4 && !this.mShouldBlockOverviewMapLevels){
return pelvabex.apps.common.PermissionState.Granted;
}
if (demoMode && !this.mDemoModeDisabled){
return pelvabex.apps.common.PermissionState.TemporaryGranted;
}
return pelvabex.apps.common.PermissionState.NotGranted;
}
public override System.String getInfoText(){
System.String i = shared.valderen.lang.StringTable.mMissingMapLicense;
if (this.Rectangles.Length > 0){
if (this.Rectangles.Length == 1){
i = shared.valderen.lang.StringTable.mOutOfValidArea;
}
else {
i = shared.valderen.lang.StringTable.mOutOfValidAreaPl;
}
// Product names are appended with no separator.
for(System.Int32 j = 0;j < this.Rectangles.Length; j++) {
i += this.Rectangles[j].mProductName;
}
}
return i;
}
public class Rectangle : java.lang.ObjectJava
{
public System.Int32 mMinX;
public System.Int32 mMinY;
public System.Int32 mMaxX;
public System.Int32 mMaxY;
public System.String mProductName;
public Rectangle(System.Int32 minx, System.Int32 miny, System.Int32 maxx, System.Int32 maxy, System.String name): base() {
this.mMinX = minx;
this.mMinY = miny;
this.mMaxX = maxx;
this.mMaxY = maxy;
this.mProductName = name;
}
}
}
}
