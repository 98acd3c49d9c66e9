/*
 * Registry of app commands: registration returns an IAppCommand, and all commands can be listed,
 * their visibility set, and items updated.
 */
using shared.valderen.appcmd;

namespace shared.valderen.util {
    public interface IAppCommandManager {

        IAppCommand registerAppCommand(IAppCommand cmd);

        IAppCommand[] getAllAppCommands();

        void setVisibility(IAppCommand cmd, AppCommandVisibility visibility);

        void updateItems();
    }
}
