/*
 * Declares a command with a settable tag, visibility, help info, enabled and selected state, and
 * an execute method.
 */
using pelvabex.util;
using pelvabex.gui;
using pelvabex.apps.common;


namespace pelvabex.apps.common {

	public interface IAppCommand {

		object getTag();
		void setTag ( object tag );
		AppCommandVisibility getVisibility();
		HelpInfo getHelpInfo();
		bool canExecute();

		object execute(IAppCommand cmd);
		bool isSelected();
	}

}
