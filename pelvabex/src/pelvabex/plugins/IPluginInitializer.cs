/*
 * A named plugin whose initialization can be requested.
 */
using shared.valderen.microedition.lcdui;

namespace pelvabex.plugins {
    public interface IPluginInitializer {
        void requestInitPlugin();

        string getName();
    }
}
