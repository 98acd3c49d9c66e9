namespace pelvabex.apps.navBrowser {
	using IMapBoxLoader = shared.valderen.map.IMapBoxLoader;
	using TrackSessionHandler = shared.valderen.map.track.TrackSessionHandler;
	using Runnable = java.lang.Runnable;
	using GuiLayer = pelvabex.map.GuiLayer;
	using IMapLayer = pelvabex.map.IMapLayer;
	using MapControl8800 = pelvabex.map.MapControl8800;
	using DefaultMapLayer = pelvabex.map.def.DefaultMapLayer;
	using MapGuiLayerDef = pelvabex.map.gui.MapGuiLayerDef;
	using VtmMapLayerVar3 = pelvabex.map.vtm.VtmMapLayerVar3;
	using Platform = valderen.platform.Platform;
	public abstract class AbstractNavBrowserDependencyFactory : java.lang.ObjectJava {
		public abstract IMapLayer createMapLayerVtm(GuiLayer gui, Runnable closeTrack);
		public virtual IMapBoxLoader createMapBoxLoader() {
			return null;
		}
	}
}
