/*
 * Extends INmsSender with attaching and detaching INmsReceiver instances, whose notifyMessage
 * handles messages.
 */
using java.lang;
using pelvabex.nms;

namespace pelvabex.apps.common {
    public interface INms : INmsSender {
        void registerNmsReceiver(INmsReceiver nms_receiver);

        void unregisterNmsReceiver(INmsReceiver nms_receiver);
    }
}
