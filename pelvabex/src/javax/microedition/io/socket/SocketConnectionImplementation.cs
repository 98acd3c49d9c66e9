/*
 * Wraps a TcpClient as a stream connection, either one already accepted or one opened here to host
 * and port, and rethrows SocketException as IOException. Both stream methods wrap the client's
 * single network stream, so reads and writes share one socket until close.
 */
using System.Net;
using System.Net.Sockets;
using java.io;

namespace javax.microedition.io.socket
{
	/// <summary>
	/// A TCP connection over a TcpClient: one a client opened to "host:port", or one a
	/// ServerSocketConnectionImplementation accepted.
	/// </summary>
	public class SocketConnectionImplementation : SocketConnection
	{
		private readonly TcpClient mClient;

		public SocketConnectionImplementation(TcpClient client)
		{
			mClient = client;
		}

		public SocketConnectionImplementation(string host, int port)
		{
			try
			{
				// The constructor connects at once and blocks until the connection is made or
				// fails.
				mClient = new TcpClient(host, port);
			}
			catch (SocketException e)
			{
				throw new IOException(e.Message, e);
			}
		}

		public string getLocalAddress()
		{
			// Only the IP is returned; the local port is dropped.
			return ((IPEndPoint)mClient.Client.LocalEndPoint).Address.ToString();
		}

		public InputStream openInputStream()
		{
			return new InputStream(mClient.GetStream());
		}

		public DataInputStream openDataInputStream()
		{
			return new DataInputStream(openInputStream());
		}

		public OutputStream openOutputStream()
		{
			return new OutputStream(mClient.GetStream());
		}

		public void close()
		{
			mClient.Close();
		}
	}
}
