namespace shared.valderen.services {
    /// <summary>
    /// One heart-rate device choice, identified by its name.
    /// </summary>
    public interface IHeartRateChoice {
        /** must be an unique name */
        string getName();
    }

}
