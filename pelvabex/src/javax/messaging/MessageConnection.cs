using System;
using java.lang;
using java.io;
using javax.microedition.io;

namespace javax.messaging
{
    /// <summary>
    /// Message connection contract; the type constants are taken from MessageConnectionImpl so both
    /// classes share the same values.
    /// </summary>
    public abstract class MessageConnection : Connection
    {

        public const string BINARY_MESSAGE = MessageConnectionImpl.BINARY_MESSAGE;
        public const string TEXT_MESSAGE = MessageConnectionImpl.TEXT_MESSAGE;

        /// <summary>
        /// p0 is the message type, normally BINARY_MESSAGE or TEXT_MESSAGE.
        /// </summary>
        public abstract Message newMessage(System.String p0, string p1);
        public abstract Message newMessage(System.String p0);

        public abstract javax.messaging.Message receive();
        public abstract void send(javax.messaging.Message p0);
        public abstract void setMessageListener(javax.messaging.MessageListener p0);
        public abstract int numberOfSegments(javax.messaging.Message p0);

        public abstract  void close();
    }
}
