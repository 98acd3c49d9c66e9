namespace javax.microedition.io
{
	/// <summary>
	/// A TCP client connection ("socket://host:port").
	/// </summary>
	public interface SocketConnection : StreamConnection
	{
		/// <summary>
		/// The local address the socket is bound to, as a dotted IP string.
		/// </summary>
		string getLocalAddress();
	}
}
