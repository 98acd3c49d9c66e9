/*
 * Hooks that tie the generic map deleter to this dialog. Before deletion, the dialog hides and the
 * subclass releases the map. After a full delete, the installed maps are rescanned, the new maps
 * hash is stored and related maps are relinked; the current map is then reopened when the dialog
 * is embedded. After a successful UI phase, the list is rebuilt and its icons refreshed.
 * createMapDeleter builds it in Delete or ClearCache mode.
 */
#region

using System;
using shared.valderen.crypt;
using shared.valderen.lang;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.license;
using pelvabex.map.descriptor;
using pelvabex.map.tree;
using pelvabex.nms;
using pelvabex.util;
using javax.microedition.lcdui;
using java.lang;
using java.util;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class MapDeleterUi__1 : MapDeleterUi
        {
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public MapDeleterUi__1(FileOrMap p0
                , DeleteMode p1
                , System.Object p2
                , MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0, p1, p2)
            {
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }
            
            public override void beforeDeleteMapUi(FileOrMap map)
            {
                base.beforeDeleteMapUi(map);
                This_xx_MapManagementDialog_0.hide();
            }
            
            public override void beforeDeleteMap(FileOrMap map)
            {
                This_xx_MapManagementDialog_0.prepareDeleteMap(map.getMap());
            }
            
            public override void afterDeleteMap(FileOrMap map)
            {
                // Only a real delete changes which maps exist. Clearing a cache leaves mGpsMaps
                // and the stored hash untouched.
                if (this.getMode() == DeleteMode.Delete)
                {
                    StringBuffer faultyDescriptors = new StringBuffer();
                    This_xx_MapManagementDialog_0.mGpsMaps = MapAtlas.getMaps(7, faultyDescriptors);
                    // Storing the new hash here lets the next initMaps see no difference and take
                    // its quick path instead of queuing a reload.
                    PropertyManagerMe.getInstance().setProperty(PROPERTY_MAPS_HASH, MapAtlas.getMapsHash() + "");
                    This_xx_MapManagementDialog_0.initRelatedMaps(This_xx_MapManagementDialog_0.mGpsMaps);
                    // The throw comes after mGpsMaps, the hash and the related maps are already
                    // updated. It skips the reopen and the subclass afterDeleteMap that follow.
                    if (faultyDescriptors.Length() > 0)
                    {
                        throw new System.Exception(StringTable.mMapInvalidDescriptors + " " + faultyDescriptors.ToString());
                    }
                }
                if (!This_xx_MapManagementDialog_0.mDisplayAsDialog)
                {
                    if (This_xx_MapManagementDialog_0.getOpenedMap() != null)
                    {
                        This_xx_MapManagementDialog_0.openMap(This_xx_MapManagementDialog_0.getOpenedMap());
                    }
                }
                This_xx_MapManagementDialog_0.mThis.afterDeleteMap(map.getMap());
            }

            public override void afterDeleteMapUi(bool success)
            {
                base.afterDeleteMapUi(success);
                // success comes from the base deleter. On a failed run, or a cache-only run, the
                // list is left as it was.
                if (success && this.getMode() == DeleteMode.Delete)
                {
                    This_xx_MapManagementDialog_0.fill(true, false);
                    This_xx_MapManagementDialog_0.checkValidItems();
                }
            }
        }
    }
}
