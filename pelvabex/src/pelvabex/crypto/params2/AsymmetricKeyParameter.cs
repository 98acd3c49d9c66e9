/*
 * A base key parameter that stores, once at construction, whether the key is private; isPrivate
 * returns that flag.
 */
namespace pelvabex.crypto.params2
{
    public class AsymmetricKeyParameter : java.lang.ObjectJava, CipherParameters
    {
        public bool privateKey;
        public AsymmetricKeyParameter(bool privateKey)
        {
            this.privateKey = privateKey;
        }
        public virtual bool isPrivate()
        {
            return privateKey;
        }
    }
}
