/*
 * Registers a property-menu entry that opens a view listing every app command known to the
 * application's command manager. init stores the application and a single instance in static
 * fields, which the menu callback later uses, so init must run before the entry is selected;
 * uninit clears both.
 */
namespace pelvabex.plugins.KeyAssign
{
    using System;
    using Thread = System.Threading.Thread;
    using java.lang;
    using shared.valderen.appcmd;
    using shared.valderen.lang;
    using shared.valderen.mainmenu;
    using shared.valderen.util;
    using shared.valderen.util.notification;
    using pelvabex.apps.common;

    public class KeyAssign : java.lang.ObjectJava
    {
        public static IApplication mApp;
        public static KeyAssign mInst;

        public static string getPluginName()
        {
            return "AppCommands";
        }

        public static void init(IApplication app)
        {
            mApp = app;

            mInst = new KeyAssign();

            // The entry's callback reaches the plugin only through the static mInst set just
            // above.
            mApp.getMenuManager().getPropertyMenu().addItem(new MenuItemDef(StringTable.mAppCmdsTitle, null, new ShowAppCommandViewCallback()), true);
        }

        public class ShowAppCommandViewCallback : IMenuCallback
        {
            public virtual void onMenuItemSelected(object context)
            {
                mInst.showAppCommandView();
            }
        }

        public static void uninit(IApplication app)
        {
            mApp = null;
            mInst = null;
        }

        internal KeyAssign()
        {
            load();
        }

        public static string getPluginDir()
        {
            // Takes the app directory, ensures it ends with a slash, then appends the plugin name;
            // for an app directory of /data/app this gives /data/app/AppCommands.
            return StringHelper.ensureSlashAtTheEnd(mApp.getDirectory("app")) + getPluginName();
        }

        public virtual void save()
        {

        }

        public virtual void load()
        {

        }

        public virtual void showAppCommandView()
        {
            try
            {
                AppCommandView aView = new AppCommandView(mApp.getAppCommandManager().getAllAppCommands(), false);
                aView.showDisplayable();
            }
            catch (Exception ex)
            {
                // Failures are logged without a UI message, and the view is simply not shown.
                Log.logErrorNoUi("", ex);
                ExceptionEx.printStackTrace(ex);
            }
        }

        //@Override
        public override string ToString()
        {
            return getPluginName();
        }

        //@Override
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Equality rests on ToString alone, so this instance equals any object whose ToString
            // is "AppCommands", even a plain string.
            return ToString().Equals(obj.ToString());
        }

        //@Override
        public override int hashCode()
        {
            return System.ObjectEx.hashCode(ToString());
        }

        //@Override
        public override int GetHashCode()
        {
            return hashCode();
        }
    }
}
