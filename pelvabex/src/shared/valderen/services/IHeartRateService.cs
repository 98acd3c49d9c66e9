namespace shared.valderen.services {
    /// <summary>
    /// Heart-rate device access: scanning, connecting and receiving samples.
    /// </summary>
    public interface IHeartRateService {

        /// <summary>
        /// Scans for devices; choices arrive through onHeartRateAddingChoice until timeout.
        /// </summary>
        void startScan(IHeartRateReceiver receiver, long timeout);

        /// <summary>
        /// restoredChoice comes from deserializeChoice, so a stored device can be reused.
        /// </summary>
        void startReceive(IHeartRateReceiver receiver, IHeartRateChoice restoredChoice, long timeout);

        void stopReceive();

        /** A name for the service to be displayed to the user */
        string getName();

        /// <summary>
        /// Returns false when the device cannot be reached within timeout.
        /// </summary>
        bool connectToDevice(IHeartRateChoice choice, long timeout);

        /** result string may be null, just as the choice or an empty string but not conatin a null string */
        string serializeChoice(IHeartRateChoice choice);

        /** paramter may be null or empty string, returns may be null */
        IHeartRateChoice deserializeChoice(string data);

        bool isActive();

        /** returns -1 if no choice was made, else return the current heart rate */
        int getCurrentHeartRate();
    }
}
