// Stands in for a phone's SMS binary message object (WMA); see SmsMessageConnection.
namespace javax.messaging
{
	public class SmsBinaryMessage : BinaryMessage
	{
		private readonly string mAddress;
		private byte[] mData;

		public SmsBinaryMessage(string address)
		{
			mAddress = address;
		}

		public string getAddress()
		{
			return mAddress;
		}

		public byte[] getPayloadData()
		{
			return mData;
		}

		public void setPayloadData(byte[] data)
		{
			mData = data;
		}
	}
}
