namespace shared.valderen.microedition.location {
    /// <summary>
    /// Location provider extension for sensors and GPS permissions.
    /// </summary>
    public interface ILocationProviderEx {
        bool enableMagnetic(bool en); // for compass

        /** pressure (Altitude) sensor of the hardware/android */
        bool enablePressure(bool en);

        /// <summary>
        /// Check before enablePressure.
        /// </summary>
        bool hasPressure();

        /// <summary>
        /// True when GPS is switched on in the system settings.
        /// </summary>
        bool isGpsEnabledSystem();

        /// <summary>
        /// True when this app may use GPS; the system setting can be on while this is false.
        /// </summary>
        bool isGpsAllowedForApp();

        /** but not at high frequency (e.g. for background LocationTraces) */
        bool isGpsAllowedInBackground();

        /// <summary>
        /// True when GPS has reported an error.
        /// </summary>
        bool hasGpsError();
    }
}
