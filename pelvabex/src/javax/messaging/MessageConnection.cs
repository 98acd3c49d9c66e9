/*
 * Declares the abstract contract for a message connection: creating messages of a given type, with
 * or without an address, sending and receiving them, registering a listener, counting the segments
 * of a message, and closing. The two type constants reuse the values held in
 * MessageConnectionImpl, so both classes report the same strings.
 */
using System;
using java.lang;
using java.io;
using javax.microedition.io;

namespace javax.messaging
{
    public abstract class MessageConnection : Connection
    {

        public const string BINARY_MESSAGE = MessageConnectionImpl.BINARY_MESSAGE;
        public const string TEXT_MESSAGE = MessageConnectionImpl.TEXT_MESSAGE;

        /// <summary>
        /// type is the message type, normally BINARY_MESSAGE or TEXT_MESSAGE.
        /// </summary>
        public abstract Message newMessage(System.String type, string address);
        public abstract Message newMessage(System.String type);

        public abstract javax.messaging.Message receive();
        public abstract void send(javax.messaging.Message msg);
        public abstract void setMessageListener(javax.messaging.MessageListener listener);
        public abstract int numberOfSegments(javax.messaging.Message msg);

        public abstract  void close();
    }
}
