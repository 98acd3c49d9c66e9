// Stands in for a JSR-82 service record of a remote device; a computer without Bluetooth finds none.
namespace javax.bluetooth
{
	public interface ServiceRecord
	{
		/// <summary>
		/// The URL Connector.open takes to reach the service, e.g. "btspp://0123456789AB:1".
		/// </summary>
		string getConnectionURL(int requiredSecurity, bool mustBeMaster);
	}
}
