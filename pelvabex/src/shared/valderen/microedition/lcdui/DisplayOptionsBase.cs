/*
 * Orientation contract: subclasses request portrait, landscape or sensor mode through the three
 * constants and report whether the display is in sensor mode or portrait.
 */
using java.lang;
using valderen.util;
using javax.microedition.midlet;

namespace shared.valderen.microedition.lcdui
{
    public abstract class DisplayOptionsBase : ObjectJava
    {
        public const int DISPLAY_MODE_PORTRAIT = 0;
        public const int DISPLAY_MODE_LANDSCAPE = 1;
        public const int DISPLAY_MODE_SENSOR = 2;
        
        public abstract void setRequestedOrientationMode(MIDlet midlet, int mode);
        public abstract bool isDisplayInSensorMode(MIDlet midlet);
        public abstract bool isDisplayInPortrait();
    }
}
