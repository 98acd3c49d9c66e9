/*
 * Popup form that collects an email address and asks the account manager to create an account for
 * it. The email field comes from AccountViewUtil: it is editable and carries the take-email link
 * when one is available. The button, or the LoginDataDialog.CmdSave command, calls createAccount,
 * and any other command hides the form.
 */
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.web;
using pelvabex.authentication.dto;
using pelvabex.gui;
using pelvabex.plugins.FileSync;

namespace pelvabex.authentication.gui {
    public class CreateAccountView : javax.microedition.lcdui.Form, javax.microedition.lcdui.CommandListener {
        public javax.microedition.lcdui.Command CmdContinue;
        public IAccountManager accountManager;
        public AccountSettings accountSettings;
        public TextField mEmail;

        void initMembers() {
            CmdContinue = new javax.microedition.lcdui.Command(StringTable.mContinue, javax.microedition.lcdui.Command.OK, 2);
        }

        internal CreateAccountView(IAccountManager accountManager, AccountSettings settings) : 
                base(StringTable.mUserAccount, VisualisationMode.DisplayAsPopup) {
            initMembers();
            this.accountManager = accountManager;
            // The caller's settings object is kept, so createAccount writes the new credentials
            // into it.
            accountSettings = settings;
            addCommand(GuiMaster.BACK_CMD);
            setCommandListener(this);
            mEmail = AccountViewUtil.createAndAddEmailField(this, settings, false);
            append(new CreateAccountButton(StringTable.mUserCreateAccount, this));
        }

        public static void showCreateAccountView(IAccountManager accountManager, AccountSettings account) {
            new CreateAccountView(accountManager, account).showDisplayable(null);
        }

        public virtual void commandAction(javax.microedition.lcdui.Command c, Displayable d) {
            if (c == LoginDataDialog.CmdSave) {
                createAccount();
                return;
            }
            hideDisplayable();
        }

        public virtual void createAccount() {
            string email = mEmail.getString();
            // The password is set to an empty string, since account creation sends only the user
            // name.
            accountSettings.setCredentials(new UserCredentials(email, ""));
            // On success the task runs the HideAction for this form and then shows a feedback
            // message naming the email. On failure the form stays open and the error is logged.
            accountManager.createAccount(accountSettings, new HideAction(this));
        }

        public class CreateAccountButton : SimpleButton {
            private CreateAccountView owner;

            public CreateAccountButton(string text, CreateAccountView owner) : base(text) {
                this.owner = owner;
            }

            public override void onClick() {
                owner.createAccount();
            }
        }
    }
}
