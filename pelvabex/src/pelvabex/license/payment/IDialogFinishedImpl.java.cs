/*
 * Status codes passed to IDialogFinished.onDialogFinished. DlgForm sends OK on confirm and ERR on
 * cancel.
 */
namespace pelvabex.license.payment {
    public class IDialogFinishedImpl {
        
        public const int FINISHED_OK = 0;
        
        public const int FINISHED_ERR = 1;
        
        public const int FINISHED_MORE_DATA = 2;
    }
}
