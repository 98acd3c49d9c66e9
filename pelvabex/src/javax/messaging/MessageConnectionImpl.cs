/*
 * Holds the string values of the binary and text message type constants that MessageConnection
 * re-exports.
 */
using java.lang;
using java.io;
using javax.microedition.io;

namespace javax.messaging
{
    public class MessageConnectionImpl
    {
        public const string BINARY_MESSAGE = "binarymessage";
        public const string TEXT_MESSAGE = "textmessage";
    }
}
