using shared.valderen.gui;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using pelvabex.track;
using pelvabex.track.tour;
using pelvabex.apps.common;
using shared.valderen.track;
using pelvabex.map.descriptor;
using pelvabex.gui;

namespace pelvabex.map {
    /// <summary>
    /// Map layer that follows location, draws on the canvas and owns the track and zoom state.
    /// </summary>
    public interface IMapLayer : ILocationListener, ICanvasLayer, ILayerPos {
        void enableReticle(bool f);

        bool isReticleEnabled();

        bool hasValidLocation();

        /**
         * returns null on error
         */
        Coordinate getLocation();

        Coordinate getMapLocation();

        bool hasRect();

        /// <summary>
        /// Switches rectangle selection on for downloading tiles; the next method does the same for
        /// deleting.
        /// </summary>
        void enableRectDownload(bool f);

        void enableRectDelete(bool f);

        /**
         *
         * @return null==no such rectangle
         */
        Coordinate[] getRectLocation();


        /**
     * The center is moved to the point P.
     * The returned result contains the difference between
     * Result[0]=imgXpos_old-imgXpos_new
     * Result[1]=imgYpos_old-imgYpos_new
     */
        int[] setLocation(Coordinate c);

        void setLocationWithReason(SetLocationReason reason, Coordinate point);

        int getScale();

        int getScaleBase();

        void setScale(int s);

        /// <summary>
        /// mode picks the setting and value is what it is set to; getMode reads it back.
        /// </summary>
        void setMode(int mode, int value);

        int getMode(int mode);

        /// <summary>
        /// Time in UTC given as separate parts.
        /// </summary>
        void setDateTimeUTC(int year, int month, int day, int hour, int minute);

        void setAirway(TrackPoint tp, bool always);

        bool isTrackEditable();

        Track getTrack();

        void setTrack(Track track);

        void setTrackEditable(bool e);

        void setTrackRecording(Track track);

        /**
         * only meaningful if there is a open track
         */
        int getCurrentTrackPointIdx();

        bool isOpen();

        ITrackDrawingSettingsHost getTrackDrawingSettingsHost();

        /**
         * Direction of route points updates itself to north.
         */
        void setNorth();

        /// <summary>
        /// Returns whether the map could be opened.
        /// </summary>
        bool open(MapDescriptorBase descE, MapLayerState state);

        MapDescriptorBase[] getOpenedMaps();

        /**
         * May only be used for information about the open map.
         * Do not call methods like 'open()'.
         */
        MapDescriptorBase getOpenedMap();

        IMapLayerOptions getOptions();

        
        MapDescriptorBase getOpenedSkinMap();

        MapDescriptor getOpenedMapZoom();


        /// <summary>
        /// idx is an index into the zoom levels of the open map.
        /// </summary>
        void openZoom(int idx);


        void zoomOut();


        void zoomIn();

        int getCurrentMapIdx();


        void close();

        /**
         * @param closeTrack true; close current track. It should not be visible anymore
         *                   and it should not be recorded anymore.
         * @param closeTrack flase keep current track (if one is open) and keep it recording
         *                   (if it was recording when the current map was closed)
         */
        void close(bool closeTrackE);

        /// <summary>
        /// Returns the type of the open map.
        /// </summary>
        IMapLayerImpl.EMapType getMapType();

        /**
         * This callback method is invoked by WmApplication when the WmApplication is minimized.
         * <p/>
         * If the currently opened map requires location service it needs not to close the open map.
         * Instead it can wait for another minimize-event.
         * When this method is also called afterwards the map can be closed as if close() had been called.
         */
        void closeAndHide();

        bool showWP();


        void refreshPois(bool allowNetwork);

        /**
         * This callback method decides once again whether the application can close
         * when the close button is pressed.
         *
         * @return true if the application can be closed. false if the application should not be closed.
         */
        bool isMinimizeable();

        bool isCrossNeeded();

        /// <summary>
        /// Cleanup step called as the layer ends.
        /// </summary>
        void finalizes();

        void pause();

        void resume();

        void pointerPressedGuiLayer(int x, int y);

        MapLayerState getMapLayerState();

        void applyMapLayerState(MapLayerState state);

        /// <summary>
        /// Switches automatic position updates on or off.
        /// </summary>
        void setUpdateAutoPos(bool updateAutoPos);

        void refreshMaps();
    }
}
