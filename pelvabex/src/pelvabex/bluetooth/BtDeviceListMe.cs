/*
 * Runs a blocking Bluetooth device inquiry and collects each discovered RemoteDevice into itself
 * as a Vector. The constructor calls fill, which starts the inquiry with this object as listener.
 * It then waits on its own monitor until inquiryCompleted sets mResult and notifies, or until the
 * timeout passes, in which case it throws. Service search callbacks are left empty.
 */
using System;
using System.Linq;
using javax.bluetooth;
using shared.valderen.lang;

namespace pelvabex.bluetooth
{
  public class BtDeviceListMe : java.util.Vector<object>, DiscoveryListener
  {
    /// <summary>
    /// Set true only by inquiryCompleted; fill reads it after waiting to tell completion apart from
    /// a timeout.
    /// </summary>
    public bool mResult = false;
    public DiscoveryAgent mDiscoveryAgent = null;
    public long mTimeoutMs;
    

    public BtDeviceListMe(long timeout_ms)
    {
      mTimeoutMs = timeout_ms;
      mResult = false;

      fill();
    }

    public virtual void fill()
    {
      // First obtain the DiscoveryAgent from the LocalDevice
      mResult = false;

      LocalDevice local = LocalDevice.getLocalDevice();
      local.setDiscoverable(1);
      mDiscoveryAgent = local.getDiscoveryAgent();

      mDiscoveryAgent.startInquiry(1, this);

      lock (this)
      {
        // wait releases the monitor so inquiryCompleted can take it and call notify; both sides
        // lock on this object.
        wait(mTimeoutMs);
        if (!mResult)
        {
          throw new shared.valderen.util.WmException(StringTable.mError_0013, mTimeoutMs + "");
        }
      }
    }

    public virtual void deviceDiscovered(RemoteDevice btDevice, DeviceClass cod)
    {
      try
      {
        shared.valderen.util.Log.logInfo("BtDevice:" + btDevice.getBluetoothAddress(), 10);

        // Skips devices already in the list, so a device reported more than once is stored only
        // once.
        if (!this.contains(btDevice))
        {
          addElement(btDevice);
        }
      }
      catch (System.Exception e)
      {
        shared.valderen.util.Log.logError(StringTable.mError_0014, e);
      }
    }
    public virtual void inquiryCompleted(int discType)
    {
      lock (this)
      {
        mResult = true;
        notify();
      }
    }
    public virtual void servicesDiscovered(int transID, ServiceRecord[] servRecord)
    {
    }
    public virtual void serviceSearchCompleted(int transID, int respCode)
    {
    }
  }
}
