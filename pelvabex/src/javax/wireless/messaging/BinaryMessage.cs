namespace javax.wireless.messaging
{
	/// <summary>
	/// A message carrying bytes.
	/// </summary>
	public interface BinaryMessage : Message
	{
		byte[] getPayloadData();

		void setPayloadData(byte[] data);
	}
}
