/*
 * Builds license requests, parses licenses from raw bytes and checks a license against this
 * installation, using the application id, installation id and device key. createLicenseFromData
 * runs the bytes through LicenseRequest.encrypt, then replaces at most the first 128 bytes with
 * their RSA-processed form before parsing.
 */
using shared.valderen.crypt;
using shared.valderen.license;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.apps.navBrowser;

namespace pelvabex.license
{
	/// <summary>
	/// Could be abstracted into online and offline mode, LicenseRequest and License being factory-derived, but...
	/// complexity
	/// </summary>
	public class LicenseFactory : java.lang.ObjectJava
	{
		
		public static pelvabex.license.LicenseRequest createRequestForDevice(
			byte[] content_id, byte[] license_id, int remote_key_nr)
		{

			return new LicenseRequest(content_id, license_id, remote_key_nr, NavBrowserInfoPublisher.getApplicationId(),
			                          ApplicationKey.getApplicationKey().getDeviceId(), NavBrowserInfoPublisher.getInstallationId());
		}

		public static shared.valderen.license.License createLicenseFromData(byte[] data)
		{
			License lic = new shared.valderen.license.License();
			data = pelvabex.license.LicenseRequest.encrypt(false, data, 0, data.Length, null);
			// Only the first block is RSA-processed: a 300-byte result gives len 128, and bytes
			// 128 to 299 stay as LicenseRequest.encrypt returned them.
			int len = data.Length > 128?128:data.Length;
			byte[] asym_deciphered = decryptRSA(data, 0, len);
			for(int i = 0; i < len; i++)
			{
				data[i] = asym_deciphered[i];
			}
			lic.fromStream(new java.io.ByteArrayInputStream(data));
			return lic;
		}

		public static byte[] decryptRSA(byte[] data, int offset, int len)
		{
			// On iPhone the bytes come back unchanged, so the copy loop in createLicenseFromData
			// leaves the data as it was.
			if (valderen.platform.Platform.Instance.isIphone())
				return data;

			pelvabex.crypto.AsymmetricBlockCipher rsa = new pelvabex.crypto.RSAEngine();
			rsa.init(true, ValderenRsaKeys.LicensePublicKey);
			data = rsa.processBlock(data, offset, len);
			return data;
		}

		public static byte[] getContentIdAndRemoteKey(shared.valderen.license.ILicense licE)
		{
			License license = (License) licE;

			if (valderen.platform.Platform.Instance.isWeb())
				throw new System.Exception("Not implemented!");

			// Nests combineKeys so the signature is merged with the timestamp, then the
			// application id, then the device id.
			return License.combineKeys(
				License.combineKeys(
					License.combineKeys(license.mSignature,
					                    License.int2key(license.mCreationTimeStamp)),
				KeyCreator.userid2key(NavBrowserInfoPublisher.getApplicationId())),
			ApplicationKey.getApplicationKey().getDeviceId());
		}

		public static bool verifyLicense(License license)
		{
			// An installation id of 0 and the user id "xxxxx" act as wildcards, while the device
			// id must always match.
			if ((license.mInstallationId != 0) && (license.mInstallationId != NavBrowserInfoPublisher.getInstallationId()))
				return false;
			if (!License.equalBytes(ApplicationKey.getApplicationKey().getDeviceId(), license.mDeviceId))
				return false;
			if ((!license.mUserId.Equals("xxxxx")) && (!NavBrowserInfoPublisher.getApplicationId().Equals(license.mUserId)))
				return false;
			return true;
		}
	}
}
