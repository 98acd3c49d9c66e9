/*
 * Declares a widget that can be added, shown, made the current widget or hidden, and sized. It is
 * linked to a displayable and has an id, a visible mode and a menu handler.
 */
using pelvabex.util;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {

    public interface IWidget {
        void addWidget();
        void showWidget();
        void addAsCurrentWidget();
        void hideWidget();

        string getWidgetId();
        void initSize(int w, int h);
        Displayable getDisplayable();
        int getVisibleMode();
        void onMenu();
    }

}
