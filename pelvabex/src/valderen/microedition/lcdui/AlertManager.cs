/*
 * Shows every alert as a plain modal message box with the given text and title. Icons, URL,
 * commands and listener are ignored, so no command callback is ever made. A single shared instance
 * is created when the type loads and is returned by getInstance.
 */
using shared.valderen.api.ui.alert;
using javax.microedition.lcdui;
using System.Windows.Forms;

namespace valderen.microedition.lcdui {
    public class AlertManager : IAlertManager {
        public void showAlert (string title,
                               string text,
                               Image icon,
                               Command[] commands,
                               CommandListener l) {
            MessageBox.Show (text, title);
        }

        public void showAlert (string title,
                               string text,
                               string url,
                               Image icon,
                               Image bigIcon,
                               Command[] commands,
                               CommandListener l) {
            MessageBox.Show (text, title);
        }

        public static AlertManager getInstance() {
          return instance;
        }

        static AlertManager instance = new AlertManager();
    }
}
