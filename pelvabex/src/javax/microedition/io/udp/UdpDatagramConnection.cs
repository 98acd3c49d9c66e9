using System;
using System.Net;
using System.Net.Sockets;
using java.io;

namespace javax.microedition.io.udp
{
	/// <summary>
	/// A DatagramConnection over a UdpClient. Without an address it listens on the port (server
	/// mode, "datagram://:port"); with one it is bound to that host and port.
	/// </summary>
	public class UdpDatagramConnection : DatagramConnection
	{
		/// <summary>
		/// The largest payload of one UDP packet over IPv4.
		/// </summary>
		private const int MAX_LENGTH = 65507;

		private readonly UdpClient mClient;

		public UdpDatagramConnection(int port, string address)
		{
			try
			{
				if (address == null)
				{
					mClient = new UdpClient(port);
				}
				else
				{
					mClient = new UdpClient();
					mClient.Connect(address, port);
				}
			}
			catch (SocketException e)
			{
				throw new IOException(e.Message, e);
			}
		}

		public int getMaximumLength()
		{
			return MAX_LENGTH;
		}

		public Datagram newDatagram(int size)
		{
			Datagram datagram = new Datagram();
			datagram.setData(new byte[size], 0, size);
			return datagram;
		}

		/// <summary>
		/// Copies the packet into the datagram's buffer from its offset, at most its length, and
		/// sets the length and the sender's address ("datagram://ip:port").
		/// </summary>
		public void receive(Datagram dgram)
		{
			IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
			byte[] packet;
			try
			{
				packet = mClient.Receive(ref sender);
			}
			catch (SocketException e)
			{
				throw new IOException(e.Message, e);
			}
			int length = Math.Min(packet.Length, dgram.getLength());
			Array.Copy(packet, 0, dgram.getData(), dgram.getOffset(), length);
			dgram.setLength(length);
			dgram.setAddress("datagram://" + sender.Address + ":" + sender.Port);
		}

		public void close()
		{
			mClient.Close();
		}
	}
}
