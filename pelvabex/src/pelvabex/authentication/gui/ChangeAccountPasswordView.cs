/*
 * Popup form that takes a new password and asks the account manager to change it for the given
 * settings. The button, or the LoginDataDialog.CmdSave command, calls changeAccountPassword, and
 * any other command just hides the form. The manager runs the change as a task and, on success,
 * runs a HideAction built with this form.
 */
using javax.microedition.lcdui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using pelvabex.authentication.dto;
using pelvabex.gui;
using pelvabex.plugins.FileSync;

namespace pelvabex.authentication.gui {
    public class ChangeAccountPasswordView : Form, CommandListener {
        public javax.microedition.lcdui.Command CmdContinue;
        public IAccountManager accountManager;
        public AccountSettings accountSettings;
        public TextField mNewPassword;

        void initMembers() {
            CmdContinue = new javax.microedition.lcdui.Command(StringTable.mContinue, javax.microedition.lcdui.Command.OK, 2);
        }

        internal ChangeAccountPasswordView(IAccountManager accountManager, AccountSettings settings) : base(StringTable.mUserChangePassword, VisualisationMode.DisplayAsPopup) {
            initMembers();
            this.accountManager = accountManager;
            // The same AccountSettings object goes to the manager, whose task writes the new
            // password into it after a successful change.
            accountSettings = settings;
            addCommand(GuiMaster.BACK_CMD);
            setCommandListener(this);
            // A password field of at most 50 characters that starts empty.
            append(mNewPassword = new TextField(StringTable.mUserNewPassword, "", 50, TextField.PASSWORD));
            append(new ChangePasswordButton(StringTable.mUserChangePassword, this));
        }

        public static void showChangeAccountPasswordView(IAccountManager accountManager, AccountSettings account) {
            new ChangeAccountPasswordView(accountManager, account).showDisplayable(null);
        }

        public virtual void commandAction(javax.microedition.lcdui.Command c, Displayable d) {
            if (c == LoginDataDialog.CmdSave) {
                changeAccountPassword();
                return;
            }
            hideDisplayable();
        }

        public virtual void changeAccountPassword() {
            string newPassword = mNewPassword.getString();
            // The change runs asynchronously. The form is hidden only through the HideAction on
            // success; if the change fails, the form stays open and the error is logged.
            accountManager.changePassword(accountSettings, newPassword, new HideAction(this));
        }

        public class ChangePasswordButton : SimpleButton {
            private ChangeAccountPasswordView owner;

            public ChangePasswordButton(string text, ChangeAccountPasswordView owner) : base(text) {
                this.owner = owner;
            }

            public override void onClick() {
                owner.changeAccountPassword();
            }
        }
    }
}
