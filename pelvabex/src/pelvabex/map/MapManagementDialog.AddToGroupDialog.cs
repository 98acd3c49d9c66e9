/*
 * Group picker for a single map. It is built with the existing group names. When a group is
 * chosen, it records the map under that group in the owner's group tool and rebuilds the list.
 * Closing it switches the display to the layer canvas, not back to the map list.
 */
#region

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
        public class AddToGroupDialog : MapGroupDialog
        {
            private MapDescriptorBase map;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public AddToGroupDialog(shared.valderen.util.VectorNS<string> p0, MapDescriptorBase map, MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0)
            {
                this.map = map;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }
            
            public override void hide()
            {
                GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
            }
            
            public override void setGroup(string group)
            {
                // The map is keyed by getPrintName(false), the same key that the remove-from-group
                // command and checkValidItems use to look maps up.
                This_xx_MapManagementDialog_0.mMapGroups.addGroup(group, this.map.getPrintName(false));
                This_xx_MapManagementDialog_0.mThis.fill(true, false);
            }
        }
    }
}
