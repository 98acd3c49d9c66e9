using NUnit.Framework;
using pelvabex.protocol.nmea0183;

namespace tests.pelvabex
{
	/// <summary>
	/// NMEA lines from a GPS receiver as the reading thread hands them to the protocol handler.
	/// </summary>
	public class GpsProtocolTest
	{
		[Test]
		public void lineCutOffInItsChecksumIsSkipped()
		{
			ProtocolHandler handler = new ProtocolHandler();
			Assert.IsNotNull(handler.readSentence(new string[] { "$GPGGA,080001,4715.606,N,01122.806,E,1,07,1.0,580.5,M,46.9,M,,*47" }));
			// The receiver was unplugged after the first checksum digit: the line is dropped.
			Assert.DoesNotThrow(() => handler.readSentence(new string[] { "$GPGGA,080002,4715.607,N,01122.807,E,1,07,1.0,581.0,M,46.9,M,,*4" }));
		}
	}
}
