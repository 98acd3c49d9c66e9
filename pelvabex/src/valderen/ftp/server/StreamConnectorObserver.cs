namespace valderen.ftp.server
{
	/// <summary>
	/// Told about each piece of data a transfer has moved.
	/// </summary>
	public interface StreamConnectorObserver
	{
		void dataTransferred(int sz);
	}
}
