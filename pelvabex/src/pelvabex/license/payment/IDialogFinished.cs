/*
 * Receives a dialog's finish state as an int and its result table.
 */
using shared.valderen.util;

namespace pelvabex.license.payment {
    public interface IDialogFinished {
        void onDialogFinished(int finished_state, MyHashtable result);
    }
}
