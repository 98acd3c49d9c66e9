namespace javax.microedition.io
{
	/// <summary>
	/// A UDP connection ("datagram://host:port" or "datagram://:port").
	/// </summary>
	public interface DatagramConnection : Connection
	{
		int getMaximumLength();

		Datagram newDatagram(int size);

		/// <summary>
		/// Waits for the next packet and fills the datagram's buffer, length and address.
		/// </summary>
		void receive(Datagram dgram);
	}
}
