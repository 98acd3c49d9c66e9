/*
 * Factory ignores its context and returns a new instance each call; close does nothing.
 */
using java.lang;
using shared.valderen.microedition.io;
using shared.valderen.util;

namespace platform.services {
    public class ClientService : ICloseable {
        public static ClientService createClientService(object context) {
            return new ClientService();
        }

        public void close() {
        }
    }
}
