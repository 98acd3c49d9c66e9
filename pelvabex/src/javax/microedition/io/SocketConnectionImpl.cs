namespace javax.microedition.io
{
	/// <summary>
	/// Implementation of the J2ME class javax.microedition.io.SocketConnection
	/// <P>
	/// Note use this class to make a single client connect to a server!
	/// </P>
	/// <P>
	/// Note that in Symbian the connection string should be of the form:
	/// <BR>
	///  "socket://hostname:port;bearer=IPWLAN;in=somevalue;word=otherval"
	/// 
	/// The bearer parameter is used to specify which bearer a particular connection should use. 
	/// The bearer is specified using the bearer-name, as defined below.
	/// 
	/// If bearer-name is not included in the URI, the connection will use the default bearer, 
	/// which is GPRS/UMTS or Circuit Switched, depending on the phone and network in use.
	/// 
	/// Value Name Description
	/// 
	/// TCPIP_BEARER_NAME_CELLULAR GPRS or another TCP/IP capable cellular data service.
	/// 
	/// TCPIP_BEARER_NAME_DBIT DBit
	/// 
	/// TCPIP_BEARER_NAME_IRDA Infrared (IrDA)
	/// 
	/// TCPIP_BEARER_NAME_LAN Local Area Network 
	/// 
	/// TCPIP_BEARER_NAME_MODEM Built-in Modem
	/// 
	/// TCPIP_BEARER_NAME_SERIAL USB cable or serial port
	/// 
	/// TCPIP_BEARER_NAME_WLAN WiFi (Wireless LAN)
	/// 
	/// TCPIP_BEARER_NAME_WAN_CDMA2000 WAN

	/// </P>
	/// 
	/// </summary>
	public class SocketConnectionImpl
	{
		/// <summary>
		/// Option identifiers only; nothing in this class acts on them.
		/// </summary>
		public const byte DELAY = 0;
		public const byte LINGER = 1;
		public const byte KEEPALIVE = 2;
		public const byte RCVBUF = 3;
		public const byte SNDBUF = 4;
		public const byte READ_TIMEOUT = 5;
	}
}
