using shared.valderen.util;

namespace shared.valderen.appcmd
{
    /// <summary>
    /// Look-ups over the commands a command manager holds.
    /// </summary>
    public class AppCommandManagerUtil : java.lang.ObjectJava
    {
        /// <summary>
        /// The registered command described by helpInfo (same id), or null.
        /// </summary>
        public static IAppCommand findByHelpInfo(IAppCommandManager manager, HelpInfo helpInfo)
        {
            IAppCommand[] commands = manager.getAllAppCommands();
            if (commands == null)
                return null;
            foreach (IAppCommand cmd in commands)
            {
                if (cmd != null && cmd.getHelpInfo() != null && cmd.getHelpInfo().getId() == helpInfo.getId())
                    return cmd;
            }
            return null;
        }
    }
}
