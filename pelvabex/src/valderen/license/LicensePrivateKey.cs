/*
 * Offers one static call whose result is the data array passed in.
 */
using java.math;

namespace valderen.license {
	
	public class LicensePrivateKey {
		public static byte[] encryptRSA(BigInteger mod, BigInteger pubExp, byte[] data, int offset, int len) {
			return data;
		}
	}
}
