using pelvabex.util;


namespace pelvabex.crypto {

	/**
 * base interface that a public/private key block cipher needs
 * to conform to.
 */

	public interface AsymmetricBlockCipher {
		/// <summary>
		/// Call init before processing; forEncryption picks the direction.
		/// </summary>
		void init(bool forEncryption, CipherParameters param);
		int getInputBlockSize();
		int getOutputBlockSize();
		/// <summary>
		/// len should not be greater than getInputBlockSize; the output is up to getOutputBlockSize
		/// bytes.
		/// </summary>
		byte[] processBlock(byte[] in2, int inOff, int len);
	}

}
