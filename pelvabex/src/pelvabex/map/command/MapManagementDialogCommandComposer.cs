/*
 * Collects commands tagged with a map category and builds, for each category, the array of
 * commands a map list shows. Commands are registered through chained add calls, and a preceding
 * forAndroidOnly marks only the next registered command. The per-category getters build their
 * arrays on the first call and cache them, so commands added later do not appear in an array that
 * was already returned.
 */
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.util;

namespace pelvabex.map.command
{
    public class MapManagementDialogCommandComposer : ObjectJava
    {
        public VectorNS<CommandAndUsage> commands;
        public bool platformIsAndroid;
        /// <summary>
        /// One-shot flag: the next add reads it and then clears it.
        /// </summary>
        public bool nextCommandAndroidOnly;

        public Command[] localMapCommands;
        public Command[] netMapCommands;
        public Command[] lanvoVoMapCommands;

        private void initMembers()
        {
            commands = new VectorNS<CommandAndUsage>();
        }

        public MapManagementDialogCommandComposer(bool platformIsAndroid)
        {
            initMembers();
            this.platformIsAndroid = platformIsAndroid;
        }

        /// <summary>
        /// The flag applies to the next add() call only.
        /// </summary>
        public virtual MapManagementDialogCommandComposer forAndroidOnly()
        {
            nextCommandAndroidOnly = true;
            return this;
        }

        public virtual MapManagementDialogCommandComposer add(Command cmd, CommandUsage usage)
        {
            return add(cmd, usage, usage);
        }

        /// <summary>
        /// When the two usages differ, the command is stored twice; only the first entry carries
        /// the Android-only flag, and the second entry is shown on every platform.
        /// </summary>
        public virtual MapManagementDialogCommandComposer add(Command cmd, CommandUsage usage, CommandUsage usage2)
        {
            commands.add(new CommandAndUsage(cmd, usage).setAndroidOnly((nextCommandAndroidOnly)));
            if (usage != usage2)
            {
                commands.add(new CommandAndUsage(cmd, usage2));
            }
            nextCommandAndroidOnly = false;
            return this;
        }

        public virtual Command[] getLocalMapCommands()
        {
            if (localMapCommands == null)
            {
                localMapCommands = getCommands(CommandUsage.OfflineMaps);
            }
            return localMapCommands;
        }

        public virtual Command[] getNetMapCommands()
        {
            if (netMapCommands == null)
            {
                netMapCommands = getCommands(CommandUsage.NetMaps);
            }
            return netMapCommands;
        }

        public virtual Command[] getLanvoVoMapCommands()
        {
            if (lanvoVoMapCommands == null)
            {
                lanvoVoMapCommands = getCommands(CommandUsage.LanvoVoMaps);
            }
            return lanvoVoMapCommands;
        }

        /// <summary>
        /// Commands tagged CommandUsage.AllMaps appear in every list.
        /// </summary>
        public virtual Command[] getCommands(CommandUsage usage)
        {
            VectorNS<Command> v = new VectorNS<Command>();
            foreach (CommandAndUsage cu in commands)
            {
                // A command is listed when its usage is AllMaps or equals the requested usage; for
                // example, an AllMaps command marked Android-only appears in the local, net and
                // LanvoVo lists on Android and in none of them elsewhere.
                if (cu.getUsage() == CommandUsage.AllMaps || cu.getUsage() == usage)
                {
                    if (!cu.isAndroidOnly() || platformIsAndroid)
                    {
                        v.add(cu.getCommand());
                    }
                }
            }
            // Entries keep their registration order; when nothing matches, the result is a
            // zero-length array.
            return v.toArray(new Command[v.size()]);
        }
    }
}
