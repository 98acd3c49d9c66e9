using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Text;
using System.Linq;

namespace javax.microedition.io.socket
{
	/// <summary>
	/// Creates ServerSocks on listening ports for use in your Valderen j2me port
	/// </summary>
	public class ServerSocketConnectionImplementation : ServerSocketConnection
	{
		/// <summary>
		/// Set by the constructor, which throws when the listener cannot start.
		/// </summary>
		TcpListener listener;

		/// <summary>
		/// Make a ServerSocketConnection that opens a port.
		/// 
		/// <P>
		/// Note: Due to a security violation issue in Windows operating systems, 
		/// you must add an exception to the Windows firewall 
		/// in order to open ports for use in your J2ME CLDC 1.0 Java(TM) applications.
		/// </P>
		/// 
		/// <P>In Windows, to add port exceptions, go to 
		/// Settings > Control Panel > Windows Firewall > Exceptions. 
		/// Click "Add port...", and enter in the appropriate port and TCP for protocol.
		/// </P>
		/// </summary>
		public ServerSocketConnectionImplementation(int port)
		{
			try
			{
				// Binds to the single address chosen below rather than to all interfaces.
				var ip = GetCurrentIPAddress();
				listener = new TcpListener(ip, port);
				listener.Start();
			}
			catch (Exception ex)
			{
				// Any start-up failure is passed on to the caller.
				ex.ToString();
				throw;
			}
		}
		public string getLocalAddress()
		{
			var ip = GetCurrentIPAddress();
			if (ip != null)
				return ip.ToString();
			else
				return ((IPEndPoint)listener.Server.LocalEndPoint).Address.ToString();
		}

		IPAddress currentIpAddress;
		/// <summary>
		/// Picks an IPv4 non-loopback address, preferring adapters scored as Ethernet or bridge;
		/// the first result is cached for the object's lifetime.
		/// </summary>
		private IPAddress GetCurrentIPAddress ()
		{
			// Caching
			if (currentIpAddress != null)
				return currentIpAddress;
			
			// Load Candidates
			IPAddress[] ipAddresses = null;
			var sb = new StringBuilder();
			IPAddress ipCandidate = null; int ipCandidateScore = 0;
			try
			{
				sb.Append("NetworkAvailable: " + NetworkInterface.GetIsNetworkAvailable());
				foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
				{
					try
                    {
						int score = 0;
						// Score is 0 to 2; an address replaces the candidate only when its adapter
						// scores strictly higher, so adapters scoring 0 never supply one here.
						if (adapter.NetworkInterfaceType.ToString().ToLower().IndexOf("ethernet") >= 0) 
                            score++;
						if (adapter.Description.ToLower().IndexOf("bridge") >= 0) 
                            score++;
							sb.AppendLine("nic: " + adapter.Id + " / " + adapter.Description + " / " + adapter.NetworkInterfaceType + " / Value: " + score);
						foreach (var unicast in adapter.GetIPProperties().UnicastAddresses)
						{
							sb.Append("   " + unicast.Address + " / " + unicast.Address.AddressFamily);
							if (!IPAddress.IsLoopback(unicast.Address) && unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
								if (score > ipCandidateScore)
                                {
									ipCandidate = unicast.Address;
									ipCandidateScore = score;
									sb.Append(" taken!");
								}
								else
									sb.Append(" candidate");
							}
							sb.AppendLine();
						}
					}
					catch (Exception ex) 
                    { 
                        sb.Append("Error: " + ex); 
                    }
				}
			}
			catch (Exception ex) { sb.Append("Error2: " + ex); }
			// The adapter survey is logged whether or not a candidate was found.
			valderen.J2MeLog.logInfo(sb.ToString());
			if (ipCandidate != null)
            {
				// Return Ethernet
				currentIpAddress = ipCandidate;
				return ipCandidate;
			}
			
			try
			{
				// Fallback when no adapter scored above 0: asks DNS for the host's own addresses.
				ipAddresses = Dns.GetHostAddresses(Dns.GetHostName());
			}
			catch (SocketException) { }
			// Only a failed lookup tries the ".local" suffix; an empty result goes on to the loop
			// below.
			if (ipAddresses == null)
            {
				// Try ending with '.local'
				try
				{
					ipAddresses = Dns.GetHostAddresses(Dns.GetHostName() + ".local");
				}
				catch (SocketException)
                {
					// Fall to local host
					return IPAddress.Loopback;
				}
			}
            // The first IPv4 non-loopback address wins; DNS results are not cached and loopback is
            // returned if none is found.
            foreach (IPAddress ipAddress in ipAddresses)
            {
                if (ipAddress.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ipAddress))
                {
                	return ipAddress;
                }
            }
			return IPAddress.Loopback;
		}

		public int getLocalPort()
		{
			return ((IPEndPoint)listener.Server.LocalEndPoint).Port;
		}

		/// <summary>
		/// Accepts a client socket and returns it as a connection.
		/// 
		/// <P>Note: this method is blocking, and not asynchronous.</P>
		/// </summary>
		/// <returns>returns the connection to the accepted client.</returns>
		public StreamConnection acceptAndOpen()
		{
			// Blocks until a client connects.
			return new SocketConnectionImplementation(listener.AcceptTcpClient());
		}

		public void close()
		{
			listener.Stop();
		}
	}
}
