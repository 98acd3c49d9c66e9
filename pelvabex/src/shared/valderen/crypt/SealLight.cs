namespace shared.valderen.crypt
{
    /// <summary>
    /// A symmetric stream cipher for small local secrets (stored passwords, requests): the bytes
    /// are XORed with a key stream made from SHA-256 over the key and a block counter, so
    /// seal_decrypt after seal_reset undoes seal_encrypt under the same key. It is this program's
    /// own cipher and reads no data enciphered by other means.
    /// </summary>
    public class SealLight : java.lang.ObjectJava
    {
        public byte[] mKey = new byte[0];
        public long mPosition;

        /// <summary>
        /// Takes the key bytes from offset on and starts the key stream anew.
        /// </summary>
        public virtual void seal_key(byte[] key, int offset)
        {
            mKey = new byte[key == null ? 0 : System.Math.Max(0, key.Length - offset)];
            if (mKey.Length > 0)
                System.Array.Copy(key, offset, mKey, 0, mKey.Length);
            seal_reset();
        }

        public virtual void seal_reset()
        {
            mPosition = 0;
        }

        public virtual void seal_encrypt(byte[] data, int offset, int length)
        {
            crypt(data, offset, length);
        }

        public virtual void seal_decrypt(byte[] data, int offset, int length)
        {
            crypt(data, offset, length);
        }

        void crypt(byte[] data, int offset, int length)
        {
            using (System.Security.Cryptography.SHA256 sha = System.Security.Cryptography.SHA256.Create())
            {
                byte[] block = null;
                long blockNr = -1;
                for (int i = 0; i < length; i++, mPosition++)
                {
                    if (mPosition / 32 != blockNr)
                    {
                        blockNr = mPosition / 32;
                        byte[] input = new byte[mKey.Length + 8];
                        System.Array.Copy(mKey, input, mKey.Length);
                        System.Array.Copy(System.BitConverter.GetBytes(blockNr), 0, input, mKey.Length, 8);
                        block = sha.ComputeHash(input);
                    }
                    data[offset + i] ^= block[mPosition % 32];
                }
            }
        }
    }
}
