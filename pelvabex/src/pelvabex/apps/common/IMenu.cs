/*
 * Declares a menu that adds items from a name and icon, from a command, or from help info; each
 * add returns an object of the kind that removeMenuItem and contains accept.
 */
using pelvabex.apps.common;
using shared.valderen.mainmenu;
using shared.valderen.util;


namespace pelvabex.apps.common {

	public interface IMenu {

		object addMenuItem(string name, string icon_name, string description, IMenuCallback callback, object context);
		object addMenuItem(IAppCommand command);

		object addMenuItem(HelpInfo info, IMenuCallback callback, object context);

		bool removeMenuItem(object item);
		bool contains(object item);

		void updateItems();
	}

}
