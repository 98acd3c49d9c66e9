using shared.valderen.appcmd;

namespace shared.valderen.util {
    /** AppCommand is the standard AppInterfacePattern-Command. It will be registered in the AppCommandManager and can
    * then be bound ot different targets like map-canvas (longclick, curve), maintenance-key (long hold),
    * gui-buttons, Android menues and internal or external appcommand-event handlers.
    *
    * If the reflection-like AppCommandManager was not available to be ported to each other platform, this generic
    * command interface could be replaced by a handwritten or tool generated methodname-command interface, which is
    * only called internally.
    *
    * Instead of Registering via the AppCommandManager, you could also provide a stateless command-toolkit
    * with some methods like static toolkit.getCommandDrawOnMap() , which is called only rarely inside apemap.
    * */
    public interface IAppCommand {

        /// <summary>
        /// Free slot for caller data; the command itself does not read it.
        /// </summary>
        object getTag();

        void setTag(object tag);

        /// <summary>
        /// Where the command shows up.
        /// </summary>
        AppCommandVisibility getVisibility();

        HelpInfo getHelpInfo();

        /// <summary>
        /// Check before execute.
        /// </summary>
        bool canExecute();

        /// <summary>
        /// cmd is the command being executed, so one handler can serve several commands.
        /// </summary>
        object execute(AppCommandExecutionContext context, IAppCommand cmd);

        /** use null to return unknown, for todoCommands where we cannot test if they are selected */
        TriStateBoolean isSelected();

        /// <summary>
        /// Command name.
        /// </summary>
        string getName();

        string getInfo();
    }
}
