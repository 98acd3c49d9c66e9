/*
 * Base for the factory that supplies the nav browser's map layer: subclasses must build the layer,
 * and createMapBoxLoader returns null unless overridden.
 */
namespace pelvabex.apps.navBrowser {
	using IMapBoxLoader = shared.valderen.map.IMapBoxLoader;
	using Runnable = java.lang.Runnable;
	using GuiLayer = pelvabex.map.GuiLayer;
	using IMapLayer = pelvabex.map.IMapLayer;
	using Platform = valderen.platform.Platform;
	public abstract class AbstractNavBrowserDependencyFactory : java.lang.ObjectJava {
		public abstract IMapLayer createMapLayerVtm(GuiLayer gui, Runnable closeTrack);
		public virtual IMapBoxLoader createMapBoxLoader() {
			return null;
		}
	}
}
