using shared.valderen.location;
using pelvabex.mainmenu;

namespace pelvabex.nms {
    /// <summary>
    /// Gets messages either as parsed NMS objects or as raw bytes with a sender address.
    /// </summary>
    public interface INmsReceiver {
        /**
         * @return return true if NMS was recognized and supported, false if not
         */
        bool notifyMessage(NMS nms);


        /**
         * @return return true if NMS was recognized and supported, false if not
         */
        bool notifyMessage(byte[] nms, string adr);
    }
}
