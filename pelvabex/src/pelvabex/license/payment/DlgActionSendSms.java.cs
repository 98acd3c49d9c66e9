/*
 * Dialog action that sends a text message through NmsManager. The message text and phone number
 * are both passed through replaceVariables first, so they can carry values from the dialog's
 * result table.
 */
namespace pelvabex.license.payment {
    using pelvabex.nms;
    
    public class DlgActionSendSms : DlgActionBase {
        
        public string mMessage;
        
        public string mPhoneNr;
        
        public DlgActionSendSms(string title, string msg, string phonenr) {
            this.mTitle = title;
            this.mMessage = msg;
            this.mPhoneNr = phonenr;
            // Gives failures a send-specific hint in the error text built by DlgActionBase.run().
            this.mErrorHelpString = shared.valderen.lang.StringTable.mError_0166;
        }
        
        public override void runThrow() {
            pelvabex.nms.NmsManager.getInstance().sendMessage(this.replaceVariables(this.mMessage), this.replaceVariables(this.mPhoneNr), false);
        }
    }
}
