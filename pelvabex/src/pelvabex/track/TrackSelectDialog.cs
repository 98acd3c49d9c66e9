using javax.microedition.lcdui;
using shared.valderen.lang;
using pelvabex.apps.common;
using pelvabex.gui;

namespace pelvabex.track
{
    /// <summary>
    /// A file selection dialog to select GPS track files (.trk/.gpx) or software update files.
    /// </summary>
    public abstract class TrackSelectDialog : FileDialog
    {
        /// <summary>
        /// The default file filter for track selection.
        /// </summary>
        public static string[] mFilter = new string[] { ".trk", ".pk", ".gpx" };

        /// <summary>
        /// The default file filter for track selection without software updates.
        /// </summary>
        public static string[] mFilterNoPk = new string[] { ".trk", ".gpx" };

        /// <summary>
        /// Listeners are told the dialog is opening before it becomes the current screen.
        /// </summary>
        public override void showDisplayable()
        {
            Application.getInstance().getApplicationEventManager().fireEvent(
                IApplicationCallbackImpl.EVENT_TRACK_DIALOG_OPENED, 
                this);

            base.showDisplayable();
        }

        /// <summary>
        /// 31 is passed through to FileDialog as is. The default filter mFilter also offers ".pk"
        /// update files, not only tracks.
        /// </summary>
        public TrackSelectDialog(System.String start_dir, Command[] cmds)
            : base(StringTable.mTrackSelectDlg_Title, start_dir, 31, mFilter, new TrackDetailView(),
                   cmds)
        { }

        public abstract override void hide();

        public abstract void onFileSelected(System.String file_name, bool mirror);
    }

}
