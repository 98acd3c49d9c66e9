using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    /// <summary>
    /// A widget with show and hide, keyboard and search hooks.
    /// </summary>
    public interface IWidget {
        void onWidgetStatusChanged(WidgetStatus newStatus);

        /** make the widget visible if possible */
        void addWidget();

        /// <summary>
        /// Shows a widget that was already added.
        /// </summary>
        void showWidget();

        /** make the widget visible or add as new widget */
        void addAsCurrentWidget();

        void hideWidget();

        /// <summary>
        /// Identifier of this widget.
        /// </summary>
        string getWidgetId();

        void onSearchTxt(string txt);

        /// <summary>
        /// Call on size changes before drawing.
        /// </summary>
        void initSize(int w, int h);

        /**
        * @return
        */
        Displayable getDisplayable();

        /**
        * WidgetDisplayable.KEY_VISIBLE_xxx
        */
        int getVisibleMode();

        /**
        * display a keyboard (soft) @see WidgetCanvas
        */
        void showKeyboard(bool show);

        /// <summary>
        /// Name of the icon shown for this widget.
        /// </summary>
        string getIconName();
    }
}
