/*
 * Assigns a map, given by nickname, to an open-map command with help info.
 */
using shared.valderen.util;

namespace pelvabex.apps.common {
    public interface IMapCommands {
        void assignMapToOpenMapCommand(HelpInfo helpInfo, string mapNickName);
    }
}
