using valderen.java.pc.locale;

using valderen.lcdui;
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
            // MessageBox.Show takes the body first and the caption second. The icon, commands and
            // listener are ignored, and the call blocks until the user closes the box.
            MessageBox.Show(text, title);
        }

        /// <summary>
        /// Same modal box as the shorter overload; url and both icons go unused.
        /// </summary>
        public void showAlert(string title, string text, string url, Image icon, Image bigIcon, Command[] commands, CommandListener l)
        {
            MessageBox.Show(text, title);
        }

        public static AlertManager getInstance()
        {
            return instance;
        }
    }
}
