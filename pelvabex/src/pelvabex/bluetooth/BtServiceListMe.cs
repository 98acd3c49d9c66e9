/*
 * Runs a blocking Bluetooth service search on one remote device and collects every ServiceRecord
 * reported into itself as a Vector. The constructor calls fill, which starts the search with this
 * object as listener. It waits on its monitor until serviceSearchCompleted sets mResult and
 * notifies, or until the timeout expires, which throws. Device inquiry callbacks are unused.
 */
using System.Linq;
using javax.bluetooth;
using shared.valderen.lang;

namespace pelvabex.bluetooth
{
  public class BtServiceListMe : java.util.Vector<object>, DiscoveryListener
  {

    /// <summary>
    /// Default UUID set passed on by the two-argument constructor.
    /// </summary>
    public static UUID[] mUuidSet = new UUID[] { new UUID(0x100L) };

    public bool mResult = false;
    public DiscoveryAgent mDiscoveryAgent = null;
    public long mTimeoutMs;
    public RemoteDevice mDevice = null;

    public BtServiceListMe(RemoteDevice bluetooth_device, long timeout_ms, UUID[] uuidSet)
    {
      mTimeoutMs = timeout_ms;
      mResult = false;
      mDevice = bluetooth_device;

      fill(uuidSet);
    }
    public BtServiceListMe(RemoteDevice bluetooth_device, long timeout_ms)
      : this(bluetooth_device, timeout_ms, mUuidSet)
	{
	}

    public virtual void fill(UUID[] uuidSet)
    {
      // First obtain the DiscoveryAgent from the LocalDevice
      mResult = false;

      LocalDevice local = LocalDevice.getLocalDevice();
      mDiscoveryAgent = local.getDiscoveryAgent();

      // A null attribute set asks the discovery agent for only the default attributes.
      int[] attrSet = null;
      mDiscoveryAgent.searchServices(attrSet, uuidSet, mDevice, this);

      lock (this)
      {
        // Checking before waiting covers a search that completes before the lock is taken, so its
        // notify is not missed.
        if (!mResult) { wait(mTimeoutMs); }

        // Still false after the wait means the timeout elapsed. Records already added stay in the
        // list, but the caller gets an exception.
        if (!mResult)
        {
          throw new shared.valderen.util.WmException(StringTable.mError_0016, mTimeoutMs + "");
        }
      }
    }


    public virtual void servicesDiscovered(int transID, ServiceRecord[] servRecord)
    {
      // A null or empty batch only logs its size.
      if (servRecord != null && servRecord.Length > 0)
      {
        for (int i = 0; i < servRecord.Length; i++)
        {
          addElement(servRecord[i]);
        }
      }
      else
      {
        shared.valderen.util.Log.logInfo("servicesDiscovered(No)" + (servRecord == null ? 0 : servRecord.Length), 10);
      }
    }
    public virtual void serviceSearchCompleted(int transID, int respCode)
    {
      shared.valderen.util.Log.logInfo("serviceSearchCompleted-0", 30);

      lock (this)
      {
        shared.valderen.util.Log.logInfo("serviceSearchCompleted-1", 30);
        // Set whatever respCode says, so a search that ends in error or finds nothing counts as
        // finished and yields an empty list.
        mResult = true;
        notify();
        shared.valderen.util.Log.logInfo("serviceSearchCompleted-2", 30);

      }
    }

    public virtual void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod)
    {
      /// obsolete...
    }
    public virtual void inquiryCompleted(int discType)
    {
      /// obsolete...
    }

  }
}
