/*
 * Exposes an identifier of any object type for an item.
 */
namespace pelvabex.gui {
    public interface IIdentifyItem {
        object getId();
    }
}
