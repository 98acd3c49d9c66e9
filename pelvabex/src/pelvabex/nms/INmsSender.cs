using java.lang;
using pelvabex.mainmenu;

namespace pelvabex.nms {
    /// <summary>
    /// Sends messages; a return of 0 means the send failed.
    /// </summary>
    public interface INmsSender {
        /**
         * @return return 0 if NMS send failed or number of sent bytes if successful.
         */
        int sendMessage(NMS nms);


        /**
         * @return return 0 if NMS send failed or number of sent bytes if successful.
         */
        int sendMessage(byte[] data, string conStr);
    }
}
