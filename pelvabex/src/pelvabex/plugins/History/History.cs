/*
 * Registers two search-menu items, History and Bookmarks. Each one's callback keeps the
 * application passed to init. History first reads the entries and shows either an info box or an
 * overlay HistoryList over the history manager. Bookmarks always builds the overlay list over the
 * bookmark manager.
 */
namespace pelvabex.plugins.History
{
    using System;
    using java.lang;
    using shared.valderen.microedition.lcdui;
    using shared.valderen.util;
    using pelvabex.apps.common;
    using pelvabex.gui;
    using pelvabex.history;

    /// <summary>
    /// Plugin that adds history and bookmark entries to the search menu; both open a HistoryList as
    /// an overlay.
    /// </summary>
    public class History : java.lang.ObjectJava
    {
        /// <summary>
        /// Set by init and cleared by uninit; the callbacks use their own stored application
        /// instead.
        /// </summary>
        public static IApplication mApp;

        public static string getPluginName()
        {
            return "History";
        }

        public static void init(IApplication app)
        {
            mApp = app;
            mApp.getMenuManager().getSearchMenu().addItem(new shared.valderen.mainmenu.MenuItemDef(HelpInfo.HelpSearch_History, new ShowHistoryCallback(app)), true);
            mApp.getMenuManager().getSearchMenu().addItem(new shared.valderen.mainmenu.MenuItemDef(shared.valderen.util.HelpInfo.HelpSearch_Bookmarks, new ShowBookmarksCallback(app)), true);
        }

        public class ShowHistoryCallback : shared.valderen.mainmenu.IMenuCallback
        {
            private IApplication app;

            public ShowHistoryCallback(IApplication app)
            {
                this.app = app;
            }

            /// <summary>
            /// An empty or null history shows an info box rather than an empty list.
            /// </summary>
            public virtual void onMenuItemSelected(object context)
            {
                // The entries are read only for the emptiness check; the list itself gets the
                // whole history manager.
                IHistoryEntry[] entries = app.getHistoryManager().getEntries();
                if (entries == null || entries.Length == 0)
                {
                    AlertBox.showInfo(shared.valderen.lang.StringTable.mInformation, shared.valderen.lang.StringTable.mCmdHistoryNoEntries);
                }
                else
                {
                    HistoryList hl = new HistoryList(app.getHistoryManager(), VisualisationMode.DisplayAsOverlay);
                    // The list is shown through the global Application instance rather than
                    // through the stored app.
                    Application.getInstance().getGui().showTopAnimated(hl);
                    return;
                }

            }
        }

        public class ShowBookmarksCallback : shared.valderen.mainmenu.IMenuCallback
        {
            private IApplication app;


            public ShowBookmarksCallback(IApplication app)
            {
                this.app = app;
            }

            /// <summary>
            /// Bookmarks open with no emptiness check, so an empty list is shown as is.
            /// </summary>
            public virtual void onMenuItemSelected(object context)
            {
                HistoryList hl = new HistoryList(app.getBookmarkManager(), VisualisationMode.DisplayAsOverlay);
                Application.getInstance().getGui().showTopAnimated(hl);
                return;
            }
        }


        /// <summary>
        /// Only mApp is cleared; both menu items stay registered and keep their own application
        /// references.
        /// </summary>
        public static void uninit()
        {
            mApp = null;
        }

        //@Override
        public override string ToString()
        {
            // Returns the same literal that getPluginName returns.
            return "History";
        }
    }
}
