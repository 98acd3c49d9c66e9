/*
 * Listener told of an item selection, with the item, its index and an executed flag.
 */
namespace pelvabex.gui {
	public interface IWmItemSelectListener {
		bool onItemSelected(bool executed, object selected_item, int selected_item_idx);
	}
}
