/*
 * Implements IWidget for a sun-time picker. The date-time handler, search text and keyboard
 * toggles do nothing, and getIconName returns null. The display, sizing, menu and status members
 * throw NotSupportedException.
 */
using System;
using java.lang;
using javax.microedition.lcdui;
using shared.valderen.microedition.lcdui;

namespace platform.gui {
    public class SunTimeChoice : IWidget {
        /// <summary>
        /// Virtual and empty, so a subclass must override it to react to a chosen date and time.
        /// </summary>
        public virtual void processDateTimeEvent(int year, int month, int day,
                int hour, int minute) {
        }

        public int getVisibleMode() {
            throw new NotSupportedException();
        }

        public void addWidget() {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Any attempt to place or show this widget throws.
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

        public void addAsCurrentWidget() {
            throw new NotSupportedException();
        }

        public bool onMenu() {
            throw new NotSupportedException();
        }

        public void onSearchTxt(String txt) {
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
