/*
 * Display extension that controls the widget system: showing widgets and their buttons, getting or
 * setting its state, and sending it messages.
 */
namespace shared.valderen.microedition.lcdui {
    public interface IDisplayEx {
        void showWidgets(int show);

        void showWidgetButtons(bool show);

        WidgetSystemState getWidgetState();

        void setWidgetState(WidgetSystemState state);

        void notifyWidgetSystem(object sender, object message);
    }
}
