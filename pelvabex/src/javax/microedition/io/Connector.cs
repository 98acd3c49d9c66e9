using System;

namespace javax.microedition.io
{
	/// <summary>
	///  Based on the Generic Connection Framework.
	///  This is a factory class used to create all other connection objects.
	///  <P>
	///  This class exists here just for you to be able to do 
	///  import javax.microedition.io.*;
	///  Brand new J2ME relevant code and source code can to be found at:
	///  http://developers.sun.com/techtopics/mobility/midp/
	///  </P>
	/// </summary>
	public class Connector
	{

		// == Constants
		public const int MODE_EMPTY = 0;
		public const int READ = 1;
		public const int WRITE = 2;
		public const int READ_WRITE = 3;
		public const int READ_RANDOM_ACCESS = 4;

		/// <summary>
		/// Private so the class is used only through its static open methods.
		/// </summary>
		private Connector()
		{
		}

		/// <summary>
		/// Create and open a Connection.
		/// </summary>
		/// <param name="name"> is identification for the target of this connection. </param>
		/// <returns>conn a new Connection object.
		/// </returns>
		/// <exception cref="IllegalArgumentException"> - If a parameter is invalid. </exception>
		/// <exception cref="ConnectionNotFoundException"> - If no connection implementation can be found. </exception>
		/// <exception cref="IOException"> - If some other kind of I/O error occurs. </exception>
		public static Connection open(string name)
		{
			// MODE_EMPTY (0) is passed on unchanged; the mode is not checked or used further down.
			return open(name, MODE_EMPTY);
		}

		/// <summary>
		/// Create and open a Connection.
		/// </summary>
		/// <param name="name"> is identification for the target of this connection. </param>
		/// <param name="mode">  READ WRITE or READ_WRITE </param>
		/// <returns>conn a new Connection object.
		/// </returns>
		/// <exception cref="IllegalArgumentException"> - If a parameter is invalid. </exception>
		/// <exception cref="ConnectionNotFoundException"> - If no connection implementation can be found. </exception>
		/// <exception cref="IOException"> - If some other kind of I/O error occurs. </exception>
		public static Connection open(string name, int mode)
		{
			return open(name, mode, true);
		}

		/// <summary>
		/// Create and open a Connection.
		/// </summary>
		/// <param name="name"> is identification for the target of this connection. </param>
		/// <param name="mode">  READ WRITE or READ_WRITE </param>
		/// <param name="timeouts"> ignored </param>
		/// <returns>conn a new Connection object.
		/// </returns>
		/// <exception cref="IllegalArgumentException"> - If a parameter is invalid. </exception>
		/// <exception cref="ConnectionNotFoundException"> - If no connection implementation can be found. </exception>
		/// <exception cref="IOException"> - If some other kind of I/O error occurs. </exception>
		public static Connection open(string name, int mode, bool timeouts)
		{
			// Prefixes are tested in this order, so any name starting with "file" or "http" never
			// reaches the socket or datagram branches.
			if (name.StartsWith("file"))
				return new javax.microedition.io.@file.FileConnectionImpl(name);
			else if (name.StartsWith("http"))
				return new http.HttpConnectionImplementation(name, timeouts);
			else if (name.startsWith("socket://"))
			{
				name = name.substring(9);
				// A name without a colon falls back to port 80.
				int port = 80;
				int colon = name.indexOf(":");
				if (colon >= 0)
				{
					// Parameters after the port (";bearer=IPWLAN;...") are not used here.
					port = int.Parse(name.substring(colon+1).Split(';')[0]);
					name = name.substring(0, colon);
				}
				name = name.trim();
				if (name.length() == 0)
					return new socket.ServerSocketConnectionImplementation(port);
				return new socket.SocketConnectionImplementation(name, port);
			}
			else if (name.startsWith("datagram://"))
			{
				name = name.substring(11);
				int port;
				string address = null;
				int colon = name.indexOf(":");
				if (colon < 0)
				{
					// A datagram name with no colon fails here with a plain Exception rather than
					// falling back to a default port.
					throw new Exception("Connector.open \"datagram://\", address requires a port! \"" + name + "\"!");
				}
				else
				{
					if (colon > 0)
						address = name.Substring(0,colon);
					port = int.Parse(name.Substring(colon+1));
				}
				return new udp.UdpDatagramConnection(port, address);
			}
			else if (name.startsWith("sms://"))
				return new javax.messaging.SmsMessageConnection(name);
			// Callers get null rather than an exception for an unrecognised scheme.
			return null; // unknown
		}

		/// <summary>
		/// Opens a listening port, as open("socket://:" + port, READ_WRITE, timeouts) does.
		/// </summary>
		public static Connection openServerSocket(int port, bool timeouts)
		{
			return open("socket://:" + port, READ_WRITE, timeouts);
		}
	}
}
