/*
 * Supplies the shared library with desktop-side resources by forwarding each request to the
 * desktop application's singletons: icons, property storage, the MIDlet, the track pen size and
 * the data directories. The SMS, accelerometer, NMS, sound and mail hooks do nothing: they return
 * false, null or nothing at all. The version and vendor strings are fixed.
 */
using System;

namespace dradevex.gui
{
    class MyLibInitContext : shared.valderen.util.ILibInitContext
    {
        public javax.microedition.lcdui.Image getIcon(shared.valderen.util.IconStyle style, shared.valderen.util.IconState state, String icon)
        {
            return pelvabex.util.Icons.getIcon(style, state, icon);
        }

        public shared.valderen.util.IconStyleSet getIconStyleSet()
        {
            return pelvabex.util.Icons.mIconStyleSet;
        }

        public shared.valderen.microedition.lcdui.ItemStateStorage getItemStateStorage()
        {
            // The same PropertyManagerMe singleton serves as item state storage here and as the
            // property manager below.
            return pelvabex.util.PropertyManagerMe.getInstance();
        }

        public shared.valderen.util.IPropertyManager getPropertyManager()
        {
            return pelvabex.util.PropertyManagerMe.getInstance();
        }

        public javax.microedition.midlet.MIDlet getMidlet()
        {
            return pelvabex.apps.common.Application.getInstance().getMidlet();
        }

        public int getTrackPenSize()
        {
            return pelvabex.map.MapSymbols.TRACK_PEN_SIZE;
        }

        /// <summary>
        /// Returning false reports the message as not handled.
        /// </summary>
        public bool onSmsReceived(String address, String msg)
        {
            return false;
        }

        public void onAccelerometerSensorChanged()
        {
        }

        /// <summary>
        /// These three services return null, so this context provides no NMS, sound or mail
        /// service.
        /// </summary>
        public shared.valderen.services.INmsService getNmsService()
        {
            return null;
        }

        public shared.valderen.services.ISoundService getSoundService()
        {
            return null;
        }

        public shared.valderen.services.IMailService getMailService()
        {
            return null;
        }

        public String getApplicationDir()
        {
            // A null subpath asks for the application's own directory rather than a folder under
            // it.
            return pelvabex.apps.common.Application.getInstance().getDirectory(null);
        }

        public String getElevationsDir()
        {
            // Elevation data has two locations, one under "net" and one under "maps".
            return pelvabex.apps.common.Application.getInstance().getDirectory("net/elevations");
        }

        public String getElevationsDirPk()
        {
            return pelvabex.apps.common.Application.getInstance().getDirectory("maps/elevations");
        }

        public string getNetDir()
        {
            return pelvabex.apps.common.Application.getInstance().getDirectory("net");
        }

        public bool disableMenu()
        {
            return false;
        }

        public String getBuildVersion()
        {
            return "0.0";
        }

        public String getVendorString()
        {
            return "apemap Desktop";
        }

        public byte[] getDeviceId()
        {
            // The application key must be a KeyCreator, or this cast throws InvalidCastException.
            return ((shared.valderen.crypt.KeyCreator)pelvabex.apps.common.ApplicationKey.getApplicationKey()).getDeviceId(); 
        }
    }
}
