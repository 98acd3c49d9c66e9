/*
 * Gives a displayable its widget, a widget id and a visualisation mode that can be read and set.
 */
namespace valderen.microedition.lcdui {
	
	public interface IDisplayableEx {
        IWidget getWidget();
		string getWidgetId();
		void setVisualisationMode(VisualisationMode mode);
		VisualisationMode getVisualisationMode();
	}

}
