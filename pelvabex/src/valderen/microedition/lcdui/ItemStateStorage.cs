/*
 * Stores and returns item state strings keyed by a state id.
 */
using pelvabex.util;


namespace valderen.microedition.lcdui {

	public interface ItemStateStorage {
		string getItemState(string stateId);
		void setItemState(string stateId, string state);
	}

}
