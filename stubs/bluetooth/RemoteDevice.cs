// Stands in for a JSR-82 remote Bluetooth device. A computer without Bluetooth never discovers
// one; a device made from an address can name that address but cannot be asked for its name.
using java.io;

namespace javax.bluetooth
{
	public class RemoteDevice
	{
		private readonly string mAddress;

		protected RemoteDevice(string address)
		{
			mAddress = address;
		}

		public string getBluetoothAddress()
		{
			return mAddress;
		}

		public string getFriendlyName(bool alwaysAsk)
		{
			throw new IOException("no Bluetooth radio: device " + mAddress + " not reachable");
		}
	}
}
