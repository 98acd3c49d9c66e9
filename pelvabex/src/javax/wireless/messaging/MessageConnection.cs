/*
 * Abstract message connection: implementations create messages of a named type, with or without an
 * address, send them, hand them out through receive, tell a registered MessageListener about new
 * ones and count a message's segments.
 */
namespace javax.wireless.messaging
{
    using java.lang;

    /// <summary>
    /// Connection for sending and receiving messages; type is BINARY_MESSAGE or TEXT_MESSAGE.
    /// </summary>
    public abstract class MessageConnection : javax.microedition.io.Connection
    {
        /// <summary>
        /// These two strings are the values newMessage's type argument takes; MessageConnectionImpl
        /// holds the same two.
        /// </summary>
        public const string BINARY_MESSAGE = "binarymessage";
        public const string TEXT_MESSAGE = "textmessage";
        public abstract Message newMessage(string type, string address);
        public abstract Message newMessage(string type);
        public abstract Message receive();
        public abstract void send(Message msg);
        public abstract void setMessageListener(MessageListener listener);
        public abstract int numberOfSegments(Message msg);
        public abstract void close();
        
        protected MessageConnection() : base()
        {
        }
    }
}
