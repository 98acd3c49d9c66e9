/*
 * Opens a map by its file name while a progress animation runs. An overlay map shows the layer
 * switch dialog instead of being opened; any other map resets that dialog and is opened with its
 * descriptor's map type. Errors are logged, and the ticker is stopped in finally on every path.
 */
using System;
using java.lang;
using pelvabex.map;
using pelvabex.gui;
using shared.valderen.io;
using shared.valderen.lang;
using pelvabex.apps.navBrowser;
using shared.valderen.util;
using pelvabex.apps.common;
using pelvabex.map.descriptor;

namespace pelvabex.apps.navBrowser {
    public class UrlHandlerUtil : java.lang.ObjectJava {
        internal UrlHandlerUtil() {
        }

        public static void openMapByFileName(string info, string mapFileName) {
            try {
		        // A null info falls back to the open-map text followed by the quoted file name.
		        GuiMaster.startProgressAnimationTicker(true, info != null ? info : StringTable.mChoiceMapOpen + " '" + mapFileName + "'");
		
		        MapDescriptorBase map = MapAtlas.getMapByFileName(mapFileName);
		        // An unknown file name opens nothing; the ticker is still stopped.
		        if (map != null) {
		            if (map.isOverlay()) {
		                Application.getInstance().getGui().showLayerSwitchDialog();
		            } else {
		                Application.getInstance().getGui().resetLayerSwitchDialog();
		                Application.getInstance().openMap(map, null, IMapLayerImpl.EMapType.MAP_TYPE_FROM_DESCRIPTOR);
		            }
		        }
	        } catch (System.Exception e) {
	            Log.logErrorNoUi("Open downloaded map failed " + ExceptionEx.getMessage(e), e);
            } finally {
            			GuiMaster.startProgressAnimationTicker(false, "");
            }
        }
    }
}
