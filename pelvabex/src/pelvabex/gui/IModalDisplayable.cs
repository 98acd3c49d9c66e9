using javax.microedition.lcdui;

namespace pelvabex.gui {
    /// <summary>
    /// A dialog that can be shown, hidden or run modally.
    /// </summary>
    public interface IModalDisplayable {
        void showDisplayable();


        void hide();


        /**
         * show this dialog as modal dialog.
         * Do not show any other Displayable.
         * <p/>
         * Give up execution until dialog is closed.
         */
        int showModal();

        /// <summary>
        /// Maps a command to the id that showModal returns.
        /// </summary>
        int convertCommand2Id(Command cmd);
    }
}
