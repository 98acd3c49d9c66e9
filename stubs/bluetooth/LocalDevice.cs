// Stands in for the JSR-82 Bluetooth stack's local device: this computer is taken to have no
// Bluetooth radio. It has no address (getBluetoothAddress answers null), cannot be made
// discoverable, and its DiscoveryAgent finds no device and no service.
namespace javax.bluetooth
{
	public class LocalDevice
	{
		private static readonly LocalDevice INSTANCE = new LocalDevice();

		private readonly DiscoveryAgent mAgent = new DiscoveryAgent();

		private LocalDevice()
		{
		}

		public static LocalDevice getLocalDevice()
		{
			return INSTANCE;
		}

		/// <summary>
		/// false: without a radio the mode cannot be set.
		/// </summary>
		public bool setDiscoverable(int mode)
		{
			return false;
		}

		public DiscoveryAgent getDiscoveryAgent()
		{
			return mAgent;
		}

		/// <summary>
		/// null: without a radio there is no address.
		/// </summary>
		public string getBluetoothAddress()
		{
			return null;
		}
	}
}
