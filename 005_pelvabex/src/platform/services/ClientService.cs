using java.lang;
using shared.valderen.app;
using shared.valderen.microedition.io;
using shared.valderen.microedition.io.msg;
using shared.valderen.util;
using pelvabex.io.network;

namespace platform.services {
    /// <summary>
    /// Client service placeholder with nothing to release on close.
    /// </summary>
    public class ClientService : ICloseable {
        /// <summary>
        /// The context argument is ignored.
        /// </summary>
        public static ClientService createClientService(object context) {
            return new ClientService();
        }

        public void close() {
        }
    }
}
