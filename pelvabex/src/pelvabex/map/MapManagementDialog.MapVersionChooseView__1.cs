/*
 * Version chooser for one atlas. When the user picks another version, it opens that version in the
 * owning dialog and then queues a local reload with no completion callback.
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
        public class MapVersionChooseView__1 : MapVersionChooseView
        {
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public MapVersionChooseView__1(MapAtlas p0, ExecutorId p1, MapManagementDialog This_xx_MapManagementDialog_0)
                : base(p0, p1)
            {
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }
            
            public override void onVersionChanged(MapAtlas newVersion)
            {
                // The open happens before the reload is queued. The reload's init can then reopen
                // whatever getOpenedMap reports after the rescan, which it does when the dialog is
                // embedded.
                This_xx_MapManagementDialog_0.openMap(newVersion);
                // false keeps the rescan local. null means nothing extra runs after the reload's
                // show step.
                This_xx_MapManagementDialog_0.realoadAsync(false, null);
            }
        }
    }
}
