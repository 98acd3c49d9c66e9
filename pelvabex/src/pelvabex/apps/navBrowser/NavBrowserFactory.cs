/*
 * Provides a static factory for a map layer; as written it returns null for every GUI layer and
 * close callback it is given.
 */
using pelvabex.gui.widget;
using pelvabex.map;
using IDisplayOutput = valderen.gui.display.IDisplayOutput;
using Profile = valderen.io.Profile;
using VtmMapViewGUI = valderen.map.vtm.VtmMapViewGUI;


namespace pelvabex.apps.navBrowser
{
    public class NavBrowserFactory : java.lang.ObjectJava
    {
        public static IMapLayer createMapLayerVtm(GuiLayer gui, java.lang.Runnable closeTrack)
        {
            return null;
        }
    }
}
