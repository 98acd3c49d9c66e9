/*
 * Integer codes for a heart-rate receiver's connection states, from disconnected to connected,
 * plus Bluetooth disabled.
 */
namespace shared.valderen.services
{
    public class IHeartRateReceiverImpl
    {
        public const int STATE_DISCONNECTED = 1;
        public const int STATE_CONNECTING = 2;
        public const int STATE_CONNECTED = 3;
        public const int STATE_BT_DISABLED = 4;
    }
}
