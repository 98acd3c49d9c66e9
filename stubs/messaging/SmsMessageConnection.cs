// Stands in for a phone's SMS (WMA) message connection, which a desktop computer does not have.
// Connector.open("sms://...") hands it out; messages can be made, but sending reports failure
// with an IOException the way the API does when the network cannot take a message, and no
// message ever arrives.
using java.io;

namespace javax.messaging
{
	public class SmsMessageConnection : MessageConnection
	{
		private readonly string mUrl;
		private MessageListener mListener;

		public SmsMessageConnection(string url)
		{
			mUrl = url;
		}

		/// <param name="type">TEXT_MESSAGE or BINARY_MESSAGE</param>
		/// <param name="address">"sms://number[:port]"; null takes the connection's own URL</param>
		public override Message newMessage(string type, string address)
		{
			if (TEXT_MESSAGE.Equals(type))
			{
				return new SmsTextMessage(address ?? mUrl);
			}
			if (BINARY_MESSAGE.Equals(type))
			{
				return new SmsBinaryMessage(address ?? mUrl);
			}
			throw new java.lang.IllegalArgumentException("message type " + type);
		}

		public override Message newMessage(string type)
		{
			return newMessage(type, null);
		}

		public override Message receive()
		{
			throw new IOException("no SMS service on this computer: nothing can be received on " + mUrl);
		}

		public override void send(Message msg)
		{
			throw new IOException("no SMS service on this computer: message to " + msg.getAddress() + " not sent");
		}

		public override void setMessageListener(MessageListener listener)
		{
			mListener = listener;
		}

		/// <summary>
		/// 0: the message cannot be sent here.
		/// </summary>
		public override int numberOfSegments(Message msg)
		{
			return 0;
		}

		public override void close()
		{
			mListener = null;
		}
	}
}
