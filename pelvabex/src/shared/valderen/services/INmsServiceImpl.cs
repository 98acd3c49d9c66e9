/*
 * Integer message codes for the NMS service: send, load contacts and root.
 */
namespace shared.valderen.services
{
    public class INmsServiceImpl
    {
        public const int MSG_SEND_NMS = 1;
        public const int LOAD_CONTACTS = 2;
        public const int NMS_ROOT = 3;
    }
}
