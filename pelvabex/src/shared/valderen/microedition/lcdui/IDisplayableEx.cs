/*
 * Displayable extension that exposes its widget and widget id, along with a settable visualisation
 * mode.
 */
using javax.microedition.lcdui;

namespace shared.valderen.microedition.lcdui {
    public interface IDisplayableEx {
        IWidget getWidget();

        string getWidgetId();

        void setVisualisationMode(VisualisationMode mode);

        VisualisationMode getVisualisationMode();
    }
}
