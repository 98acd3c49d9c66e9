// Stands in for the JSR-82 device class (kind of device) reported with a discovered device;
// a computer without Bluetooth discovers none.
namespace javax.bluetooth
{
	public class DeviceClass
	{
	}
}
