/*
 * Implements IWidget for track recording. External track-change notices, search text and keyboard
 * toggles are no-ops, and getIconName returns null. The display, sizing, menu and status members
 * throw NotSupportedException.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;
using shared.valderen.track;

namespace platform.gui{
    public class TrackRecording: IWidget {
        /// <summary>
        /// The changed track is ignored, so callers can notify freely.
        /// </summary>
        public void notifyCurrentRecordingTrackChangedExternally(Track track) {
        }

        public void addWidget() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Showing or sizing this widget throws at once.
        /// </summary>
        public void showWidget() {
            throw new NotSupportedException();
        }

        public void hideWidget() {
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

        public bool onMenu() {
            throw new NotSupportedException();
        }

        public virtual void onSearchTxt(String txt) {
        }

        public void showKeyboard(bool show) {
        }

        public void onWidgetStatusChanged(WidgetStatus newStatus) {
            throw new NotSupportedException();
        }

        public String getIconName() {
            return null;
        }
    }
}
