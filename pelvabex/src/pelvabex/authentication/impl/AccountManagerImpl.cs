/*
 * Implements the account manager on top of an ItemStateStorage: settings are serialized into one
 * storage entry, keyed by the APEMAP type's property name, and loaded back from it. store may log
 * in through an authentication client in the calling thread before it writes. Forgot-password,
 * create-account and change-password each queue a UITask. The task's init makes the server call,
 * and its show reports the outcome, running a success action where one is given. getAuthentication
 * supplies the client and supports only the APEMAP type.
 */
using System;
using pelvabex.authentication.dto;
using pelvabex.gui;
using shared.valderen.lang;
using shared.valderen.microedition.lcdui;
using shared.valderen.util;
using shared.valderen.web;
using pelvabex.util;

namespace pelvabex.authentication.impl {
    public class AccountManagerImpl : java.lang.ObjectJava, IAccountManager {
        public ItemStateStorage storage;

        public AccountManagerImpl(ItemStateStorage storage) {
            this.storage = storage;
        }

        /// <summary>
        /// Logs in only when the settings can log in and are not yet verified, or when
        /// skipLoginIfVerified is false; a login that throws leaves verified unchanged and skips the
        /// store.
        /// </summary>
        public virtual void store(AccountSettings accountSettings, bool skipLoginIfVerified) {
            // Example: canLogin true, verified false and skip true logs in and marks the settings
            // verified. Verified true with skip true stores without any request, and canLogin
            // false stores the settings marked unverified.
            if (accountSettings.canLogin()) {
                // With skipLoginIfVerified set to true, an already verified account is stored
                // without logging in again.
                if (!accountSettings.isVerified() || !skipLoginIfVerified) {
                    getAuthentication(accountSettings.getType()).login(accountSettings.getCredentials());
                    accountSettings.setVerified(true);
                }
            } else {
                // Settings that cannot log in are always stored as unverified, so showAccountView
                // opens them in the signed-out layout.
                accountSettings.setVerified(false);
            }
            // The key is always the APEMAP property name, whatever type the settings carry, so
            // load reads back the last settings stored here.
            storage.setItemState(AccountType.APEMAP.getPropertyName(), AccountSettingsSerializer.serialize(accountSettings));
        }

        public virtual void forgotPassword(AccountSettings accountSettings) {
            // The email is read when the request is queued and is used only for the feedback
            // message; init reads the user again when it runs.
            String email = accountSettings.getCredentials().getUser();
            Executor.exec(new ForgotPasswordTask(accountSettings, email, this));
        }

        public virtual void createAccount(AccountSettings accountSettings, IAction0 success) {
            String email = accountSettings.getCredentials().getUser();
            Executor.exec(new CreateAccountTask(accountSettings, email, success, this));
        }

        public virtual void changePassword(AccountSettings accountSettings, String newPassword, IAction0 success) {
            Executor.exec(new ChangePasswordTask(accountSettings, success, newPassword, this));
        }

        public virtual AccountSettings load() {
            AccountType type = AccountType.APEMAP;
            // Reads the same single entry that store writes.
            return AccountSettingsSerializer.deserialize(storage.getItemState(type.getPropertyName()));
        }

        public virtual IAuthentication getAuthentication(AccountSettings settings) {
            return getAuthentication(settings.getType());
        }

        public virtual IAuthentication getAuthentication(AccountType type) {
            if (type == AccountType.APEMAP) {
                // Returns a new client on every call; no client is cached.
                return new AuthenticationClient();
            }
            // Any other type throws a RuntimeException naming that type.
            throw new java.lang.RuntimeException("No client for '" + type.getName() + "'!");
        }

        public class ForgotPasswordTask : UITask {
            private AccountSettings accountSettings;
            private String email;
            private AccountManagerImpl owner;

            public ForgotPasswordTask(AccountSettings accountSettings, String email, AccountManagerImpl owner) {
                this.accountSettings = accountSettings;
                this.email = email;
                this.owner = owner;
            }

            public override void init() {
                if (StringHelper.isNullOrEmpty(accountSettings.getCredentials().getUser())) {
                    // An empty user fails the task before any server request, with the
                    // missing-email text as the message.
                    throw new java.lang.RuntimeException(StringTable.mUserEmailMissing);
                }
                owner.getAuthentication(accountSettings).forgotPassword(accountSettings.getCredentials().getUser());
            }

            public override void show() {
                if (mErr == null) {
                    // The email captured at construction is put into the feedback text through
                    // replaceVariable.
                    AlertBox.showInfo(StringTable.mInformation, StringHelper.replaceVariable(StringTable.mUserForgotPasswordFeedback, email));
                } else {
                    Log.logError(IOExceptionWithRespose.extractMessage(mErr));
                }
            }
        }

        public class CreateAccountTask : UITask {
            private AccountSettings accountSettings;
            private String email;
            private IAction0 success;
            private AccountManagerImpl owner;

            public CreateAccountTask(AccountSettings accountSettings, String email, IAction0 success, AccountManagerImpl owner) {
                this.accountSettings = accountSettings;
                this.email = email;
                this.success = success;
                this.owner = owner;
            }

            public override void init() {
                // Only the user name is sent; the password in the settings plays no part.
                owner.getAuthentication(accountSettings).createUser(accountSettings.getCredentials().getUser());
            }

            public override void show() {
                if (mErr == null) {
                    if (success != null) {
                        // The success action runs before the feedback alert is shown.
                        success.apply();
                    }
                    AlertBox.showInfo(StringTable.mInformation, StringHelper.replaceVariable(StringTable.mUserCreateAccountFeedback, email));
                } else {
                    Log.logError(IOExceptionWithRespose.extractMessage(mErr));
                }
            }
        }

        public class ChangePasswordTask : UITask {
            private AccountSettings accountSettings;
            private IAction0 success;
            private String newPassword;
            private AccountManagerImpl owner;

            public ChangePasswordTask(AccountSettings accountSettings, IAction0 success, String newPassword, AccountManagerImpl owner) {
                this.accountSettings = accountSettings;
                this.success = success;
                this.newPassword = newPassword;
                this.owner = owner;
            }

            public override void init() {
                // The request carries the current credentials together with the new password.
                owner.getAuthentication(accountSettings).changePassword(accountSettings.getCredentials(), newPassword);
            }

            public override void show() {
                if (mErr == null) {
                    // The settings keep the old password until the server change succeeds, and on
                    // failure they are left untouched. The new password is set in memory only; the
                    // stored entry changes when store is next called.
                    accountSettings.setCredentials(new UserCredentials(accountSettings.getCredentials().getUser(), newPassword));
                    if (success != null) {
                        success.apply();
                    }
                    AlertBox.showInfo(StringTable.mInformation, StringTable.mUserChangePasswordFeedback);
                } else {
                    Log.logError(IOExceptionWithRespose.extractMessage(mErr));
                }
            }
        }
    }
}
