
using javax.microedition.lcdui;

using System;
using System.Drawing;
using System.Windows.Forms;
using shared.valderen.api.ui.alert;

namespace javax.microedition.lcdui
{
    public class AlertManager : IAlertManager
    {
        private static AlertManager instance = new AlertManager();
        public void showAlert(String title, String text, Image icon, Command[] commands, CommandListener l)
        {
            if (l == null || commands == null || commands.Length == 0)
            {
                // Nobody waits for an answer: MessageBox.Show takes the body first and the caption
                // second, and the call blocks until the user closes the box.
                MessageBox.Show(text, title);
                return;
            }
            // The commands are offered on an alert in front of the current screen; the one the
            // user presses goes to the listener.
            Alert alert = new Alert(title, text, icon, AlertType.INFO);
            foreach (Command c in commands)
            {
                alert.addCommand(c);
            }
            alert.setCommandListener(l);
            Display display = Display.getDisplay(null);
            display.setCurrent(alert, display.getCurrent());
        }

        /// <summary>
        /// As the shorter overload; url and the big icon go unused.
        /// </summary>
        public void showAlert(string title, string text, string url, Image icon, Image bigIcon, Command[] commands, CommandListener l)
        {
            showAlert(title, text, icon, commands, l);
        }

        public static AlertManager getInstance()
        {
            return instance;
        }
    }
}
