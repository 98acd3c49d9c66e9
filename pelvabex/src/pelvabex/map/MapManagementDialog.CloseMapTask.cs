/*
 * Task that closes the current map. init hands the closing to the owner's abstract lastMap. show
 * hides the owning dialog only when the task was built with hide set, so the caller decides
 * whether the list stays visible.
 */
#region

using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.gui;
using pelvabex.map.descriptor;
using pelvabex.map.tree;
using pelvabex.util;
using javax.microedition.lcdui;
using java.lang;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class CloseMapTask : UITask
        {
            private bool hide;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public CloseMapTask(bool hide, MapManagementDialog This_xx_MapManagementDialog_0)
            {
                this.hide = hide;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }

            /// <summary>
            /// p0 goes unchanged to the UITask base constructor.
            /// </summary>
            public CloseMapTask(bool p0, bool hide, MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0)
            {
                this.hide = hide;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }

            public override void init()
            {
                This_xx_MapManagementDialog_0.lastMap();
            }
            
            public override void show()
            {
                // closeMap passes true from the close command. The pre-scale listener passes false
                // because it switches the display itself.
                if (this.hide)
                    This_xx_MapManagementDialog_0.hide();
            }
        }
    }
}
