/*
 * Receives the widget count when the widget status changes.
 */
using pelvabex.util;
using javax.microedition.lcdui;

namespace valderen.microedition.lcdui {

	public interface IWidgetStatusListener {
		void onWidgetStatus(int widgetCount);
	}

}
