// Stands in for the JSR-82 discovery callbacks (javax.bluetooth.DiscoveryListener); a computer
// without Bluetooth only ever calls inquiryCompleted and serviceSearchCompleted (see DiscoveryAgent).
namespace javax.bluetooth
{
	public interface DiscoveryListener
	{
		void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod);

		void inquiryCompleted(int discType);

		void servicesDiscovered(int transID, ServiceRecord[] servRecord);

		void serviceSearchCompleted(int transID, int respCode);
	}
}
