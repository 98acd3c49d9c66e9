/*
 * Fixed display options: orientation requests are ignored, and the display always reports sensor
 * mode and portrait orientation. Instance is the shared object.
 */
using shared.valderen.microedition.lcdui;
using javax.microedition.midlet;
namespace valderen.microedition.lcdui {
    public class DisplayOptions : DisplayOptionsBase {
        public static DisplayOptions Instance = new DisplayOptions();

        public override void setRequestedOrientationMode(MIDlet midlet, int mode) {
        }

        public override bool isDisplayInSensorMode(MIDlet midlet) {
            return true;
        }

        public override bool isDisplayInPortrait() {
            return true;
        }

    }
}
