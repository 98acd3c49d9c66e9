/*
 * Adds a track-menu entry that asks the license manager to show its license request UI for the
 * content ID ILicenseManagerImpl.ContentIdTourenService. init stores the application and one
 * instance in static fields, adds the menu item and registers that instance as an application
 * listener; uninit clears the static fields.
 */
namespace pelvabex.plugins.LicenseTest
{
    using System;
    using Thread = System.Threading.Thread;
    using java.lang;
    using shared.valderen.microedition.lcdui;
    using shared.valderen.util;
    using pelvabex.apps.common;
    using pelvabex.gui;
    using pelvabex.license;
    using StringBuilder = java.lang.StringBuilder;

    public class LicenseTest : java.lang.ObjectJava, IApplicationCallback
    {
        public static IApplication mApp;
        public static LicenseTest mInst;

        public const string mLicenseTest = "LicenseTest";

        public static string getPluginName()
        {
            return mLicenseTest;
        }

        public static void init(IApplication app)
        {
            mApp = app;

            mInst = new LicenseTest();

            // The entry's label is the plugin name itself, and its callback reaches the plugin
            // through mInst.
            mApp.getMenuManager().getTrackMenu().addItem(new shared.valderen.mainmenu.MenuItemDef(mLicenseTest, null, new IMenuCallback__1()), true);

            Application.addApplicationListener(mInst);
        }

        public class IMenuCallback__1 : shared.valderen.mainmenu.IMenuCallback
        {
            public virtual void onMenuItemSelected(object context)
            {
                // Writes the plugin name to standard output before requesting the license; any
                // exception is only logged, so the menu action fails quietly.
                try
                {
                    System.SystemJava.out2.println(mLicenseTest);
                    mInst.DialogTest();
                }
                catch (Exception ex)
                {
                    Log.logErrorNoUi("LicenseTest.onMenuItemSelected", ex);
                }
            }
        }

        public static void uninit(IApplication app)
        {
            mApp = null;
            mInst = null;
        }

        internal LicenseTest()
        {
        }

        public static string getPluginDir()
        {
            // Returns just the app directory with a trailing slash ensured; no plugin subfolder is
            // appended.
            return StringHelper.ensureSlashAtTheEnd(mApp.getDirectory("app"));
        }

        public virtual void onApplicationEvent(ApplicationEvent reason, object context)
        {

        }

        public virtual void DialogTest()
        {
            try
            {
                LicenseManager.me().requestLicenseForContentUi(ILicenseManagerImpl.ContentIdTourenService);
            }
            catch (Exception ex)
            {
                ExceptionEx.printStackTrace(ex);
                Log.logError("DialogTest failed!", ex);
            }
        }

        //@Override
        public override string ToString()
        {
            return mLicenseTest;
        }

        //@Override
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Equality rests on ToString alone, so this instance equals any object, including a
            // plain string, whose ToString is "LicenseTest".
            return ToString().Equals(obj.ToString());
        }

        //@Override
        public override int hashCode()
        {
            // Hashes the same string that Equals compares, so equal objects get equal hash codes.
            return System.ObjectEx.hashCode(ToString());
        }

        //@Override
        public override int GetHashCode()
        {
            return hashCode();
        }
    }
}
