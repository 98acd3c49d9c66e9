/*
 * Adds a track search entry to the application's search menu and answers menu selections by
 * opening a TrackSearchDialog or showing the last result list again. init keeps the application
 * and one instance in static fields. It adds a ShowTrackSearchCallback item to the search menu and
 * registers the instance with DocumentBase under MENU_ID_RES; uninit clears both fields. The menu
 * item reaches showTrackSearchDialog, which does nothing until init has run.
 * getAbsolutePathFromUrl puts local relative paths under the application's "app" directory.
 */
using System;
using System.Windows.Forms;
using java.lang;

namespace pelvabex.plugins.TrackSearch {
  using TrackItem = pelvabex.track.tour.TrackItem;
  using Application = pelvabex.apps.common.Application;
  using IApplication = pelvabex.apps.common.IApplication;
  using IMenuManager = pelvabex.apps.common.IMenuManager;
  using IMenuCallback = shared.valderen.mainmenu.IMenuCallback;
  using DocumentBase = shared.valderen.gui.doc.DocumentBase;
  using PhoneInfo = pelvabex.apps.common.PhoneInfo;
  using HelpInfo = shared.valderen.util.HelpInfo;
  using EditList = shared.valderen.microedition.lcdui.RichList;
  using GuiMaster = pelvabex.gui.GuiMaster;
  using MapLoader = pelvabex.map.MapLoader;
  using MenuItemDef = shared.valderen.mainmenu.MenuItemDef;

  /**
   * Should probably be an org.eclipse.ui.IStartup... which is not available 
   * in j2me.
   */
  public class TrackSearch : java.lang.ObjectJava, IMenuCallback {

    /// <summary>
    /// Context value registered with DocumentBase in init; onMenuItemSelected acts only when it
    /// gets a java.lang.Integer holding this value.
    /// </summary>
    public const int MENU_ID_RES = 2;

    public static IApplication mApp = null;

    public static TrackSearch mThis = null;

    public const int PREV = 1;
    public const int CUR = 2;
    public const int NEXT = 3;

    /// <summary>
    /// Read from PhoneInfo once, when the class is first initialized, not per search.
    /// </summary>
    public static int DISP_LIST_SIZE = PhoneInfo.getPhone().mMaxListSize;

    public bool mBusy = false;

    public EditList mResultsList;

    internal TrackSearch() {
    }

    /**
    * Plugin external access
    */
    public static string getPluginName() {
      return "TrackSearch";
    }
    /**
    * Plugin external access
    */
    public static void init(IApplication app) {
      // Both statics must be set before anything else here works: showTrackSearchDialog checks
      // mThis, and getAbsolutePathFromUrl reads mApp.
      mApp = app;
      mThis = new TrackSearch();

      IMenuManager manager = mApp.getMenuManager();

      manager.getSearchMenu().addItem(new MenuItemDef(
                                        HelpInfo.HelpSearch_Touren, new ShowTrackSearchCallback()),
                                      true);

      DocumentBase.setCallback(mThis, new java.lang.Integer(TrackSearch.MENU_ID_RES));
    }
    /**
     *  Plugin external access
     */
    public static void uninit(IApplication app) {
      mApp = null;
      mThis = null;
    }
    /**
     * Plugin external access
     */
    public static string getAbsolutePathFromUrl(string url) {
      string downloadDir = mApp.getDirectory("app");
      if (url.StartsWith("http://")) {
        throw new java.lang.RuntimeException("URL based: Not implemented!");
      } else if (url.EndsWith(".pk")) {
        throw new java.lang.RuntimeException("PK based: Not implemented!");
      } else if (hasParentSegment(url)) {
        throw new java.lang.RuntimeException("Illegal path: " + url);
      } else {
        return shared.valderen.util.StringHelper.ensureSlashAtTheEnd(downloadDir)
               + url;
      }
    }

    private static bool hasParentSegment(string path) {
      // Splits on both slash kinds and decodes %2e and %2E before comparing, so "a\..\b" and
      // "a/%2E%2e/b" both match, while segments such as "..." or "..x" do not.
      foreach (string part in path.Split('/', '\\')) {
        if (part.Replace("%2e", ".").Replace("%2E", ".") == "..") {
          return true;
        }
      }
      return false;
    }

    public static void askOnOffline() {
      // The dialog's constructor argument depends only on whether Application reports a network.
      if (Application.hasNet()) {
        GuiMaster.getDefaultDisplay().setCurrent(new TrackSearchDialog(1));
      } else {
        GuiMaster.getDefaultDisplay().setCurrent(new TrackSearchDialog(2));
      }
    }

    public virtual void onMenuItemSelected(object context) {
      if (context is java.lang.Integer) {
        // Contexts of any other type or value are ignored.
        int i = ((java.lang.Integer)context).intValue();

        if (i == MENU_ID_RES) {
          // Without an earlier search result, selecting this entry does nothing.
          if (TrackSearchDialog.hasLastSearchResult()) {
            new TrackSearchDialog(0).fillLastSearchResult();
            GuiMaster.getDefaultDisplay().setCurrent(mResultsList);
          }
        }
      }
    }

    public static void showTrackSearchDialog() {
      // Returns silently before init or after uninit, when mThis is null.
      if (mThis == null) {
        return;
      }
      if (MapLoader.hasMapProperties()) {
        askOnOffline();
      } else {
        // Without map properties, net maps are loaded first and a new dialog is handed to
        // MapLoader instead of calling askOnOffline.
        pelvabex.map.MapLoader.loadNetMaps(new TrackSearchDialog(1), null);
      }
    }

    public class ShowTrackSearchCallback : IMenuCallback {

      public ShowTrackSearchCallback() {
      }

      public virtual void onMenuItemSelected(object context) {
        TrackSearch.showTrackSearchDialog();
      }
    }
  }
}
