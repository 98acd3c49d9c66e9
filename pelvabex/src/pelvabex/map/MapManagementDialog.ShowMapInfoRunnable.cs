/*
 * Builds and shows the info box for one map. It starts from the map's own description. When the
 * atlas supplies header meta info, that info replaces the text and adds an icon and info link. A
 * failure while reading the header is logged without UI, and the box is still shown with whatever
 * had been set.
 */
#region

using System;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.map.descriptor;
using pelvabex.util;
using javax.microedition.lcdui;
using java.lang;
using Exception = System.Exception;
using Log = shared.valderen.util.Log;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class ShowMapInfoRunnable : Runnable
        {
            private MapDescriptorBase map;
            
            public ShowMapInfoRunnable(MapDescriptorBase map)
            {
                this.map = map;
            }
            
            public virtual void run()
            {
                // Precondition: the map must be a MapAtlas, because otherwise this cast throws
                // before any box appears.
                MapAtlas atlas = (MapAtlas) this.map;
                System.String txt = this.map.getMapDescription(true);
                System.String link = null;
                javax.microedition.lcdui.Image img = null;
                try
                {
                    IHeaderMetaInfo custom = atlas.getHeaderInfo();
                    if (custom != null)
                    {
                        txt = custom.getInfo();
                        // If getImage throws, txt is already replaced but img and link stay null.
                        // The box then shows the header text without icon or link.
                        img = custom.getIconData() != null ? shared.valderen.util.ImageUtil.getImage(custom.getIconData()) : null;
                        link = custom.getInfoUrl();
                    }
                }
                catch (System.Exception e)
                {
                    Log.logErrorNoUi("showMapInfo " + e.getMessage(), e);
                }
                pelvabex.gui.AlertBox.showInfoOk("Informationen zur Karte", txt, link, img);
            }
        }
    }
}
