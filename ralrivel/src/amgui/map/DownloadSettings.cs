/*
 * Holds how map downloads react to errors: a retry count that starts at 0 and an error mode that
 * defaults to showing a message box, each shown under a German display name through the
 * Configurable attribute.
 */
using System.Windows.Forms.Design;

namespace amgui.map {
    public class DownloadSettings {
        public DownloadSettings() {
            RetryCount = 0;
            ErrorMode = EMode.DisplayMessageBox;
        }

        [amgui.Gui.property.Configurable(Name = "Wiederholungen")]
        public int RetryCount { get; set; }

        [amgui.Gui.property.Configurable(Name = "Bei Fehlern")]
        public EMode ErrorMode { get; set; }

        public enum EMode {
            [amgui.Gui.property.Configurable(Name = "Fehlerdialog anzeigen")]
            DisplayMessageBox,
            [amgui.Gui.property.Configurable(Name = "Ignorieren")]
            DoNothing,
        }
    }

}
