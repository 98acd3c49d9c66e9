namespace shared.valderen.services {
    /// <summary>
    /// Receives heart-rate state changes, samples and device choices found while scanning.
    /// </summary>
    public interface IHeartRateReceiver {
        void onHeartRateStateChanged(int state, string errorInfo);

        /**
        * @param estTimestamp: estimated timestamp in milliseconds since 1.1.1970 of measurement. Might be inaccurate.
        */
        void onHeartRateSampleReceived(long estTimestamp, int heartRate);

        /// <summary>
        /// isLast true marks the end of the list of choices.
        /// </summary>
        void onHeartRateAddingChoice(IHeartRateChoice choice, bool isLast);
    }
}
