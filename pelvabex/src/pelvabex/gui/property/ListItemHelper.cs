/*
 * Turns property category commands into list entries and later runs whatever an entry holds when
 * it is chosen. Each entry keeps its command in mTag. renderToList adds entries only for commands
 * that can execute, and requestExecuteListItem reads mTag back, dispatches on its type and reports
 * whether anything ran.
 */
namespace pelvabex.gui.property
{
    using System;
    using AppCommand = pelvabex.apps.common.AppCommand;
    using ExceptionEx = System.ExceptionEx;
    using AppCommandExecutionContext = shared.valderen.appcmd.AppCommandExecutionContext;
    using ListItem = shared.valderen.microedition.lcdui.ListItem;
    using ISubMenuItem = shared.valderen.mainmenu.ISubMenuItem;
    using Log = shared.valderen.util.Log;
    using ListLegacy = javax.microedition.lcdui.ListLegacy;
    using ObjectJava = java.lang.ObjectJava;
    using Application = pelvabex.apps.common.Application;
    using pelvabex.gui.property.category;
    using pelvabex.util;

    public class ListItemHelper : ObjectJava
    {

        public static ListItem toListItem(PropertyCategoryCommandBase command)
        {
            return new ListItem(command.getName(), Icons.getDialogIconBorder(command.getHelpInfo().getIconName()), command.getInfo(), -1, false, true) { mTag = command };
        }

        public static void renderToList(ListLegacy list, PropertyCategoryCommandBase[] commands)
        {
            // A null array adds nothing. Commands that cannot execute are skipped, so list
            // positions need not match array positions.
            if (commands == null)
            {
                return;
            }
            foreach (PropertyCategoryCommandBase command in commands)
            {
                if (command.canExecute())
                {
                    list.append(toListItem(command));
                }
            }
        }

        public static bool requestExecuteListItem(ListItem item, object context)
        {
            if ((item != null) && (item.mTag != null))
            {
                if (item.mTag is AppCommand)
                {
                    AppCommand command = (AppCommand) item.mTag;
                    try
                    {
                        // The command is passed to itself as the second argument, next to a
                        // context built from the application instance and the caller's context.
                        command.execute(new AppCommandExecutionContext(Application.getInstance(), context), command);
                        return true;
                    }
                    catch (Exception e)
                    {
                        // A failing command is logged and control falls through to return false,
                        // so the caller sees it the same way as an unhandled item.
                        Log.logError("Execution of '" + command.getName() + "' failed! " + ExceptionEx.getMessage(e), e);
                    }
                }
                else if (item.mTag is ISubMenuItem)
                {
                    ((ISubMenuItem) item.mTag).getMenuItemDef().execute(context);
                    // The sub-menu definition gets the raw context, and exceptions from it are not
                    // caught here.
                    return true;
                }
            }
            // Reached for a null item, a null or unrecognised tag, or a command that threw.
            return false;
        }
    }
}
