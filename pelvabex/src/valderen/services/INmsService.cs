/*
 * Service that sends a TextMessage, sets a root string, loads a ContactList and offers
 * tryToInstall.
 */
using pelvabex.util;
using javax.wireless.messaging;
using javax.microedition.pim;

namespace valderen.services {
	public interface INmsService: IService {
		void send (TextMessage message);
		void setNmsRoot(string root);
		ContactList loadContactList();
		void tryToInstall();
	}
}
