namespace pelvabex.crypto
{
    /// <summary>
    /// The parameters (keys) an AsymmetricBlockCipher is initialised with.
    /// </summary>
    public interface CipherParameters
    {
    }
}
