namespace javax.wireless.messaging
{
	/// <summary>
	/// A message carrying text.
	/// </summary>
	public interface TextMessage : Message
	{
		string getPayloadText();

		void setPayloadText(string data);
	}
}
