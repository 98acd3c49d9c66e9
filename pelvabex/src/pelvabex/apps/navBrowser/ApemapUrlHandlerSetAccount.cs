/*
 * Handles an apemap URL named setaccount that carries a user, a sealed password in hex and a mode,
 * and stores the credentials for overlay sync. decryptPassword and encryptPassword are inverse hex
 * and seal conversions that use the key set up in getSeal. handleUrl calls notifyDownloadFinished
 * whether the step succeeded or failed.
 */
namespace pelvabex.apps.navBrowser {
	using ReceivedUrl = shared.valderen.web.ReceivedUrl;
	using Log = shared.valderen.util.Log;
	using StringHelper = shared.valderen.util.StringHelper;
	using LoginData = pelvabex.plugins.FileSync.LoginData;
	using Seal = shared.valderen.crypt.SealLight;
	using UnsupportedEncodingException = java.io.UnsupportedEncodingException;
	using Exception = System.Exception;
	using StringEx = System.StringEx;
	public class ApemapUrlHandlerSetAccount : java.lang.ObjectJava, IReceivedUrlHandler {
		public virtual bool canHandle(ReceivedUrl receivedUrl) {
			return receivedUrl.getProtocol().Equals("apemap") && StringEx.equalsIgnoreCase(receivedUrl.getFileName(), "setaccount");
		}
		public virtual void handleUrl(IReceivedUrlHandlerContext context, ReceivedUrl receivedUrl, shared.valderen.util.IAction1<string> errorHandler) {
			try {
				string user = receivedUrl.getParameters().getString("user");
				string password = decryptPassword(receivedUrl.getParameters().getString("password"));
				string mode = receivedUrl.getParameters().getString("mode");
				// Only mode overlay is accepted; any other value, including a missing one, throws
				// and is reported through errorHandler.
				if ("overlay".Equals(mode)) {
					setOverlayCredentials(user, password);
				} else {
					throw new Exception("Mode not supported '" + mode + "'!");
				}
			} catch (Exception exc) {
				Log.logErrorNoUi("ApemapUrlHandlerEnterLicense " + exc.Message, exc);
				if (errorHandler != null) {
					errorHandler.apply("\"" + receivedUrl.getUrl() + "\" / " + System.ExceptionEx.getMessage(exc));
				}
			}
			// Placed outside the try, so the URL is marked finished on every path.
			receivedUrl.notifyDownloadFinished();
		}
		public virtual void setOverlayCredentials(string user, string password) {
			LoginData.save(new LoginData(user, password));
		}
		public static string encryptPassword(string original) {
			try {
				// The seal works in place on the array, so the same array is then hex-encoded as
				// the encrypted result.
				byte[] unencryptedBytes = StringEx.getBytes(original, "UTF8");
				getSeal().seal_encrypt(unencryptedBytes, 0, unencryptedBytes.Length);
				return StringHelper.bytes2hex(unencryptedBytes);
			} catch (Exception exc) {
				throw new java.lang.RuntimeException(exc);
			}
		}
		public static string decryptPassword(string hex) {
			try {
				byte[] encryptedBytes = StringHelper.hex2bytes(hex);
				getSeal().seal_decrypt(encryptedBytes, 0, encryptedBytes.Length);
				// Decoding and decrypting happen in place before the bytes are read back as UTF-8;
				// any failure, including bad hex, becomes a RuntimeException.
				return java.lang.StringJava.createString(encryptedBytes, "UTF-8");
			} catch (Exception exc) {
				throw new java.lang.RuntimeException(exc);
			}
		}
		public static Seal getSeal() {
			// A new Seal keyed from the same fixed hex string is built on each call, so encrypt
			// and decrypt share no state.
			Seal seal = new Seal();
			seal.seal_key(StringHelper.hex2bytes("<SEAL_KEY_HEX>"), 0);
			return seal;
		}
	}
}
