namespace javax.microedition.io
{
	/// <summary>
	/// Base of every connection that Connector.open hands out.
	/// </summary>
	public interface Connection
	{
		void close();
	}
}
