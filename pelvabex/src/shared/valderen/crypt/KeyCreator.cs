namespace shared.valderen.crypt
{
    /// <summary>
    /// Base of the application keys: the byte/int and stream helpers and KeyPair of
    /// ApplicationKeyBase, plus the device id as an instance call that an application key can
    /// override. It makes no licence or content key.
    /// </summary>
    public class KeyCreator : pelvabex.apps.common.ApplicationKeyBase
    {
        /// <summary>
        /// The id of this device (from the settings or the platform).
        /// </summary>
        public new virtual byte[] getDeviceId()
        {
            return pelvabex.apps.common.ApplicationKeyBase.getDeviceId();
        }
    }
}
