/*
 * Wraps one plugin and initializes it against the application at construction, unless the plugin
 * requires a license that the license manager does not report as held. Initialization can be
 * requested again later, and uninit runs only after a successful init. Failures are logged instead
 * of thrown.
 */
using java.lang;

using shared.valderen.util;

using pelvabex.apps.common;
using pelvabex.license;

namespace pelvabex.plugins {
public class PluginInitializer : ObjectJava, IPluginInitializer {
  public IApplication mApplication;
  public IPlugin mPlugin;
  public bool mInitialized;
  public virtual string getName() {
    return mPlugin.getName();
  }
  public PluginInitializer(IApplication app, IPlugin plugin) {
    try {
      this.mApplication = app;
      this.mPlugin = plugin;
      bool initPlugin = true;
      // A plugin that requires a license registers this initializer with that license before the
      // license check is made.
      if (plugin.getRequiredLicense() != null) {
        plugin.getRequiredLicense().addPluginInitilizer(this);
        initPlugin = LicenseManager.me().hasLicenseForContent(plugin.getRequiredLicense());
      }
      if (initPlugin) { 
        plugin.init(app);
        // Set only after init returns, so an init that throws leaves the plugin uninitialized and
        // still open to requestInitPlugin.
        mInitialized = true;
      }
    } catch (System.Exception exception) {
      Log.logError("Fehler beim Initialisieren des Plugins \"" + plugin.getName() + "\"\nPlugin wurde deaktiviert!", exception);
    }
  }
  public virtual void requestInitPlugin() {
    try {
      if (mInitialized) {
        Log.logErrorNoUi("#Plugin " + getName() + ": requestInitPlugin() - already initialized.");    
        return;
      }
      mPlugin.init(mApplication);
      mInitialized = true;
    } catch (System.Exception exception) {
      Log.logErrorNoUi("#Plugin " + getName() + ": requestInitPlugin()", exception);      
    }
  }
  public virtual void uninit() {
    if (mInitialized) {
      try {
        mPlugin.uninit(mApplication);
      } catch (System.Exception exception) {
        Log.logErrorNoUi("#Plugin " + this.getName() + ": uninit() failed!", exception);
      }  
    }
  }
}
}
