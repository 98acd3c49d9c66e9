/*
 * Checks that a socket URL carrying a ;bearer parameter after the port still connects to a
 * loopback listener.
 */
using System.Net;
using System.Net.Sockets;
using javax.microedition.io;
using NUnit.Framework;

namespace tests.javax
{
	/// <summary>
	/// TCP through Connector.open("socket://...") against a listener on this machine.
	/// </summary>
	public class SocketConnectionTest
	{
		[Test]
		public void parametersAfterThePortAreAccepted()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				int port = ((IPEndPoint)listener.LocalEndpoint).Port;
				SocketConnection conn = (SocketConnection)Connector.open("socket://127.0.0.1:" + port + ";bearer=IPWLAN");
				// AcceptTcpClient blocks until the connection arrives, so an open that never
				// connects hangs here.
				listener.AcceptTcpClient().Close();
				conn.close();
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
