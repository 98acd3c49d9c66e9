/*
 * Holds two string constants naming binary and text message kinds; instances carry no state.
 */
namespace javax.wireless.messaging
{
    using java.lang;

    public class MessageConnectionImpl
    {
        public const string BINARY_MESSAGE = "binarymessage";
        public const string TEXT_MESSAGE = "textmessage";
        public MessageConnectionImpl()
        {
        }
    }
}
