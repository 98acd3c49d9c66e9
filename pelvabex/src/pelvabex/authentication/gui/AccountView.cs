/*
 * Shows and edits the user's account in a popup form whose layout depends on whether the account
 * is signed in. Signed in, it shows a locked email field, change-password and sign-off links and a
 * track-sync checkbox. Signed out, it shows an editable email field with Next and create-account
 * controls. The nested buttons and links hold the same AccountSettings as the form and call back
 * into its methods. Every save goes through verifyLoginDataAndSave, which queues a RefreshViewTask
 * whose init stores the settings through the account manager and whose show redraws the form or
 * logs the error.
 */
using System;
using javax.microedition.lcdui;
using valderen.platform;
using platform.services;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.web;
using pelvabex.authentication.dto;
using pelvabex.gui;
using pelvabex.util;

namespace pelvabex.authentication.gui {
    public class AccountView : Form, CommandListener {
        public IAccountManager accountManager;
        public AccountSettings settings;
        public Command CmdSave = new Command(StringTable.mSave, Command.OK, 2);
        public Displayable mPreviousDisplayable;
        public TextField mUsername;
        public ItemButtonCommand CmdInsertEmail = new ItemButtonCommand("+", Command.ITEM, 99);
        /// <summary>
        /// Created only by fillView in the signed-in layout; while it is null, applySyncSettings
        /// leaves the sync flag untouched.
        /// </summary>
        public CheckBoxItem mSyncTracks;

        internal AccountView(IAccountManager accountManager, AccountSettings settings, bool canLogin) : 
                base(StringTable.mUserAccount, VisualisationMode.DisplayAsPopup) {
            this.accountManager = accountManager;
            // A null settings argument becomes a fresh AccountSettings here, so applySyncSettings
            // and commandAction always have an object to write to.
            this.settings = settings != null ? settings : new AccountSettings();
            addCommand(GuiMaster.BACK_CMD);
            // The form is its own listener, so every command, BACK_CMD included, reaches
            // commandAction.
            setCommandListener(this);
            fillView(settings, canLogin);
        }

        public static void showAccountView(IAccountManager accountManager) {
            try {
                var settings = accountManager.load();
                // Only an account that can log in and is already verified opens in the signed-in
                // layout; any other state shows the signed-out layout. Any exception while loading
                // or building the form is logged, and no form appears.
                new AccountView(accountManager, settings, settings.canLogin() && settings.isVerified()).showDisplayable(null);
            } catch (Exception e) {
                Log.logError(e);
            }
        }

        public virtual void fillView(AccountSettings settings, bool canLogin) {
            // Clears all items first so the method can be called again to switch layouts, as
            // signOut and RefreshViewTask do.
            deleteAll();
            append(Icons.getIcon(Icons.mIconStyleSet.ListsStyleNoBox, IconState.DefaultInverse, "user.svg"));

            // canLogin is passed as readOnly, so the field is editable, with a take-email link
            // where available, only in the signed-out layout.
            mUsername = AccountViewUtil.createAndAddEmailField(this, settings, canLogin);

            if (canLogin) {
                mUsername.setEnabled(false);
                append(HorizontalGrouper.create(
                        new GrouperItem(createChangePasswordItem(settings), 99),
                        new GrouperItem(createSignOffIgem(settings), 1))
                );
            } else {
                append(new NextButton(StringTable.mUserNext, settings, this));
                append(new CreateAccountLink(StringTable.mUserCreateAccount, settings, this));
            }

            if (canLogin) {
                append(new Spacer(StringTable.mProperties));
                mSyncTracks = new CheckBoxItem(StringTable.mUserSyncTracks);
                // The checkbox starts from the stored sync flag; its state is copied back only by
                // applySyncSettings when a command is chosen.
                mSyncTracks.setSelectedIndex((settings.getSynchronzeTracks()));
                append(mSyncTracks);
            }
        }

        public virtual void choosePassword(IAccountManager accountManager, AccountSettings settings) {
            // An empty email logs the missing-email message and opens no password form.
            if (StringHelper.isNullOrEmpty(mUsername.getString())) {
                Log.logError(StringTable.mUserEmailMissing);
                return;
            }
            // The typed email is copied into the settings first, so the password form signs in
            // with the address shown; its signIn then comes back to verifyLoginDataAndSave.
            new SignInPasswordView(accountManager, applyUserName(settings), this).showDisplayable(null);
        }

        public virtual void signOut(AccountSettings settings) {
            // Replaces the credentials with an empty UserCredentials and switches the form to the
            // signed-out layout at once. It then stores without a later redraw, with
            // skipLoginIfVerified false, and store decides from canLogin whether to log in or to
            // mark the settings unverified.
            settings.setCredentials(new UserCredentials());
            fillView(settings, false);
            verifyLoginDataAndSave(settings, false, false);
        }

        /// <summary>
        /// Every command, Back included, saves before hiding; skipLoginIfVerified is true, so a
        /// verified account does not log in again.
        /// </summary>
        public virtual void commandAction(Command c, Displayable d) {
            verifyLoginDataAndSave(applySyncSettings(), true, true);
            hideDisplayable();
        }

        /// <summary>
        /// Reads the checkbox into the settings field, not into a passed object, and returns that
        /// field for saving.
        /// </summary>
        public virtual AccountSettings applySyncSettings() {
            if (mSyncTracks != null) {
                settings.setSynchronzeTracks(mSyncTracks.isSelected());
            }
            return settings;
        }

        public virtual AccountSettings applyUserName(AccountSettings settings) {
            // Keeps the existing password and replaces only the user name, so an address typed
            // before Next or create-account reaches the next form.
            String user = mUsername.getString();
            settings.setCredentials(new UserCredentials(user, settings.getPassword()));
            return settings;
        }

        public virtual Item createChangePasswordItem(AccountSettings settings) {
            return new ChangePasswordLink(StringTable.mUserChangePassword, settings, this);
        }

        public virtual Item createSignOffIgem(AccountSettings settings) {
            return new SignOffLink(StringTable.mUserSignOff, settings, this);
        }

        /// <summary>
        /// The store runs through Executor inside a RefreshViewTask, not inline. refreshView
        /// decides whether a successful store redraws the form, and skipLoginIfVerified is passed
        /// on to IAccountManager.store. Example: Back on a verified account passes (true, true), so
        /// store skips the login and the form redraws; a fresh sign-in passes (true, false) and
        /// always logs in.
        /// </summary>
        public virtual void verifyLoginDataAndSave(AccountSettings settings, bool refreshView, bool skipLoginIfVerified) {
            Executor.exec(new RefreshViewTask(refreshView, skipLoginIfVerified, settings, this));
        }

        public class NextButton : SimpleButton {
            private AccountSettings settings;
            private AccountView owner;

            public NextButton(string text, AccountSettings settings, AccountView owner) : base(text) {
                this.settings = settings;
                this.owner = owner;
            }

            public override void onClick() {
                owner.choosePassword(owner.accountManager, settings);
            }
        }

        public class CreateAccountLink : SimpleLink {
            private AccountSettings settings;
            private AccountView owner;

            public CreateAccountLink(string text, AccountSettings settings, AccountView owner) : base(text) {
                this.settings = settings;
                this.owner = owner;
            }

            public override void onClick() {
                // Copies the typed email into the settings before the create-account form opens,
                // and that form fills its own email field from them.
                CreateAccountView.showCreateAccountView(owner.accountManager, owner.applyUserName(settings));
            }
        }

        public class SignInPasswordView : PasswordView {
            private AccountView owner;

            public SignInPasswordView(IAccountManager accountManager, AccountSettings settings, AccountView owner) : base(accountManager, settings) {
                this.owner = owner;
            }

            /// <summary>
            /// A fresh sign-in always logs in, verified or not.
            /// </summary>
            public override void signIn(AccountSettings settings) {
                owner.verifyLoginDataAndSave(settings, true, false);
            }
        }

        public class ChangePasswordLink : SimpleLink {
            private AccountSettings settings;
            private AccountView owner;

            public ChangePasswordLink(string text, AccountSettings settings, AccountView owner) : base(text) {
                this.settings = settings;
                this.owner = owner;
            }

            public override void onClick() {
                ChangeAccountPasswordView.showChangeAccountPasswordView(owner.accountManager, settings);
            }
        }

        public class SignOffLink : SimpleLink {
            private AccountSettings settings;
            private AccountView owner;

            public SignOffLink(string text, AccountSettings settings, AccountView owner) : base(text) {
                this.settings = settings;
                this.owner = owner;
            }

            public override void onClick() {
                owner.signOut(settings);
            }
        }

        /// <summary>
        /// Carries one store request; init does the store, and show reacts once it has finished.
        /// </summary>
        public class RefreshViewTask : UITask {
            AccountView owner;

            public RefreshViewTask(bool refreshView, bool skipLoginIfVerified, AccountSettings settings, AccountView owner) {
                this.refreshView = refreshView;
                this.skipLoginIfVerified = skipLoginIfVerified;
                this.settings = settings;
                this.owner = owner;
            }

            bool refreshView;
            bool skipLoginIfVerified;
            AccountSettings settings;
            /// <summary>
            /// Through the account manager this may log in over the network before it writes the
            /// settings to storage.
            /// </summary>
            public override void init() { owner.accountManager.store(settings, skipLoginIfVerified); }
            public override void show() {
                // mErr comes from the UITask base; when it is set, its message is logged and the
                // form keeps its current layout.
                if (mErr == null) {
                    if (refreshView) {
                        // A successful store always redraws the signed-in layout, since canLogin
                        // is passed as true whatever store found.
                        owner.fillView(settings, true);
                    }
                } else {
                    Log.logError(IOExceptionWithRespose.extractMessage(mErr));
                }
            }
        }
    }
}
