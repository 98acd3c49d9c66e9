/*
 * Messaging service that sends text messages, loads a contact list and takes an NMS root.
 */
using javax.messaging;
using javax.microedition.pim;

namespace shared.valderen.services {
    public interface INmsService : IService {
        void send(TextMessage message);

        void setNmsRoot(string root);

        ContactList loadContactList();

        void tryToInstall();
    }
}
