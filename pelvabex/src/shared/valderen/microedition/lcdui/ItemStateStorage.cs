using java.lang;

namespace shared.valderen.microedition.lcdui {

    /// <summary>
    /// Stores item state as strings keyed by state id.
    /// </summary>
    public interface ItemStateStorage {
        /** return null if there is no such state available */
        string getItemState(string stateId);

        /// <summary>
        /// Stores the state under stateId so it can be read back with getItemState.
        /// </summary>
        void setItemState(string stateId, string state);
    }
}
