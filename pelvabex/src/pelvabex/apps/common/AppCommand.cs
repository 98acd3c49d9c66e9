/*
 * Base class for app commands that holds help info, a free tag and a visibility that can be
 * changed while the constructor's visibility is kept as the default. Subclasses supply execute;
 * name and info are read from the help info. A shared menu callback runs any IAppCommand passed as
 * menu context against a new execution context for the application instance, logging failures
 * instead of throwing.
 */
using System;
using pelvabex.apps.common;
using pelvabex.util;
using shared.valderen.appcmd;
using shared.valderen.mainmenu;
using shared.valderen.util;

namespace pelvabex.apps.common
{
    public abstract class AppCommand : java.lang.ObjectJava, IAppCommand
    {
        public HelpInfo mHelpInfo;
        public Object mTag;
        public AppCommandVisibility mVisibility;
        public AppCommandVisibility mDefaultVisibility;
        public abstract Object execute(AppCommandExecutionContext context, IAppCommand cmd);

        /// <summary>
        /// The null checks below guarantee that getName and getInfo can dereference mHelpInfo
        /// without checks of their own.
        /// </summary>
        public AppCommand(HelpInfo helpInfo, AppCommandVisibility visibility)
        {
            mHelpInfo = helpInfo;
            mVisibility = visibility;

            if (mHelpInfo == null)
            {
                throw new java.lang.RuntimeException("helpInfo must not be null!");
            }
            if (mHelpInfo.getIconName() == null)
            {
                throw new java.lang.RuntimeException("iconName must not be null!");
            }

            // Stored separately so later setVisibility calls never change what
            // getDefaultVisibility returns.
            mDefaultVisibility = visibility;
        }

        public virtual object getTag()
        {
            return mTag;
        }

        public virtual void setTag(object tag)
        {
            mTag = tag;
        }

        public virtual AppCommandVisibility getDefaultVisibility()
        {
            return mDefaultVisibility;
        }

        public virtual AppCommandVisibility getVisibility()
        {
            return mVisibility;
        }

        public virtual void setVisibility(AppCommandVisibility visibility)
        {
            mVisibility = visibility;
        }

        public virtual HelpInfo getHelpInfo()
        {
            return mHelpInfo;
        }

        /// <summary>
        /// Every command counts as executable unless a subclass overrides this.
        /// </summary>
        public virtual bool canExecute()
        {
            return true;
        }

        /// <summary>Whether the command is switched on is not known unless a command tells.</summary>
        public virtual TriStateBoolean isSelected()
        {
            return TriStateBoolean.NotSet;
        }

        public virtual string getName()
        {
            return mHelpInfo.getName();
        }

        public virtual string getInfo()
        {
            return mHelpInfo.getInfo();
        }

        /// <summary>
        /// The callback holds no state, so this one shared instance can serve every menu item.
        /// </summary>
        public static IMenuCallback MenuCallbackToCommand = new ExecuteCommandMenuCallback();
        public class ExecuteCommandMenuCallback : IMenuCallback
        {
            public ExecuteCommandMenuCallback()
            {
            }
            public virtual void onMenuItemSelected(object context)
            {
                try
                {
                    if (context is IAppCommand)
                    {
                        IAppCommand cmd = (IAppCommand)context;
                        // The command is both the receiver and the cmd argument, and the execution
                        // context's second value is null.
                        cmd.execute(new AppCommandExecutionContext(Application.getInstance(), null), cmd);
                    }
                    else
                    {
                        Log.logErrorNoUi("#IMenuCallback.ToCommand - not an instance of IAppCommand " + context);
                    }
                }
                catch (Exception ex)
                {
                    Log.logErrorNoUi("#IMenuCallback.ToCommand", ex);
                }
            }
        }

    }
}
