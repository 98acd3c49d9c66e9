/*
 * Holds two public static, non-constant int fields, SOFT1 and SOFT2, set to -6 and -7.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.gui;
using shared.valderen.mainmenu;
using shared.valderen.util;

namespace shared.valderen.gui {
    public class ICanvasLayerImpl 
    {
        public static int SOFT1 = -6;
        public static int SOFT2 = -7;
    }
}
