using java.lang;
using pelvabex.util;

namespace pelvabex.gps {
    /**
     * A GPS-Receiver connects a IGpsReader with a IGpsProtocolHandler.
     * The reader reads the data from some source (socket, stream etc)
     * while the protocol handler interprets the data.
     */
    public interface IGpsReceiver : IDbgComponent {
        /// <summary>
        /// The mode value is passed to the receiver and picks how it connects.
        /// </summary>
        void connect(int mode);

        void disconnect();

        bool isConnected();
    }
}
