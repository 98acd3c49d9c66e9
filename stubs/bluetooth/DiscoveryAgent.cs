// Stands in for the JSR-82 discovery agent of a computer without Bluetooth (see LocalDevice):
// an inquiry completes without finding a device, a service search ends with the device not
// reachable. As on a real stack, the listener is called back on another thread.
using System.Threading;

namespace javax.bluetooth
{
	public class DiscoveryAgent
	{
		/// <summary>DiscoveryListener's inquiry status "completed normally".</summary>
		private const int INQUIRY_COMPLETED = 0;
		/// <summary>DiscoveryListener's service search status "device not reachable".</summary>
		private const int SERVICE_SEARCH_DEVICE_NOT_REACHABLE = 6;

		private int mLastTransId;

		public bool startInquiry(int accessCode, DiscoveryListener listener)
		{
			ThreadPool.QueueUserWorkItem(state => listener.inquiryCompleted(INQUIRY_COMPLETED));
			return true;
		}

		/// <returns>the transaction id the listener's callbacks carry</returns>
		public int searchServices(int[] attrSet, UUID[] uuidSet, RemoteDevice btDev, DiscoveryListener listener)
		{
			int transId = Interlocked.Increment(ref mLastTransId);
			ThreadPool.QueueUserWorkItem(state => listener.serviceSearchCompleted(transId, SERVICE_SEARCH_DEVICE_NOT_REACHABLE));
			return transId;
		}
	}
}
