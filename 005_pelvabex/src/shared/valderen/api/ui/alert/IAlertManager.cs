using javax.microedition.lcdui;

namespace shared.valderen.api.ui.alert
{
    /// <summary>
    /// Shows a message to the user, with an optional link, icons and commands.
    /// </summary>
    public interface IAlertManager
    {
        void showAlert(string title, string text, Image icon, Command[] commands, CommandListener l);

        void showAlert(string title, string text, string url, Image icon, Image bigIcon, Command[] commands, CommandListener l);
    }
}
