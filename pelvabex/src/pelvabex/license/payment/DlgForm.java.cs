/*
 * Scriptable form for the payment and license flow. show() stores the callback and result table,
 * appends info from earlier dialogs, records accumulated texts, runs the pre-actions and then
 * displays the form. On OK, commandAction copies every IDlgItem's value into the result table
 * under "formId.itemId", runs the post-actions, hides the form and reports FINISHED_OK. Any other
 * command hides the form and reports FINISHED_ERR. Validation or action failures are logged, and
 * the form stays open without a callback. Nested item types supply choice lists and validated text
 * fields.
 */
using System;

namespace pelvabex.license.payment {
    
    public class DlgForm : javax.microedition.lcdui.FormLegacy, IDialog, javax.microedition.lcdui.CommandListener {
        
        /// <summary>
        /// Prefix for this form's keys in the result table.
        /// </summary>
        public string mId;
        
        /// <summary>
        /// Actions run by show() before the form is displayed. Elements are cast to DlgActionBase.
        /// </summary>
        public java.util.Vector<object> mPreActions;
        
        /// <summary>
        /// Actions run on OK after the item values are collected and before the form hides.
        /// </summary>
        public java.util.Vector<object> mPostActions;

        public IDialogFinished mFinishedCb;

        /// <summary>
        /// Screen restored by hide(). show() sets it to the layer canvas, not to whatever was
        /// current.
        /// </summary>
        public javax.microedition.lcdui.Displayable mPrevDisplayAble;
        
        /// <summary>
        /// Table shared with the actions in executeActions and filled with item values on OK.
        /// </summary>
        public shared.valderen.util.MyHashtable mResultHash;
        
        /// <summary>
        /// Link to the dialog shown before this one, which getInfo() follows.
        /// </summary>
        public DlgForm mPreviousDlg;
        
        public javax.microedition.lcdui.Command mOkCommand;
        
        public javax.microedition.lcdui.Command mCancelCommand;
        
        /// <summary>
        /// When true, show() does not append the info text.
        /// </summary>
        public bool mInfoAppended;

        /// <summary>
        /// Collects every string passed to appendText. show() stores it through LicenseMessages,
        /// and getErrorInfo scans it.
        /// </summary>
        public java.lang.StringBuffer AllTexts;
        
        private void initMembers() {
            this.mOkCommand = new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mOk, javax.microedition.lcdui.Command.OK, 1);
            this.mCancelCommand = new javax.microedition.lcdui.Command(shared.valderen.lang.StringTable.mCancel, javax.microedition.lcdui.Command.CANCEL, 2);

            this.AllTexts = new java.lang.StringBuffer();
        }
        
        /// <summary>
        /// The form is its own command listener, so OK and Cancel go to commandAction below.
        /// </summary>
        public DlgForm(string id, string title)  : base(title)  {
            this.initMembers();
            this.setTicker(null);
            this.mId = id;
            this.addCommand(this.mOkCommand);
            this.addCommand(this.mCancelCommand);
            this.setCommandListener(this);
        }
        
        /// <summary>
        /// At this level it returns the previous dialog's info, or an empty string when there is
        /// none. The walk back through mPreviousDlg therefore yields text only where a subclass
        /// overrides this method.
        /// </summary>
        public virtual string getInfo() {
            string info = "";
            if ((this.mPreviousDlg != null)) {
               info = this.mPreviousDlg.getInfo();
            }
            return info;
        }
        
        /// <summary>
        /// The table is stored before the pre-actions run, because executeActions gives them
        /// mResultHash. A failing pre-action throws out of show() before the form is displayed.
        /// </summary>
        public virtual void show(IDialogFinished finishedCallback, shared.valderen.util.MyHashtable hash) {
            this.mFinishedCb = finishedCallback;
            this.mResultHash = hash;

            if (!this.mInfoAppended ) {
                string info = this.getInfo();
                if ((info != null ) && info.Length>0) {
                    this.append(info);
                }
            }

            if (this.AllTexts.Length() > 0) {
                LicenseMessages.storeMessage(this.AllTexts.ToString());
            }
            this.executeActions(this.mPreActions);

            this.mPrevDisplayAble = pelvabex.gui.GuiMaster.getInstance().mLayerCanvas;
            pelvabex.gui.GuiMaster.getInstance().mDefaultDisplay.setCurrent(this);
        }
        
        /// <summary>
        /// Does nothing if show() never set a previous screen.
        /// </summary>
        public override void hide() {
            if ((this.mPrevDisplayAble != null)) {
                pelvabex.gui.GuiMaster.getInstance().mDefaultDisplay.setCurrent(this.mPrevDisplayAble);
            }
        }
        
        public virtual void appendText(string str) {
            this.append(str);
            this.AllTexts.append(str);
        }
        
        public virtual string getAllTexts() {
            return this.AllTexts.ToString();
        }
        
        /// <summary>
        /// Returns the text after the first "Exception:" marker, trimmed. For example, "Failed
        /// Exception: timeout " gives "timeout". Without the marker it returns all collected text.
        /// </summary>
        public virtual string getErrorInfo() {
            string texts = this.getAllTexts();
            string anchor = "Exception:";
            int idx = texts.indexOf(anchor);
            if ((idx >= 0)) {
                texts = texts.substring(idx + anchor.Length).trim();
            }
            return texts;
        }
        
        public virtual void onMoreData(shared.valderen.util.MyHashtable props) {
        }
        
        /// <summary>
        /// Linear scan in form order. It returns the first IDlgItem with a matching ID, or null.
        /// </summary>
        public virtual IDlgItem findDlgItem(string id) {
            int size = this.size();
            for (int i = 0; (i < size); i++) {
                javax.microedition.lcdui.Item item = this.get(i);
                if (typeof(IDlgItem).IsInstanceOfType(item) || (item is DlgForm.IDlgItem)) {
                    IDlgItem dlgItem = ((IDlgItem)(item));
                    if (dlgItem.getID().Equals(id)) {
                        return dlgItem;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// With no callback registered, the result is dropped.
        /// </summary>
        public virtual void sendFinish(int finished_state, shared.valderen.util.MyHashtable hash) {
            if ((this.mFinishedCb != null)) {
                this.mFinishedCb.onDialogFinished(finished_state, hash);
            }
        }
        
        /// <summary>
        /// Runs the actions in list order after handing each one this form and the current result
        /// table. DlgActionBase.run rethrows failures, so the first failing action stops the rest
        /// and the exception goes to the caller.
        /// </summary>
        public virtual void executeActions(java.util.Vector<object> actions) {
            if ((actions == null)) {
                return;
            }
            int s = actions.size();
            for (int i = 0; (i < s); i++) {
                DlgActionBase action = ((DlgActionBase)(actions.elementAt(i)));
                action.mDlg = this;
                action.mHash = this.mResultHash;
                action.run();
            }
        }
        
        /// <summary>
        /// On OK, an item whose getValue throws, such as a failed DlgTextField check, is caught by
        /// the outer handler. Keys written before the failure stay in the table, and the form stays
        /// visible. A failing post-action is caught by the inner handler before hide(), so the form
        /// again stays open with no callback.
        /// </summary>
        public virtual void commandAction(javax.microedition.lcdui.Command c, javax.microedition.lcdui.Displayable d) {
            if ((c == this.mOkCommand)) {
                shared.valderen.util.MyHashtable resultHash = this.mResultHash;
                if ((resultHash == null)) {
                    // Local fallback only. The post-actions still receive mResultHash through
                    // executeActions.
                    resultHash = new shared.valderen.util.MyHashtable();
                }
                try {
                    int s = this.size();
                    for (int i = 0; (i < s); i++) {
                        javax.microedition.lcdui.Item item = this.get(i);
                        if (typeof(IDlgItem).IsInstanceOfType(item) || (item is DlgForm.IDlgItem)) {
                            IDlgItem dlgItem = ((IDlgItem)(item));
                            // Key layout: form "pay" with item "nr" gives "pay.nr".
                            resultHash.put((this.mId + ("." + dlgItem.getID())), dlgItem.getValue());
                        }
                    }
                    try {
                        this.executeActions(this.mPostActions);
                        this.hide();
                        this.sendFinish(((int)(IDialogFinishedImpl.FINISHED_OK)), resultHash);
                    }
                    catch (System.Exception e) {
                        shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0164, e);
                    }
                }
                catch (System.Exception excc) {
                    shared.valderen.util.Log.logError(shared.valderen.lang.StringTable.mError_0167, excc);
                }
            }
            else {
                // Any command other than OK counts as cancel: the form hides and reports an error
                // with no table.
                this.hide();
                this.sendFinish(((int)(IDialogFinishedImpl.FINISHED_ERR)), ((shared.valderen.util.MyHashtable)(null)));
            }
        }
        
        /// <summary>
        /// Appends a "more info" link item with a fixed text colour to the end of the form.
        /// </summary>
        public virtual void requestAddLicenseInfoLink() {
            shared.valderen.microedition.lcdui.SimpleLink link = new shared.valderen.microedition.lcdui.SimpleLink(shared.valderen.lang.StringTable.mProdcutButtonMoreInfo).setUrl("http://maps.example/wiki/index.php/Erkl%C3%A4rung_des_Lizenzsystem");
            link.setItemTextColor(-32768);
            this.append(((javax.microedition.lcdui.Item)(link)));
        }
        
        /// <summary>
        /// One entry of a DlgChoice. It is not a form item itself, so getValue returns null, and
        /// only its ID ends up in the parent's value.
        /// </summary>
        public class DlgChoiceOption : java.lang.ObjectJava, IDlgItem {
            
            public string mId;
            
            public string mText;
            
            /// <summary>
            /// When set, the option is left out of DlgChoice.getValue even if it is selected.
            /// </summary>
            public bool mNotAllowed;
            
            /// <summary>
            /// Position in the parent ChoiceGroup, assigned by DlgChoice.append.
            /// </summary>
            public int mItemIdx;
            
            public DlgChoiceOption(string id, string text, bool not_allowed) {
                this.mId = id;
                this.mText = text;
                this.mNotAllowed = not_allowed;
            }
            
            public virtual string getID() {
                return this.mId;
            }
            
            public virtual string getValue() {
                return null;
            }
        }
        
        public class DlgChoice : javax.microedition.lcdui.ChoiceGroup, IDlgItem {
            
            public string mId;
            
            public java.util.Vector<object> mItems;
            
            public string mLabel;
            
            public string mShortLabel;
            
            private void initMembers() {
                this.mItems = new java.util.Vector<object>();
            }
            
            public DlgChoice(string id, string label, int type, string short_label)  : base(label, type)  {
                this.initMembers();
                this.mId = id;
                this.mLabel = label;
                this.mShortLabel = short_label;
            }
            
            /// <summary>
            /// Records the index returned by the ChoiceGroup so getValue can later check the option
            /// with isSelected.
            /// </summary>
            public virtual int append(DlgChoiceOption item) {
                item.mItemIdx = this.append(item.mText, (javax.microedition.lcdui.Image)null);
                this.mItems.addElement(item);
                return item.mItemIdx;
            }
            
            public virtual string getID() {
                return this.mId;
            }

            /// <summary>
            /// Joins the IDs of selected, allowed options with "@" in insertion order. Selecting
            /// "a" and "c" gives "a@c". With no qualifying selection the result is null.
            /// </summary>
            public virtual string getValue() {
                string res = null;
                int s = this.mItems.size();
                for (int i = 0; (i < s); i++) {
                    DlgChoiceOption item = ((DlgChoiceOption)(this.mItems.elementAt(i)));
                    if ((!item.mNotAllowed && this.isSelected(item.mItemIdx))) {
                        if ((res == null)) {
                            res = item.mId;
                        }
                        else {
                            res = (res + ("@" + item.mId));
                        }
                    }
                }
                if ((res == null)) {
                    shared.valderen.util.StringHelper.replaceVariables(shared.valderen.lang.StringTable.mError_0168, new string[] {
                                this.mShortLabel});
                }
                return res;
            }
        }
        
        public class DlgTextField : javax.microedition.lcdui.TextField, IDlgItem {
            
            public string mId;
            
            public string mExpectedValue;
            
            public string mLabel;
            
            public string mShortLabel;
            
            /// <summary>
            /// Text field with a 256-character limit. mExpectedValue controls the validation done
            /// in getValue.
            /// </summary>
            public DlgTextField(string id, string label, string text, string expectedValue, string short_label)  : base(label, text, 256, javax.microedition.lcdui.TextField.ANY)  {
                this.mId = id;
                this.mLabel = label;
                this.mShortLabel = short_label;
                this.mExpectedValue = expectedValue;
            }
            
            public virtual string getID() {
                return this.mId;
            }
            
            /// <summary>
            /// An empty or null expected value accepts anything. "*" requires non-empty input. Any
            /// other expected value must match the input exactly. Failures throw System.Exception
            /// with a message naming mShortLabel, which commandAction catches and logs.
            /// </summary>
            public virtual string getValue() {
                string v = this.getString();
                if (((this.mExpectedValue != null) 
                            && (this.mExpectedValue.Length > 0))) {
                    if (this.mExpectedValue.Equals("*")) {
                        if ((v.Length == 0)) {
                            throw new System.Exception("Bitte gib für \"" + this.mShortLabel + "\" einen Wert ein!");
                        }
                    }
                    else {
                        if (!this.mExpectedValue.Equals(v)) {
                            throw new System.Exception(((((("Der eingegebene Wert \"" + v) + "\" für \"") + this.mShortLabel) + "\" stimmt nicht mit dem erwarteten Wert \"") 
                                            + (this.mExpectedValue + "\" überein!")));
                        }
                    }
                }
                return v;
            }
        }
        
        /// <summary>
        /// Contract for form items that take part in findDlgItem lookups and whose values
        /// commandAction collects.
        /// </summary>
        public interface IDlgItem {
            
            string getID();
            
            string getValue();
        }
    }
}
