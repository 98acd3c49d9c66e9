using javax.microedition.lcdui;

namespace shared.valderen.api.ui.alert
{
    /// <summary>
    /// Shows a message with an icon; the commands, when given, are offered to the user and the
    /// one chosen goes to the listener.
    /// </summary>
    public interface IAlertManager
    {
        void showAlert(string title, string text, Image icon, Command[] commands, CommandListener l);

        /// <summary>
        /// As the short form, with a link and a large picture to show with the text.
        /// </summary>
        void showAlert(string title, string text, string url, Image icon, Image bigIcon, Command[] commands, CommandListener l);
    }
}
