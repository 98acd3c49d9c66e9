// Stands in for a phone's SMS text message object (WMA); see SmsMessageConnection.
namespace javax.messaging
{
	public class SmsTextMessage : TextMessage
	{
		private readonly string mAddress;
		private string mText;

		public SmsTextMessage(string address)
		{
			mAddress = address;
		}

		public string getAddress()
		{
			return mAddress;
		}

		public string getPayloadText()
		{
			return mText;
		}

		public void setPayloadText(string data)
		{
			mText = data;
		}
	}
}
