/*
 * Offers a map-layer factory whose createMapLayerVtm returns null whatever its arguments, so
 * callers receive no layer.
 */
using java.lang;
using shared.valderen.track;
using shared.valderen.util;
using pelvabex.gui;
using pelvabex.map;
using shared.valderen.microedition.lcdui;
using shared.valderen.microedition.location;
using shared.valderen.location;

namespace platform.apps {
    public class NavBrowserFactory {
        public static IMapLayer createMapLayerVtm(GuiLayer gui, java.lang.Runnable closeTrack) {
            return null;
        }
    }
}
