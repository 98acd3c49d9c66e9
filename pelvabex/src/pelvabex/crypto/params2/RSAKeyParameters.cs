/*
 * Holds an RSA modulus and exponent as given, unchanged, plus the private flag kept by the base
 * class; only that flag says whether the exponent is public or private.
 */
using java.math;

namespace pelvabex.crypto.params2
{

    public class RSAKeyParameters : AsymmetricKeyParameter
    {
        public BigInteger modulus;
        public BigInteger exponent;
        public RSAKeyParameters(bool isPrivate, BigInteger modulus, BigInteger exponent)
            : base(isPrivate)
        {
            this.modulus = modulus;
            this.exponent = exponent;
        }
        public virtual BigInteger getModulus()
        {
            return modulus;
        }
        public virtual BigInteger getExponent()
        {
            return exponent;
        }
    }
}
