using System;
using valderen.platform;
using pelvabex.util;
using shared.valderen.crypt;
using shared.valderen.lang;
using shared.valderen.util;

namespace pelvabex.apps.common
{
	/// <summary>
	/// ApplicationKey implements until now the colaboration of 2 different
	/// keys. Both have to be used in order to make the content decryptable.
	/// 
	/// The first key is depending on the Device which is currently used for execution
	/// and derives the necessary decryption key from the device id.
	/// 
	/// The second key is userspecific encryption key. Each user gets individual
	/// encryption key (PFK). It is already forseen that multiple users may be logged in
	/// to one device, which would cause the application to ask for username/password during
	/// start. 
	/// 
	/// </summary>
	public class ApplicationKey : KeyCreator
    {
		public const string PROPERTY_DEVICE_ID = "PROP0002";
		public static ApplicationKey Instance = new ApplicationKey();
		/// <summary>
		/// When set, it replaces every other device id source.
		/// </summary>
		public static byte[] OverrideDeviceId;

		internal ApplicationKey()
		{
		}

		/*
		 **************************************************************
		 * Below: Device ID and user ID dependend encryption handling.
		 * This very same principle has to be applied server side for
		 * all kinds of data (tracks, logEntries, Location Libraries,...).
		 * So the customer can only operate using a specific device and
		 * only the specific user has access to the data
		 */

		public static ApplicationKey getApplicationKey()
		{
		  return Instance;
		}

		/// <summary>
		/// The key pair of content encrypted for this device and remote key. Content keys come
		/// only with a licence from the vendor; none is made on the device, so this always fails.
		/// </summary>
		public virtual KeyPair createContentKey(byte[] content_id, int remote_key_nr)
		{
			throw new Exception(StringTable.mError_0118);
		}

		public static void resetDeviceId()
		{
		  PropertyManagerMe.getInstance().setProperty(PROPERTY_DEVICE_ID, null);
		}

		public static string createDeviceId()
		{
			string deviceId = getDeviceIdStr();

			// Ids shorter than two characters are treated as missing.
			if (deviceId != null && deviceId.Length < 2)
			{
				deviceId = null; //bug on bd device
			}

			if (deviceId != null)
			{
				// The raw id is turned into a hex-encoded derived id, so callers get hex suitable
				// for hex2bytes.
				return StringHelper.bytes2hex(str2id(deviceId)) ;
			}
			throw new Exception("no device id found!");
		}

		public static string getDeviceIdStr()
		{
			//might be overwritten - only needed as fallback if platform has no possibility for getting deviceid
			string deviceId = Application.getInstance().getMidletProperty("DeviceID");

			if (!Platform.Instance.isWeb() && deviceId == null)
			{
				deviceId = Platform.Instance.getDeviceId(null);
			}

			return deviceId;
		}

		public override byte[] getDeviceId()
		{
		  try
		  {
				if (OverrideDeviceId != null)
					return OverrideDeviceId;
				byte[] result = null;
				if (result == null)
				{
					string customDeviceID = PropertyManagerMe.getInstance().getProperty(PROPERTY_DEVICE_ID);
					// The literal text "null" stored in properties is treated as no value.
					if ("null".Equals(customDeviceID))
					{
						customDeviceID = null;
					}
				  // The platform id wins over the stored one; the stored id is passed in as a
				  // hint.
				  string platformDeviceId = Platform.Instance.getDeviceId(customDeviceID);
				  if (platformDeviceId != null)
				  {
					result = StringHelper.hex2bytes(platformDeviceId);
				  }
				  else if (customDeviceID != null)
				  {
					result = StringHelper.hex2bytes(customDeviceID);
				  }
				  else
				  {
					result = StringHelper.hex2bytes(createDeviceId());
				  }

				  // save device id, we only generate it once
				  if (customDeviceID == null || !customDeviceID.Equals(platformDeviceId))
				  {
						PropertyManagerMe.getInstance().setProperty(PROPERTY_DEVICE_ID, platformDeviceId);
				  }
				}
				return result;
		  }
		  catch (Exception e)
		  {
					// Any failure is rethrown with the error text and the original exception's
					// text joined by "*".
					throw new Exception(StringTable.mError_0119 + "*" + e);
		  }
		}
    }
}
