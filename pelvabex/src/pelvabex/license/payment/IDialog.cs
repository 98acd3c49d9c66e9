/*
 * Shows a dialog with a MyHashtable of input and a completion callback.
 */
using shared.valderen.util;

namespace pelvabex.license.payment {
    public interface IDialog {
        void show(IDialogFinished finishedCallback, MyHashtable hash);
    }
}
