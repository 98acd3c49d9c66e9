using javax.microedition.lcdui;
using shared.valderen.util;
using pelvabex.apps.common;

namespace pelvabex.gui {
    /**
     * A class that performs actions in response to commands must subclass this class instead of implementing CommandListener
     * and implement commandActionAsync in stead of CommandAction() (even if no input is expected).
     *
     * commandActionAsync is invoked in the same way as CommandAction but executed in a separate thread.
     * The Display and Form will be blocked until commandActionAsync finishes execution.
     *
     * State changes are not allowed.
     *
     * Calling ctx.doStateChange() will schedule a callback to the stateChanger at the end of commandActionAsync
     * with respect to the current application state and other Listeners scheduled to change states.
     */
    public interface CommandListenerAsync {
        /// <summary>
        /// ctx is the adapter used to ask for state changes after the call.
        /// </summary>
        void commandActionAsync(CommandListenerAsyncAdapter ctx, Command c, Displayable d);
    }
}
