/*
 * Callback run when a menu item is selected, receiving an untyped context object.
 */
namespace pelvabex.apps.common {
	public interface IMenuCallback {
		void onMenuItemSelected(object context);
	}
}
