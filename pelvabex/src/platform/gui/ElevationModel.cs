/*
 * Implements IWidget for an elevation view that keeps no state. Track and position updates, search
 * text and keyboard toggles are silent no-ops. isCurrentWidget is false and getIconName is null,
 * while the display, sizing, menu and status members throw NotSupportedException.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.location;
using shared.valderen.microedition.lcdui;
using shared.valderen.track;
using shared.valderen.util;
using java.util.zip;
using java.io;
using pelvabex.gui;

namespace platform.gui{

    public class ElevationModel: IWidget {

        /// <summary>
        /// The track passed in is not stored.
        /// </summary>
        public ElevationModel(Track track){
        }

        public bool isCurrentWidget() {
            return false;
        }

        /// <summary>
        /// Updates are accepted and dropped, so callers can push them without a guard.
        /// </summary>
        public void setTrack(Track track) {
        }

        public void setPos(Coordinate location) {
        }

        /// <summary>
        /// Showing, hiding or querying display state throws, so any path that shows this widget
        /// fails at once.
        /// </summary>
        public void showWidget() {
            throw new NotSupportedException();
        }

        public void hideWidget() {
            throw new NotSupportedException();
        }

        public bool isDisplayable() {
            throw new NotSupportedException();
        }

        public void addWidget() {
            throw new NotSupportedException();
        }

        public String getWidgetId() {
            throw new NotSupportedException();
        }

        public void initSize(int w, int h) {
            throw new NotSupportedException();
        }

        public Displayable getDisplayable() {
            throw new NotSupportedException();
        }

        public int getVisibleMode() {
            throw new NotSupportedException();
        }

        public void addAsCurrentWidget() {
            throw new NotSupportedException();
        }

        public void onMenu() {
            throw new NotSupportedException();
        }

        public void onSearchTxt(String txt) {
        }

        public void showKeyboard(bool show) {
        }

        public void onWidgetStatusChanged(WidgetStatus newStatus) {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null icon name means no icon is offered.
        /// </summary>
        public String getIconName() {
            return null;
        }

    }
}
