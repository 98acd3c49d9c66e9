/*
 * Listener for the pre-scale choice box that commandAction builds. On the continue command it
 * queues a map close without hiding the dialog and stores the chosen scale index on the atlas.
 * After any command, including back, it switches the display to the layer canvas.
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
        public class PreScaleCommandListener : CommandListener
        {
            private MapDescriptorBase map;
            private ChoiceGroup scale;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            /// <summary>
            /// Holds the screen that was current when the listener was constructed, which is before
            /// AlertBox.showChoice replaces it.
            /// </summary>
            public Displayable prev;
            
            public PreScaleCommandListener(MapDescriptorBase map, ChoiceGroup scale, MapManagementDialog This_xx_MapManagementDialog_0)
            {
                this.map = map;
                this.scale = scale;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
                this.initMembers();
            }
            
            private void initMembers()
            {
                this.prev = GuiMaster.getDefaultDisplay().getCurrent();
            }
            
            public virtual void commandAction(Command c, Displayable d)
            {
                if (c == AlertBox.CONTINUING)
                {
                    // closeMap only queues a CloseMapTask, so setPreScale can run before lastMap
                    // has finished. Indexes 0, 1 and 2 match the x1, x2 and x4 entries appended in
                    // commandAction.
                    This_xx_MapManagementDialog_0.closeMap(false);
                    ((MapAtlas)this.map).setPreScale(scale.getSelectedIndex());
                }
                GuiMaster.getDefaultDisplay().setCurrent(GuiMaster.getInstance().mLayerCanvas);
            }
        }
    }
}
