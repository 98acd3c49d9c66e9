namespace shared.valderen.services {
    /** the receiver receives this callback if the user has made a choice of the service to use. */
    public interface IHeartRateDeviceChooserListener {
        /// <summary>
        /// Tells which service and device the user chose.
        /// </summary>
        void onHeartRateDeviceSelected(IHeartRateService service, IHeartRateChoice choice);
    }

}
