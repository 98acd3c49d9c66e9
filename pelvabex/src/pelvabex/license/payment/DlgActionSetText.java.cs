/*
 * Dialog action that writes a value, after replaceVariables, into the text field whose ID matches
 * mTarget on the owning dialog.
 */
namespace pelvabex.license.payment {
    using shared.valderen.util;
    
    public class DlgActionSetText : DlgActionBase {
        
        public string mTarget;
        
        public string mValue;
        
        public DlgActionSetText(string title, string target, string value) {
            this.mTitle = title;
            this.mTarget = target;
            this.mValue = value;
        }
        
        /// <summary>
        /// If no item has that ID, or the item is not a DlgTextField, the action silently does
        /// nothing.
        /// </summary>
        public override void runThrow() {
            DlgForm.IDlgItem item = this.mDlg.findDlgItem(this.mTarget);
            if (((item != null) 
                        && (typeof(DlgForm.DlgTextField).IsInstanceOfType(item) || (item is DlgForm.DlgTextField)))) {
                ((DlgForm.DlgTextField)(item)).setString(this.replaceVariables(this.mValue));
            }
        }
    }
}
