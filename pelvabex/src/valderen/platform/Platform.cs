using shared.valderen.platform;

namespace valderen.platform
{
    /// <summary>
    /// The desktop platform: a PC, output to the console, the system's language, no carrier. The
    /// icon styles are made once from the desktop's icon sizes and the icon scale factor.
    /// </summary>
    public class Platform : PlatformBase
    {
        public static Platform Instance = new Platform();

        public shared.valderen.util.IconStyleSet mIconStyleSet;

        public override PlatformType getPlatformType()
        {
            return PlatformType.Pc;
        }

        public override void println(string str)
        {
            System.Console.WriteLine(str);
        }

        public override string getCallStack(System.Exception throwable)
        {
            return throwable == null ? "" : throwable.ToString();
        }

        /// <summary>
        /// A named setting of the machine: its environment variable, or null.
        /// </summary>
        public override string getProperty(string name)
        {
            return System.Environment.GetEnvironmentVariable(name);
        }

        public override string getCurrentLanguage()
        {
            return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// A desktop has no mobile carrier.
        /// </summary>
        public override string getCarrierName()
        {
            return null;
        }

        /// <summary>
        /// The id of this computer: the one stored before, else derived from the address of its
        /// first network adapter the way a phone's id is derived from its Bluetooth address.
        /// </summary>
        public override string getDeviceId(string existingId)
        {
            if (existingId != null)
            {
                return existingId;
            }
            foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = nic.GetPhysicalAddress().ToString();
                if (nic.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback && address.Trim('0').Length >= 2)
                {
                    return shared.valderen.util.StringHelper.bytes2hex(pelvabex.apps.common.ApplicationKeyBase.str2id(address));
                }
            }
            return null;
        }

        public virtual shared.valderen.util.IconStyleSet getIconStyleSet()
        {
            if (mIconStyleSet == null)
            {
                // Menu bar 48, list 32, hot icons 48 (small 32) and POI 32 pixels.
                mIconStyleSet = shared.valderen.util.IconStyleSet.create(48, 32, 48, 32, 32, mIconScaleFactor);
            }
            return mIconStyleSet;
        }

        /// <summary>
        /// A desktop keeps no values apart from its files (nothing is uninstalled under them):
        /// there is no such value, so a record store is read from its file.
        /// </summary>
        public static byte[] getGlobalValueBuffer(string name)
        {
            return null;
        }

        /// <summary>
        /// false: nothing is kept apart from the files, so a record store is written to its file.
        /// </summary>
        public static bool setGlobalValueBuffer(string name, byte[] buffer)
        {
            return false;
        }
    }
}
