using java.math;
using pelvabex.crypto.params2;

namespace pelvabex.license
{
	/// <summary>
	/// The public RSA key a licence is checked with (modulus and exponent as License holds them):
	/// LicenseFactory.decryptRSA raises a licence block to the exponent, which yields a readable
	/// licence only for a block made with the matching private key.
	/// </summary>
	public class ValderenRsaKeys : java.lang.ObjectJava
	{
		public static RSAKeyParameters LicensePublicKey = new RSAKeyParameters(false,
			new BigInteger("00AA4A87C01AD0D378DDBA2797E2B8816ABCDB5AB1D94EBACC90EB90DA4C0343495294CB8" +
				"0C86620CC44E25A3DF37D78A4F1914C2E6345E4EE2590DD3DD77873CF61D56C75E8053F0618" +
				"33D939587B7E2258E2BD170E6284D4CFFE0A893940BECE6AF1CA84CCF806D263658F8A38FF9" +
				"797C4C1FDA5216F33D4158B28B6FCA6140B", 16),
			new BigInteger("71AEFF11", 16));
	}
}
