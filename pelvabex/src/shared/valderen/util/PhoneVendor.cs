/*
 * Numbers the phone platforms the program tells apart, from 0 to 9, and turns such a number into a
 * text label with getVendorString; any other number yields "Unkown Vendor".
 */
using System;

namespace shared.valderen.util
{

	public class PhoneVendor : java.lang.ObjectJava
	{

		public const int VENDOR_MIDP = 0;

		public const int VENDOR_NOKIA_S40 = 1;

		public const int VENDOR_NOKIA_S60 = 2;

		public const int VENDOR_SONY = 3;

		// Windows Mobile
		public const int VENDOR_WINDOWS_MOBILE = 4;

		public const int VENDOR_ANDROID = 5;

		public const int VENDOR_SAMSUNG = 6;

		public const int VENDOR_BLACKBERRY = 7;

		public const int VENDOR_BLACKBERRY_STORM = 8;

		public const int VENDOR_IPHONE = 9;

		public static String getVendorString(int vendor)
		{
			// Most labels are the constant name without its VENDOR_ prefix, some in mixed case,
			// e.g. 5 gives "Android".
			switch (vendor)
			{
				case VENDOR_MIDP:
				{
					return "MIDP";
				}
				case VENDOR_NOKIA_S40:
				{
					return "NOKIA_S40";
				}
				case VENDOR_NOKIA_S60:
				{
					return "NOKIA_S60";
				}
				case VENDOR_WINDOWS_MOBILE:
				{
					return "WINDOWS_MOBILE";
				}
				case VENDOR_ANDROID:
				{
					return "Android";
				}
				case VENDOR_SAMSUNG:
				{
					return "Samsung";
				}
				case VENDOR_BLACKBERRY:
				{
					return "BLACKBERRY";
				}
				case VENDOR_BLACKBERRY_STORM:
				{
					return "BLACKBERRY_STORM";
				}
				case VENDOR_IPHONE:
				{
					return "iPhone";
				}
				case VENDOR_SONY:
				{
					return "VENDOR_WINDOWS_MOBILE";
				}
			}
			return "Unkown Vendor";
		}

	}

}
