/*
 * Reads widget flags or overlay animation settings from any mode without the caller casting; a
 * mode of another kind, including null for popup, yields 0 or null.
 */
using shared.valderen.util;
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui
{
    public class VisualisationModeUtil : java.lang.ObjectJava
    {
        public static int getWidgetFlags(VisualisationMode mode)
        {
            if (mode is VisualisationMode.WidgetMode)
            {
                return ((VisualisationMode.WidgetMode)mode).getFlags();
            }
            return 0;
        }

        public static AnimationParameters getAnimationParameters(VisualisationMode mode)
        {
            if (mode is VisualisationMode.OverlayMode)
            {
                return ((VisualisationMode.OverlayMode)mode).getAnimationsParameter();
            }
            return null;
        }
    }
}
