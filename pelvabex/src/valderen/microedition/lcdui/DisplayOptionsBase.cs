/*
 * Abstract base for platform code that sets and queries display orientation for a MIDlet. The
 * DISPLAY_MODE constants name portrait, landscape and sensor as 0, 1 and 2.
 */
using javax.microedition.midlet;

namespace valderen.microedition.lcdui
{
    public abstract class DisplayOptionsBase : java.lang.ObjectJava
    {
	public const int DISPLAY_MODE_PORTRAIT = 0;
	public const int DISPLAY_MODE_LANDSCAPE = 1;
	public const int DISPLAY_MODE_SENSOR = 2;

	public abstract void setRequestedOrientationMode(MIDlet midlet, int mode);
	public abstract bool isDisplayInSensorMode(MIDlet midlet);
	public abstract bool isDisplayInPortrait();

	public DisplayOptionsBase()
	{
	}
    }

}
