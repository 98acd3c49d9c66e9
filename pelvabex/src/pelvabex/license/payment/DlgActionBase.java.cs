/*
 * Base for scripted dialog actions that a DlgForm runs before or after showing.
 * DlgForm.executeActions fills mDlg and mHash before calling run(). run() calls the subclass's
 * runThrow() and turns any exception into a RuntimeException whose message combines the title, a
 * help text and the original message. Variable lookups made for the StringHelper base read from
 * mHash.
 */
using System;

namespace pelvabex.license.payment {
    
    public abstract class DlgActionBase : shared.valderen.util.StringHelper, java.lang.Runnable {
        
        public DlgForm mDlg;
        
        public shared.valderen.util.MyHashtable mHash;
        
        public string mTitle;
        
        /// <summary>
        /// Extra hint appended to the error message. It is empty by default, and subclasses such as
        /// DlgActionSendSms set their own.
        /// </summary>
        public string mErrorHelpString;
        
        public abstract void runThrow();
        
        private void initMembers() {
            mErrorHelpString = "";
        }
        
        /// <summary>
        /// Reads the named value from mHash, so mHash has to be assigned before any lookup.
        /// </summary>
        public override string getVariable(string name) {
            return mHash.getString(name);
        }
        
        public virtual void run() {
            try {
                this.runThrow();
            }
            catch (System.Exception e) {
                // Message layout: error prefix, title, a quote and newline, the help text, and
                // then the exception's message when it has one.
                string errorInfo = (((shared.valderen.lang.StringTable.mError_0165 + this.mTitle) + "\"\n") + this.mErrorHelpString);
                if ((e.getMessage() != null)) {
                    errorInfo = (errorInfo + e.getMessage());
                }
                throw new java.lang.RuntimeException(errorInfo);
            }
        }
        
        public DlgActionBase() {
            this.initMembers();
        }
    }
}
