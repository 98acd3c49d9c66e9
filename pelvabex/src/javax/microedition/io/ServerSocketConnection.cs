namespace javax.microedition.io
{
	/// <summary>
	/// A listening TCP port ("socket://:port").
	/// </summary>
	public interface ServerSocketConnection : Connection
	{
		/// <summary>
		/// Waits for the next client and returns its connection.
		/// </summary>
		StreamConnection acceptAndOpen();

		string getLocalAddress();

		int getLocalPort();
	}
}
