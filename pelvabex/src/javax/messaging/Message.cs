namespace javax.messaging
{
	/// <summary>
	/// A short message (SMS): its address is the other side's "sms://number[:port]".
	/// </summary>
	public interface Message
	{
		string getAddress();
	}
}
