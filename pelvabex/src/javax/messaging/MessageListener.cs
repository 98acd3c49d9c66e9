namespace javax.messaging
{
	/// <summary>
	/// Told when a message arrives on a connection; it then calls receive() on it.
	/// </summary>
	public interface MessageListener
	{
		void notifyIncomingMessage(MessageConnection conn);
	}
}
