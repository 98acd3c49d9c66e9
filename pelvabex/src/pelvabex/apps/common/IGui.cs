using shared.valderen.location;
using shared.valderen.mapobject;
using shared.valderen.util;
using pelvabex.map;

namespace pelvabex.apps.common {
    /// <summary>
    /// The map screen as the map layers and the application see it: info pane, zoom and
    /// rotation display, satellite switch, POI info and the map-blocked window.
    /// </summary>
    public interface IGui {
        void repaint();

        /// <summary>Sets (null: clears) the text of an info pane slot; -1 is the general slot.</summary>
        void setInfoPaneText(string text, int slot);

        void setInfoPaneText(string text, int slot, bool repaint);

        string[] getInfoPaneText(int slot);

        void setInfoPaneLocation(Coordinate location);

        /// <summary>Tells the screen which map layer now shows an atlas.</summary>
        void setMap(IMapLayer mapLayer, bool intern);

        void setMenuZoomIdx(int idx);

        void setRotation(int angle);

        void setScale(int scale);

        bool isSatelliteEnabled();

        void setSatelliteEnabled(bool enabled);

        /// <summary>true switches off the progress display of HTTP loads.</summary>
        void disableHttpStandardProgresssListener(bool disable);

        void displayMapBlockedWindow(ContentId[] contentIds, string info, PermissionState permissionState);

        void showPoiInfo(VectorNS<Poi> pois, bool center);

        void showLayerSwitchDialog();

        void resetLayerSwitchDialog();

        void startProgressAnimationTicker(bool start, string text);

        /// <summary>Shows a list or form over the current screen (history, bookmarks).</summary>
        void showTopAnimated(javax.microedition.lcdui.Displayable displayable);
    }
}
