/*
 * Decides whether a map position may be shown, and returns the explanation text to display when it
 * may not. PermissionsMapAnchorChecker caches one AMapAnchorChecker per map reference and zoom
 * level index and hands each query to it. createChecker picks the variant: per-license pixel
 * rectangles for content-id maps, a zoom limit tied to the Apemap license for maps that need
 * Apemap Pro, and unconditional permission otherwise. For the commercial variant, getInfoText
 * depends on state set by the most recent isMapAnchorValid call, so the two must be called in that
 * order.
 */
using System;
using shared.valderen.map;
using shared.valderen.util;
using shared.valderen.location;
using shared.valderen.license;
using pelvabex.apps.common;
using pelvabex.license;
using pelvabex.license.product;
using shared.valderen.lang;

namespace pelvabex.apps.permission
{
    public class PermissionsMapAnchorChecker : java.lang.ObjectJava
    {
        public IMapDescriptor mMap = null;
        public AMapAnchorChecker mChecker = null;
        public ILicenseManager mLicMgr = null;

        /// <summary>
        /// Starts at -1 so it matches no real index; mChecker being null already forces the first
        /// build.
        /// </summary>
        public int mLastZoomlevelIdx;

        public PermissionsMapAnchorChecker(ILicenseManager licMgr)
        {
            initMembers();
            mLicMgr = licMgr;
        }

        /// <summary>
        /// Returns the fixed fallback text only while no checker exists, i.e. before the first
        /// query or after reset().
        /// </summary>
        public virtual String getInfoText()
        {
            if (mChecker != null)
            {
                return mChecker.getInfoText();
            }
            return "Keine Information!";
        }

        /// <summary>
        /// Dropping the checker makes the next isMapAnchorBlocked call rebuild it, which picks up
        /// license changes made since the last build.
        /// </summary>
        public virtual void reset()
        {
            mChecker = null;
        }


        private void initMembers()
        {
            mLastZoomlevelIdx = -1;
        }

        /// <summary>
        /// A new checker is built when the map reference differs, none is cached, or the zoom index
        /// changed. A commercial checker captures license and map state when it is constructed, so
        /// reusing it across maps would test anchors against the wrong rectangles.
        /// </summary>
        public virtual PermissionState isMapAnchorBlocked(bool isDemoModeActive, IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory)
        {
            if (mMap != map || mMap == null || mChecker == null || mLastZoomlevelIdx != zoomlevelIdx)
            {
                try
                {
                    mChecker = createChecker(mLicMgr, map);
                    mMap = map;
                    mLastZoomlevelIdx = zoomlevelIdx;
                }
                catch (System.Exception e)
                {
                    System.ExceptionEx.printStackTrace(e);
                    Log.logErrorNoUi("isMapAnchorValid.createChecker " + map);

                    // mMap and mLastZoomlevelIdx are left unchanged on failure, so the condition
                    // above stays true and the next call tries to build the checker again.
                    return PermissionState.NotGranted;
                }
            }
            return mChecker.isMapAnchorValid(isDemoModeActive, map, zoomlevelIdx, anchorx, anchory);
        }

        /// <summary>
        /// Content-id maps are tested first, so such a map gets the rectangle checker even if it
        /// also requires Apemap Pro.
        /// </summary>
        public static AMapAnchorChecker createChecker(ILicenseManager licMgr, IMapDescriptor map)
        {
            if (map.isContentIdMap())
            {
                return new MapAnchorCheckerCommercialMaps(licMgr, map);
            }
            else
            {
                if (map.requiresApemapPro(null))
                {
                    return new MapAnchorCheckerVollversion(licMgr);
                }
                else
                {
                    return new MapAnchorCheckerFreeOnlineMaps();
                }
            }
        }
    }

    #region ***** MapAnchorChecker ******/

    public abstract class AMapAnchorChecker : java.lang.ObjectJava
    {
        public abstract PermissionState isMapAnchorValid(bool demoMode, IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory);

        public abstract String getInfoText();
    };

    /// <summary>
    /// Builds one pixel rectangle per license found for the map's content id, then grants an anchor
    /// that falls inside any of them, unless Apemap Pro is also required but missing.
    /// </summary>
    public class MapAnchorCheckerCommercialMaps : AMapAnchorChecker
    {
        public Rectangle[] Rectangles;
        public bool mDemoModeDisabled;
        public bool mShouldBlockOverviewMapLevels;
        /// <summary>
        /// True only when the map requires Apemap Pro and the license manager reports no Apemap
        /// license; requiresApemapPro may append related map names to relatedMapsInfo for
        /// getInfoText.
        /// </summary>
        public bool mApemapProMissing;
        public java.lang.StringBuilder relatedMapsInfo;
        /// <summary>
        /// Written by every isMapAnchorValid call and read by getInfoText, so the info text
        /// describes the last anchor tested.
        /// </summary>
        public bool mapLicenseIsOk;


        void initMembers()
        {
            relatedMapsInfo = new java.lang.StringBuilder();
        }

        public class Rectangle : java.lang.ObjectJava
        {
            public int mMinX, mMinY, mMaxX, mMaxY;
            public String mProductName;
            public Rectangle(int minx, int miny, int maxx, int maxy, String name)
            {
                mMinX = minx; mMinY = miny; mMaxX = maxx; mMaxY = maxy;
                mProductName = name;
            }

        }

        public MapAnchorCheckerCommercialMaps(ILicenseManager licMgr, IMapDescriptor map)
        {
            initMembers();
            mApemapProMissing = map.requiresApemapPro(relatedMapsInfo) && licMgr.isApemapLicense() == false;

            if (map != null)
            {
                mDemoModeDisabled = map.shouldDisableDemoMode();
                mShouldBlockOverviewMapLevels = map.shouldBlockOverviewMapLevels();
            }

            // A null result gives an empty rectangle array, so anchors can then pass only through
            // the zoom or demo rules.
            ILicense[] licences = licMgr.findLicenseMulti(map.getContentId().mContentId);
            if (licences != null)
            {
                this.Rectangles = new Rectangle[licences.Length];

                for (int i = 0; i < licences.Length; ++i)
                {
                    ILicense license = licences[i];

                    BoundingBox bb = license.getBoundingBox();
                    if (bb == null)
                    {
                        // open road maps = unbounded license
                        this.Rectangles = new Rectangle[] { new Rectangle(0, 0, 2000000000, 2000000000, this.getProductName(license)) };
                        // A single license without a bounding box replaces every rectangle built
                        // so far and ends the loop, so all later licenses are skipped.
                        return;
                    }


                    //creating a bounding box correction for approx. 20km in gps lat/lon values
                    double latcorrection = 0.230;

                    // Raising the top-left latitude and lowering the bottom-right latitude by
                    // 0.230 widens the box north and south only; longitudes stay unchanged.
                    Coordinate topleft = new Coordinate(bb.getTopLeft().getLatitude() + latcorrection, bb.getTopLeft().getLongitude(), 0);
                    Coordinate bottomright = new Coordinate(bb.getBottomRight().getLatitude() - latcorrection, bb.getBottomRight().getLongitude(), 0);


                    // toXyPoint turns the widened corners into the map's pixel grid, where a
                    // larger y lies further south, so top-left should give the smaller x and y.
                    int[] topleftRast = map.toXyPoint(topleft, null);
                    int[] bottomrightRast = map.toXyPoint(bottomright, null);

                    //automatic correction if license bounding box is too small, we give back an unbounded rectangle -> 
                    //           e.q. Korea licenses have a really small area in the apemaps
                    if (bottomrightRast[0] < topleftRast[0] || bottomrightRast[1] < topleftRast[1])
                    {
                        bottomrightRast[0] = 2000000000;
                        bottomrightRast[1] = 2000000000;
                    }

                    // The product name is stored with each rectangle so getInfoText can list the
                    // areas the user is licensed for.
                    this.Rectangles[i] = new Rectangle(topleftRast[0], topleftRast[1], bottomrightRast[0], bottomrightRast[1], this.getProductName(license));
                }
            }
            else
            {
                this.Rectangles = new Rectangle[0];
            }
        }

        /// <summary>
        /// Falls back to a fixed placeholder when no product matches the license.
        /// </summary>
        public virtual String getProductName(ILicense license)
        {
            Product p = ProductManager.me().getProductForLicense(license);
            if (p != null)
            {
                return p.mName;
            }
            return "No-Name";
        }
        /// <summary>
        /// Bounds are inclusive: with rectangle (10,10)-(20,20), anchor (20,10) is inside. A match
        /// while Apemap Pro is missing still records the license as fine, then falls through to the
        /// zoom and demo checks.
        /// </summary>
        public override PermissionState isMapAnchorValid(bool demoMode, IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory)
        {
            this.mapLicenseIsOk = false;

            for (int i = 0; i < Rectangles.Length; ++i)
            {
                Rectangle r = this.Rectangles[i];

                if (r.mMinX <= anchorx && anchorx <= r.mMaxX && r.mMinY <= anchory && anchory <= r.mMaxY)
                {
                    this.mapLicenseIsOk = true;
                    if (this.mApemapProMissing)
                    {
                        break;
                    }
                    return PermissionState.Granted;
                }
            }

            //checking for overview maps = down zoom level min 4
            if (mShouldBlockOverviewMapLevels == false && zoomlevelIdx >= 4)
            {
                // Example: with blocking off, zoomlevelIdx 4 is granted even for an anchor outside
                // every rectangle, while index 3 continues to the demo check.
                return PermissionState.Granted;
            }

            // Demo mode yields only a temporary grant, and not at all for maps that disable demo
            // mode.
            if (demoMode && mDemoModeDisabled == false)
            {
                return PermissionState.TemporaryGranted;
            }
            else
            {
                return PermissionState.NotGranted;
            }

        }

        /// <summary>
        /// Returns an empty string when the last anchor matched a license and Apemap Pro is not
        /// missing.
        /// </summary>
        public override String getInfoText()
        {
            String reason = "";

            if (this.mapLicenseIsOk == false)
            {
                reason = StringTable.mMissingMapLicense;
                // With no rectangles the generic missing-license text remains; otherwise the
                // singular or plural out-of-area text is followed by each product name on its own
                // line.
                if (this.Rectangles.Length != 0)
                {
                    if (this.Rectangles.Length == 1)
                    {
                        reason = StringTable.mOutOfValidArea;
                    }
                    else
                    {
                        reason = StringTable.mOutOfValidAreaPl;
                    }

                    for (int i = 0; i < this.Rectangles.Length; ++i)
                    {
                        if (i > 0)
                        {
                            reason += "\n";
                        }
                        reason += this.Rectangles[i].mProductName;
                    }
                }
            }

            // A blank line separates this part from any license text before it; the related-maps
            // message is used only when requiresApemapPro wrote names into relatedMapsInfo.
            if (this.mApemapProMissing)
            {
                if (reason.Length > 0)
                {
                    reason += "\n\n";
                }

                if (this.relatedMapsInfo != null && this.relatedMapsInfo.Length() > 0)
                {
                    reason += StringHelper.replaceVariables(StringTable.mOfflineNeededForRelatedMaps, this.relatedMapsInfo.ToString());
                }
                else
                {
                    reason += StringTable.mVollversionInfoZoom;
                }
            }

            return reason;
        }
    };

    public class MapAnchorCheckerFreeOnlineMaps : AMapAnchorChecker
    {
        public override PermissionState isMapAnchorValid(bool demoMode, IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory)
        {
            return PermissionState.Granted;
        }

        public override String getInfoText()
        {
            return "";
        }
    };

    public class MapAnchorCheckerVollversion : AMapAnchorChecker
    {
        public bool mVollversion;

        public MapAnchorCheckerVollversion(ILicenseManager licMgr)
        {
            mVollversion = licMgr.isApemapLicense();
        }
        public override PermissionState isMapAnchorValid(bool demoMode, IMapDescriptor map, int zoomlevelIdx, int anchorx, int anchory)
        {
            // Zoom indices 0 and 1 are always granted; from index 2 upward the Apemap license read
            // at construction decides.
            if (zoomlevelIdx > 1)
            {
                if (this.mVollversion == false)
                {
                    return PermissionState.NotGranted;
                }
            }

            return PermissionState.Granted;
        }

        public override String getInfoText()
        {
            return StringTable.mVollversionInfoZoom;
        }
    };

    #endregion
}
