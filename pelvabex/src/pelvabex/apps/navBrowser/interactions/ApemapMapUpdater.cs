/*
 * After a map opens, fetches the server copy of its open tiled layer definition. When the copy
 * differs from the local one, it overwrites the local file and opens the map again. The listener
 * is registered for MAP_LOADER_TASK_ID events in init and removed in uninit. The context stored in
 * init is used later by onMapOpened.
 */
using java.io;
using java.lang;
using shared.valderen.io;
using shared.valderen.lang;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.map;
using pelvabex.apps.navBrowser.interactions.core;
using pelvabex.apps.navBrowser;
using pelvabex.map.descriptor;
using shared.valderen.microedition.lcdui;
using pelvabex.gui;
using javax.microedition.lcdui;
using shared.valderen.services;
using shared.valderen.web;
using pelvabex.io;
using pelvabex.util;

namespace pelvabex.apps.navBrowser.interactions {
	public class ApemapMapUpdater : AbstractInteraction, IApplicationCallback {

		public InteractionContext context;

		public ApemapMapUpdater()
			: base("ApemapMapUpdater") {
		}

		public override void init(InteractionContext context) {
			this.context = context;
		    context.getApplication().getApplicationEventManager().addListener(this, ExecutorId.MAP_LOADER_TASK_ID);
		}

		public override void uninit(InteractionContext context) {
		    context.getApplication().getApplicationEventManager().removeListener(this);
		}

	    /// <summary>
	    /// Only EVENT_MAP_OPENED is handled, and its event object is cast to MapDescriptorBase.
	    /// </summary>
	    public virtual void onApplicationEvent(ApplicationEvent appEvent, object context) {
	        if (appEvent == IApplicationCallbackImpl.EVENT_MAP_OPENED) {
	            onMapOpened((MapDescriptorBase) context);
	        }
	    }

	    /// <summary>
	    /// Nothing is done without a network connection or for maps that are not MapAtlasOpen.
	    /// Exceptions from the download or parsing are not caught here.
	    /// </summary>
	    public virtual void onMapOpened(MapDescriptorBase map) {
	        if (!context.getApplication().hasNetworkConnection()) {
	            return;
	        }
	        if (!(map is MapAtlasOpen)) {
	            return;
	        }
	        var filePath = ((MapAtlasOpen) map).getFilePath();
	        var definition = MapAtlasOpen.loadOpenTileMapDefinition(filePath);
	        var updateUrl = getUpdateUrl(definition);
	        var updatedMapData = FileIo.getFileData(updateUrl);

	        var updatedOpenMap = new OpenTiledLayerDefinition();
	        updatedOpenMap.fill(new ByteArrayInputStream(updatedMapData), updateUrl);

	        var logInfo = new StringBuilder();
	        // areEqual fills logInfo with the reasons for a difference. When the definitions
	        // match, the file stays untouched.
	        if (!definition.areEqual(updatedOpenMap, logInfo)) {
	            Log.logInfo("Updated " + updateUrl + " to " + filePath + " reason: " + logInfo, 0);
                FileIo.setFileData(filePath, updatedMapData);
	            // Opening the map again shows it with the definition that was just written.
	            openMapByFileName(filePath);
	        }
	    }

	    public virtual void openMapByFileName(string fileName) {
	        UrlHandlerUtil.openMapByFileName(StringTable.mMapUpdate, fileName);
        }

	    /// <summary>
	    /// The update URL is the server's OpenMapUpdate base combined with the bare file name of
	    /// the definition; for example, "dir/name" becomes that base plus "name".
	    /// </summary>
	    public virtual string getUpdateUrl(OpenTiledLayerDefinition definition) {
	        var nameOnly = FileIo.getFileFromPath(definition.getFile());
	        return FileIo.combinePath(ServerUrlManager.getInstance().getUrl(ServerUrlManager.OpenMapUpdate), nameOnly);
	    }
	}
}
