using pelvabex.crypto.params2;

namespace pelvabex.crypto
{
    /// <summary>
    /// Raw RSA without padding (BouncyCastle's RsaEngine) for a key given as RSAKeyParameters:
    /// processBlock raises the block to the key's exponent modulo its modulus. A block whose value
    /// is not below the modulus throws DataLengthException.
    /// </summary>
    public class RSAEngine : java.lang.ObjectJava, AsymmetricBlockCipher
    {
        private readonly Org.BouncyCastle.Crypto.Engines.RsaEngine mEngine = new Org.BouncyCastle.Crypto.Engines.RsaEngine();

        public virtual void init(bool forEncryption, CipherParameters param)
        {
            RSAKeyParameters key = (RSAKeyParameters)param;
            mEngine.Init(forEncryption, new Org.BouncyCastle.Crypto.Parameters.RsaKeyParameters(key.isPrivate(),
                new Org.BouncyCastle.Math.BigInteger(key.getModulus().ToString()),
                new Org.BouncyCastle.Math.BigInteger(key.getExponent().ToString())));
        }

        public virtual int getInputBlockSize()
        {
            return mEngine.GetInputBlockSize();
        }

        public virtual int getOutputBlockSize()
        {
            return mEngine.GetOutputBlockSize();
        }

        public virtual byte[] processBlock(byte[] in2, int inOff, int len)
        {
            try
            {
                return mEngine.ProcessBlock(in2, inOff, len);
            }
            catch (Org.BouncyCastle.Crypto.DataLengthException e)
            {
                throw new DataLengthException(e.Message);
            }
        }
    }
}
