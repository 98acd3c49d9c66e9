/*
 * Notification hook, called with no arguments, about tiling.
 */
namespace pelvabex.map {
    public interface TileListener {
        void notifyTiled();
    }
}
