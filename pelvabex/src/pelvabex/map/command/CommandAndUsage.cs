/*
 * Pairs a UI command with the map list category it belongs to, plus a flag that hides the command
 * on non-Android platforms.
 */
using java.lang;
using javax.microedition.lcdui;

namespace pelvabex.map.command
{
    /**
     * Holds a command and symbol that identifies this command.
     */

    public class CommandAndUsage : ObjectJava
    {
        public Command command;

        public CommandUsage usage;
        /// <summary>
        /// Defaults to false and is changed only through setAndroidOnly.
        /// </summary>
        public bool androidOnly;

        public CommandAndUsage(Command command, CommandUsage usage)
        {
            this.command = command;
            this.usage = usage;
        }

        public virtual Command getCommand()
        {
            return this.command;
        }

        public virtual CommandUsage getUsage()
        {
            return this.usage;
        }

        /// <summary>
        /// Returns this so the flag can be set inline when the entry is created, as the composer
        /// does.
        /// </summary>
        public virtual CommandAndUsage setAndroidOnly(bool f)
        {
            this.androidOnly = f;
            return this;
        }

        public virtual bool isAndroidOnly()
        {
            return androidOnly;
        }
    }
}
