using javax.microedition.midlet;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.services;


namespace shared.valderen.util {
    /// <summary>
    /// Platform context that gives the library icons, storage, services and directories.
    /// </summary>
    public interface ILibInitContext {
        Image getIcon(IconStyle style, IconState state, string icon);

        IconStyleSet getIconStyleSet();

        ItemStateStorage getItemStateStorage();

        IPropertyManager getPropertyManager();

        MIDlet getMidlet();

        /// <summary>
        /// Pen size used to draw tracks.
        /// </summary>
        int getTrackPenSize();

        /// <summary>
        /// Return value tells whether the message was handled.
        /// </summary>
        bool onSmsReceived(string address, string msg);

        void onAccelerometerSensorChanged();

        INmsService getNmsService();

        ISoundService getSoundService();

        IMailService getMailService();

        string getApplicationDir();

        /** read-only directory, where RO elevationdata is cached */
        string getElevationsDir();

        /** read-only directory, where RO elevationdata is cached encrypted*/
        string getElevationsDirPk();

        /// <summary>
        /// Directory for network data.
        /// </summary>
        string getNetDir();

        /** @return true - if no menu should be displayed/created */
        bool disableMenu();

        string getBuildVersion();

        string getVendorString();

        /// <summary>
        /// Device id as raw bytes.
        /// </summary>
        byte[] getDeviceId();
    }
}
