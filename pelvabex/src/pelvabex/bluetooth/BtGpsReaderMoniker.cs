/*
 * Represents one discovered Bluetooth device as a selectable GPS source. addAllBtGpsReaderMoniker
 * runs a device inquiry and adds one moniker per device to a list, named by getBluetootDeviceName.
 * Connecting is deferred to createReader, which searches the device's services and opens the first
 * record's URL. If that search or connection fails, it falls back to a serial-port URL on channel
 * 1.
 */
using System;
using pelvabex.gps;
using javax.bluetooth;
using shared.valderen.lang;

namespace pelvabex.bluetooth
{
  public class BtGpsReaderMoniker : java.lang.ObjectJava, IGpsReaderMoniker
  {

    /// <summary>
    /// Timeouts in milliseconds, passed to the device inquiry and to the service search
    /// respectively.
    /// </summary>
    public const int mBtDeviceSearchTimeout = 40000;
    public const int mBtServiceSearchTimeout = 30000;

    public string mDisplayname = null;
    public javax.bluetooth.RemoteDevice mBtDevice = null;

    private void initMembers()
    {
      mDisplayname = null;
      mBtDevice = null;
    }


    public BtGpsReaderMoniker(string displayname, javax.bluetooth.RemoteDevice bt_device)
    {
      initMembers();

      this.mDisplayname = displayname;
      this.mBtDevice = bt_device;
    }

    public virtual string getDisplayName()
    {
      return mDisplayname;
    }

    public virtual pelvabex.gps.IGpsReader createReader()
    {
      try
      {

        // Uses the default UUID set of BtServiceListMe; a search timeout throws here and so also
        // lands in the fallback below.
        BtServiceListMe list2 = new BtServiceListMe(mBtDevice, mBtServiceSearchTimeout);

        // An empty result is turned into an exception so that it, too, takes the fallback path.
        if (list2.size() < 1)
        {
          throw new shared.valderen.util.WmException(StringTable.mError_0015);
        }
        ServiceRecord first = (ServiceRecord)list2.elementAt(0);
        // Only the first service record found is used; any others are ignored.
        return new BtGpsReader(first.getConnectionURL(0 /* ServiceRecord.NOAUTHENTICATE_NOENCRYPT*/, false));

      }
      catch (System.Exception e_r)
      {
        // catching/ignoring exception, and try other method...
        shared.valderen.util.Log.logErrorNoUi("Creating BtGpsReader for service failed! Try alternative method!", e_r);
        // The raw address is placed between the btspp scheme and the channel. If this second
        // BtGpsReader also fails to open, its exception propagates to the caller.
        string connection_url = mBtDevice.getBluetoothAddress();
        return new BtGpsReader("btspp://" + connection_url + ":1"); //1=Port or channelID...
      }
    }


    public static void addAllBtGpsReaderMoniker(GpsReaderMonikerList ret_list)
    {
      // Waits up to 40000 ms; a timeout throws out of this method and nothing is added to
      // ret_list.
      BtDeviceListMe device_list = new BtDeviceListMe(mBtDeviceSearchTimeout);
      for (int i = 0; i < device_list.size(); i++)
      {
        RemoteDevice btdevice = (RemoteDevice)device_list.elementAt(i);

        ret_list.addElement(new BtGpsReaderMoniker(getBluetootDeviceName(btdevice), btdevice));
      }
    }

    public static string getBluetootDeviceName(RemoteDevice bt_device)
    {
      // A null device gets a fixed placeholder rather than an exception.
      if (bt_device == null) { return "No Device"; }

      // Get Bluetothname...
      string display_name = null;
      // Names are tried in order: friendly name without asking the device, friendly name asking
      // the device, then the address. Each failure is logged and the next source is tried.
      try
      {
        display_name = bt_device.getFriendlyName(false);
      }
      catch (System.Exception) { shared.valderen.util.Log.logErrorNoUi("BtDevice: getFriendlyName(false) failed!"); }

      try
      {
        if (display_name == null)
        {
          display_name = bt_device.getFriendlyName(true);
        }
      }
      catch (System.Exception) { shared.valderen.util.Log.logErrorNoUi("BtDevice: getFriendlyName(true) failed!"); }

      try
      {
        if (display_name == null)
        {
          display_name = bt_device.getBluetoothAddress();
        }
      }
      catch (System.Exception) { shared.valderen.util.Log.logErrorNoUi("BtDevice: getBluetoothAddress() failed!"); }

      // Reached only if all three lookups failed or returned null.
      if (display_name == null) { return "Unkown"; }
      return display_name;
    }

  }
}
