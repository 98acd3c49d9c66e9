

/*
 * Declares a registry that collects and lists commands, sets each command's visibility and
 * refreshes items.
 */
namespace pelvabex.apps.common {

	public interface IAppCommandManager {


		IAppCommand registerAppCommand(IAppCommand cmd);

		IAppCommand[] getAllAppCommands();

		void setVisibility(IAppCommand cmd, AppCommandVisibility visibility);

		void updateItems();

	}

}
